/*
 * Declares setters for the stats text, and lets hitpoints also be set as a plain integer.
 */
namespace HauntedHouse.display
{
    interface StatsDisplay
    {
        void setScoreText(string s);
        void setHitpointsText(string s);
        void setHitpoints(int hitpoints);
        void setAmmoText(string s);
        void setKeysText(string s);
    }
}
