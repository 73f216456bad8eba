/*
 * Drives whole games through a scripted console and the Play helpers, checking movement, pickups,
 * combat, the exit's key rule, spawners and level jumping. Most tests clear level 1 down to the
 * player in an empty corridor corner and place entities a few cells east of it. They then queue
 * walk or shoot commands and tick the level enough times for them to take effect before asserting.
 * The two console tests instead script key presses and typed lines up front and let run play the
 * game to its end.
 */
using System;
using System.Linq;
using HauntedHouse.model;
using HauntedHouse.model.items;
using HauntedHouse.model.npcs;
using HauntedHouse.model.objects;
using HauntedHouse.model.player;
using HauntedHouse.Resources;
using Xunit;

namespace HauntedHouse.Tests
{
    public class PlayTests
    {
        [Fact]
        public void textModeGameShowsStoryPagesAndColourAndEndsWithTheLoseStory()
        {
            ScriptedConsole console = new ScriptedConsole(80, 24);
            // Presses and typed lines are read in order; "pair" is no colour, so the colour prompt
            // shows its error before "red" is accepted, and the run ends with the lose result.
            console.press(ConsoleKey.C, ConsoleKey.H, ConsoleKey.C, ConsoleKey.L, ConsoleKey.C, ConsoleKey.C, ConsoleKey.Q, ConsoleKey.C)
                .type("pair").type("red");
            GameInstance instance = new GameInstance(new display.TextDisplay(console));

            instance.newGame();
            int result = instance.run(true);

            Assert.Equal(GameInstance.RESULT_LOSE, result);
            string written = console.Written;
            Assert.Contains(Strings.IntroStory.Split('\n')[0].TrimEnd('\r'), written);
            Assert.Contains(Strings.Level + " 1/6", written);
            Assert.Contains(Strings.HelpMenu.Split('\n')[0].TrimEnd('\r'), written);
            Assert.Contains("Ghost - " + Strings.Hitpoints + ": 2", written);
            Assert.Contains(Strings.ChooseColorError, written);
            Assert.Equal(ColorChange.COLOR_RED, instance.Player.Definition.Sprite.TextForegroundColors[0][0, 0]);
            ((PlayerDefinition)instance.Player.Definition).setColor(ColorChange.COLOR_CYAN);
            Assert.Contains(Strings.LoseStory, written);
        }

        [Fact]
        public void wallsStopThePlayerWhoPicksUpKeyAmmoAndHealth()
        {
            GameInstance instance = Play.newGame(new ScriptedConsole(80, 24));
            Location corner = Play.emptyCorner(instance);
            Player player = instance.Player;
            // Below full health so the pack's effect shows: 50 + 5 = 55.
            player.Hitpoints = 50;
            Key key = Play.place(instance, new Key(instance), Play.at(corner, 1));
            AmmoPack ammo = Play.place(instance, new AmmoPack(instance, 20), Play.at(corner, 2));
            HealingPack health = Play.place(instance, new HealingPack(instance, 5), Play.at(corner, 3));

            // The corner is hemmed in to the west and north, so both steps are blocked and the
            // player stays on the corner.
            player.walk(Direction.WEST);
            player.walk(Direction.NORTH);
            Play.tick(instance.CurrentLevel, 3);
            Assert.Equal(corner, player.Location);

            // One step east touches the key at +1, and two more pass the ammo at +2 and end on the
            // health pack at +3.
            player.walk(Direction.EAST);
            Play.tick(instance.CurrentLevel, 2);
            Assert.Equal(1, player.Keys);
            Assert.Equal(Strings.YouCollected.Replace("%item%", Strings.AKey), player.CurrentMessage);
            player.walk(Direction.EAST);
            player.walk(Direction.EAST);
            Play.tick(instance.CurrentLevel, 3);

            Assert.Equal(Play.at(corner, 3), player.Location);
            Assert.True(key.Expired && ammo.Expired && health.Expired);
            // Two shots in the combat test take 100 ammo down to 98, so this pack's 20 gives 120.
            Assert.Equal(120, player.Ammo);
            Assert.Equal(5, player.Score);
            Assert.Equal(55, player.Hitpoints);
            // The health pack was collected last and writes its own message after the collection
            // one, so that message is the current one.
            Assert.Equal(Strings.YouHaveBeenHealed.Replace("%amount%", "5"), player.CurrentMessage);
        }

        [Fact]
        public void enemiesHurtOnTouchAndShotsKillThemForPoints()
        {
            GameInstance instance = Play.newGame(new ScriptedConsole(80, 24));
            Location corner = Play.emptyCorner(instance);
            Player player = instance.Player;
            Npc ghost = Play.place(instance, new Npc(instance, 0), Play.at(corner, 1));

            // Walking into the ghost is a collision that costs 5 hitpoints, from 100 to 95.
            player.walk(Direction.EAST);
            Play.tick(instance.CurrentLevel, 2);
            Assert.Equal(95, player.Hitpoints);
            Assert.Equal(Strings.DamageMessage.Replace("%name%", "Ghost").Replace("%damage%", "5"), player.CurrentMessage);

            // Moved four cells further so the shot has to travel; each shot does 1 damage, so the
            // ghost's 2 hitpoints fall to 1 and then to 0.
            ghost.teleport(Play.at(corner, 5));
            player.shoot();
            Play.tick(instance.CurrentLevel, 8);
            Assert.Equal(1, ghost.Hitpoints);
            player.shoot();
            Play.tick(instance.CurrentLevel, 8);

            Assert.True(ghost.Expired);
            // Two shots cost 2 ammo, the kill is worth 10 points, and no shot is left on the level
            // afterwards.
            Assert.Equal(98, player.Ammo);
            Assert.Equal(10, player.Score);
            Assert.Equal(Strings.DefeatedMessageMultiple.Replace("%name%", "Ghost").Replace("%points%", "10"), player.CurrentMessage);
            Assert.DoesNotContain(instance.CurrentLevel.getEntities(), entity => entity is Shot);
        }

