/*
 * Declares one string setter for each hint text that a help display shows.
 */
namespace HauntedHouse.display
{
    interface HelpDisplay
    {
        void setMovementHint(string s);
        void setQuitHint(string s);
        void setShootHint(string s);
        void setHelpHint(string s);
        void setEnemyListHint(string s);
    }
}
