using System.Threading;
using HauntedHouse.display;
using HauntedHouse.model;
using HauntedHouse.model.level;
using Xunit;

// The game keeps state in statics (the player's sprite, the UI language of new threads).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HauntedHouse.Tests
{
    /// <summary>
    /// Starts games on a scripted console and moves them on tick by tick.
    /// </summary>
    static class Play
    {
        /// <summary>
        /// A new game on level 1, past the intro story.
        /// </summary>
        public static GameInstance newGame(ScriptedConsole console)
        {
            console.press(System.ConsoleKey.C);
            GameInstance instance = new GameInstance(new TextDisplay(console));
            instance.newGame();
            return instance;
        }

        /// <summary>
        /// Leaves the player alone in the corridor along the main room's top wall, which no other
        /// room reaches, facing east.
        /// </summary>
        public static Location emptyCorner(GameInstance instance)
        {
            Level level = instance.CurrentLevel;
            // The generated entities join the level on its first tick.
            tick(level, 1);
            level.getEntities().Clear();
            level.addEntity(instance.Player);
            Location corner = new Location(level.MasterBounds[0]);
            instance.Player.teleport(corner);
            instance.Player.LastDirection = Direction.EAST;
            tick(level, 1);
            return corner;
        }

        public static Location at(Location corner, int east)
        {
            return new Location(corner.X + east, corner.Y);
        }

        public static T place<T>(GameInstance instance, T entity, Location location) where T : Entity
        {
            entity.teleport(location);
            instance.CurrentLevel.addEntity(entity);
            tick(instance.CurrentLevel, 1);
            return entity;
        }

        /// <summary>
        /// A level ticks at most once in 50 ms.
        /// </summary>
        public static void tick(Level level, int times)
        {
            for (int i = 0; i < times; i++)
            {
                Thread.Sleep(55);
                level.tick();
            }
        }
    }
}