        [Fact]
        public void theExitOpensOnlyWithEveryKey()
        {
            GameInstance instance = Play.newGame(new ScriptedConsole(80, 24));
            Location corner = Play.emptyCorner(instance);
            Player player = instance.Player;
            Play.place(instance, new FinishPoint(instance, instance.ConfigLoader.getObjectDefinition(0)), Play.at(corner, 1));
            Play.place(instance, new Key(instance), Play.at(corner, 2));

            // Touching the exit without a key only shows a message, and the status stays at -1
            // rather than a result.
            player.walk(Direction.EAST);
            Play.tick(instance.CurrentLevel, 2);
            Assert.Equal(Strings.NeedMoreKeys, player.CurrentMessage);
            Assert.Equal("GameInstance, status: -1", instance.ToString());

            // Collect the key beyond the exit, then walk back west into the exit, which now ends
            // the game with a win.
            player.walk(Direction.EAST);
            Play.tick(instance.CurrentLevel, 2);
            Assert.Equal(1, player.Keys);
            player.walk(Direction.WEST);
            Play.tick(instance.CurrentLevel, 2);

            Assert.Equal("GameInstance, status: " + GameInstance.RESULT_WIN, instance.ToString());
        }

        [Fact]
        public void aSpawnerLetsOutEnemiesUpToItsBound()
        {
            GameInstance instance = Play.newGame(new ScriptedConsole(80, 24));
            Location corner = Play.emptyCorner(instance);
            NpcDefinition bat = instance.ConfigLoader.getNpcDefinition(2);
            // Npc id 7 releases NPCs of definition 2, at most 2, from ten cells east so there is
            // room on every side.
            Spawner<NpcDefinition> spawner = Play.place(instance, new Spawner<NpcDefinition>(instance, 7, bat, 2), Play.at(corner, 10));

            // A spawn is tried on about one pre-process update in 40 and is dropped when the
            // target cell is taken, so the loop allows up to 1000 ticks.
            for (int i = 0; i < 1000 && spawned(instance, bat) < 2; i++)
            {
                Play.tick(instance.CurrentLevel, 1);
            }
            Assert.Equal(2, spawned(instance, bat));
            // Forty more ticks, about one expected try, must not raise the count past the maximum,
            // and the spawner itself never moves.
            Play.tick(instance.CurrentLevel, 40);

            Assert.Equal(2, spawned(instance, bat));
            Assert.Equal(Play.at(corner, 10), spawner.Location);
        }

        static int spawned(GameInstance instance, NpcDefinition definition)
        {
            // Matches the definition by reference, so the spawner, built from another definition,
            // is not counted.
            return instance.CurrentLevel.getEntities().Count(entity => entity is Npc && ((Npc)entity).Definition == definition);
        }

        [Fact]
        public void jumpingToLevelSixAsksAgainForNoNumberAndTheBossLeavesTheExit()
        {
            ScriptedConsole console = new ScriptedConsole(80, 24);
            // "abc" is not a number, so the jump prompt is shown again before 6 is accepted.
            console.press(ConsoleKey.C, ConsoleKey.J, ConsoleKey.Q, ConsoleKey.C).type("abc").type("6");
            GameInstance instance = new GameInstance(new display.TextDisplay(console));
            instance.newGame();
            instance.run(true);

            Assert.Contains(Strings.Level + " 6/6", console.Written);
            // Splitting on the prompt gives one piece more than it occurs, so 2 means it was shown
            // twice.
            Assert.Equal(2, console.Written.Split(new[] { Strings.LevelJumpPrompt }, StringSplitOptions.None).Length - 1);
            Npc boss = instance.CurrentLevel.getEntities().OfType<Npc>().Single(npc => npc.IsBoss);
            // After the next tick the dead boss leaves an exit where it stood.
            boss.damage(boss.Hitpoints);
            Play.tick(instance.CurrentLevel, 1);
            FinishPoint exit = instance.CurrentLevel.getEntities().OfType<FinishPoint>().Single();
            Assert.Equal(boss.Location, exit.Location);

            // One cell west of the exit, so a single step east touches it.
            instance.Player.teleport(new Location(exit.Location.X - 1, exit.Location.Y));
            instance.Player.walk(Direction.EAST);
            Play.tick(instance.CurrentLevel, 2);

            Assert.Equal("GameInstance, status: " + GameInstance.RESULT_WIN, instance.ToString());
        }
    }
}
