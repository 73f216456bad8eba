/*
 * Extends LevelProvider by building a Level for a game instance and a level count.
 */
using HauntedHouse.model.level;

namespace HauntedHouse.model.level
{
    interface LevelGenerator : LevelProvider
    {
        Level generate(GameInstance instance, int levelCount);
    }
}
