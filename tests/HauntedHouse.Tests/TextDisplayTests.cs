/*
 * Checks TextDisplay against a ScriptedConsole of fixed size. Drawing a new game puts the player's
 * arrow sprite at the centre of the draw area and the message, stats and hint rows just below it,
 * and a repeat draw writes only the cells that changed. A console smaller than the draw area gets
 * an enlarge prompt instead of the game. The static helpers gridToString, writeCentered,
 * writeCenteredBlock and blockForContinue are checked with small worked inputs.
 */
using System;
using HauntedHouse.display;
using HauntedHouse.Resources;
using Xunit;

namespace HauntedHouse.Tests
{
    public class TextDisplayTests
    {
        [Fact]
        public void drawShowsTheLevelAroundThePlayerAndWritesOnlyWhatChanged()
        {
            ScriptedConsole console = new ScriptedConsole(80, 24);
            GameInstance instance = Play.newGame(console);
            Display display = new TextDisplay(console);
            instance.Player.message("Boo");

            display.draw(instance);
            // A new player stands at the centre of the draw area facing north, drawn as '^'.
            Assert.Equal('^', console.at(display.DrawWidth / 2, display.DrawHeight / 2));
            Assert.StartsWith("Boo", console.row(display.DrawHeight));
            Assert.StartsWith(Strings.Score + ": 0   " + Strings.Hitpoints + ": 100   " + Strings.Ammo + ": 100", console.row(display.DrawHeight + 1));
            Assert.StartsWith(Strings.MovementHint, console.row(display.DrawHeight + 2));

            // Drawing an unchanged game again adds no console writes, so the display must keep
            // what it last wrote and compare against it.
            int writes = console.Writes;
            display.draw(instance);
            Assert.Equal(writes, console.Writes);

            // Turning east changes only the player's cell, so exactly one more write is expected
            // and that cell becomes '>'.
            instance.Player.LastDirection = Direction.EAST;
            display.draw(instance);
            Assert.Equal(writes + 1, console.Writes);
            Assert.Equal('>', console.at(display.DrawWidth / 2, display.DrawHeight / 2));
        }

        [Fact]
        public void aConsoleTooSmallForTheDrawAreaAsksToBeEnlarged()
        {
            // The game is built on a full-size console and drawn on a 60x20 one, which is too
            // small for the draw area.
            GameInstance instance = Play.newGame(new ScriptedConsole(80, 24));
            ScriptedConsole small = new ScriptedConsole(60, 20);

            new TextDisplay(small).draw(instance);

            Assert.Contains(Strings.ConsoleTooSmall, small.Written);
            Assert.Contains(Strings.MakeConsoleLarger, small.Written);
            // No stats row is written, so the draw stops after the enlarge prompt.
            Assert.DoesNotContain(Strings.Score, small.Written);
        }

        [Fact]
        public void gridToStringReadsSpritesAsXThenY()
        {
            // The first index is the column: three columns of two rows give row 0 "/V\" and row 1
            // "[O]", and passing true adds a trailing newline.
            char[,] sprite = { { '/', '[' }, { 'V', 'O' }, { '\\', ']' } };

            Assert.Equal("/V\\\n[O]", TextDisplay.gridToString(sprite, false));
            Assert.Equal("/V\\\n[O]\n", TextDisplay.gridToString(sprite, true));
        }

        [Fact]
        public void writeCenteredAndBlocksCentreOnTheConsoleWidth()
        {
            ScriptedConsole console = new ScriptedConsole(20, 5);

            TextDisplay.writeCentered(console, "abcd");
            TextDisplay.writeCenteredBlock(console, "ab\nabcdef\n", null, null);

            // On a width of 20, "abcd" starts at (20 - 4) / 2 = 8; the block is centred on its
            // widest line, "abcdef" at (20 - 6) / 2 = 7, and "ab" starts at that same column.
            Assert.Equal("        abcd        ", console.row(0));
            Assert.Equal("       ab           ", console.row(1));
            Assert.Equal("       abcdef       ", console.row(2));
        }

        [Fact]
        public void blockForContinueWaitsForCAndOtherKeysAskForARedraw()
        {
            ScriptedConsole console = new ScriptedConsole(40, 5);
            // Four keys for three calls: the first call returns true on X, a redraw request; with
            // false, the second does not stop on Y and returns false on the first C; the third
            // returns false on the last C.
            console.press(ConsoleKey.X, ConsoleKey.Y, ConsoleKey.C, ConsoleKey.C);

            Assert.True(TextDisplay.blockForContinue(console, true));
            Assert.False(TextDisplay.blockForContinue(console, false));
            Assert.False(TextDisplay.blockForContinue(console, true));
            Assert.Contains(Strings.PressCToContinue, console.Written);
        }
    }
}
