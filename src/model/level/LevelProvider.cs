/*
 * Exposes a seed and returns the Level for a given level number.
 */
namespace HauntedHouse.model.level
{
    interface LevelProvider
    {
        int Seed { get; }

        Level getLevel(int level);
    }
}
