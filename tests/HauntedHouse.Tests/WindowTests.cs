/*
 * Drives the Windows Forms front end in the test process. Keys are delivered by invoking Form's
 * protected OnKeyDown through reflection. Form text is read while Application.DoEvents pumps the
 * message loop, polling until a condition holds or a time limit passes. One test plays a GameForm
 * through its RichTextBox until the lose screen. Another switches MainForm's language and restores
 * the culture afterwards. A third attaches side, bottom, enemy-list and help forms to a
 * TextDisplay, so the stats and hints leave the console rows.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HauntedHouse.display;
using HauntedHouse.Resources;
using Xunit;

namespace HauntedHouse.Tests
{
    /// <summary>
    /// These need an X display (xvfb-run).
    /// </summary>
    public class WindowTests
    {
        /// <summary>
        /// Find with true searches nested controls too, and First throws when nothing matches, so a
        /// renamed control fails the test here.
        /// </summary>
        static Control find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).First();
        }

        /// <summary>
        /// Runs the form's message loop until the condition holds.
        /// </summary>
        static void waitFor(Func<bool> condition)
        {
            // A 20-second limit; a timeout fails the test with the given message.
            Assert.True(holdsWithin(20000, condition), "timed out");
        }

        /// <summary>
        /// Like waitFor, but gives up after the given time.
        /// </summary>
        static bool holdsWithin(int milliseconds, Func<bool> condition)
        {
            // The condition is checked before the deadline, so it still counts if it becomes true
            // on the last pass; between checks, queued window messages are pumped and the thread
            // sleeps 20 ms.
            Stopwatch clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.ElapsedMilliseconds >= milliseconds)
                {
                    return false;
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }

        static void press(Form form, Keys key)
        {
            // Calling OnKeyDown directly skips focus and the real keyboard, and the form handles
            // the key on this thread before press returns.
            typeof(Form).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(key) });
        }

        [Fact]
        public void aGameFormPlaysInItsTextBox()
        {
            GameForm form = new GameForm(new Form());
            form.Show();
            RichTextBox box = (RichTextBox)find(form, "textBox");
            form.startGame();

            // A new game first shows a screen waiting for C.
            waitFor(() => box.Text.Contains(Strings.PressCToContinue));
            press(form, Keys.C);
            // After C, the stats show a score of 0 and the player is drawn facing north.
            waitFor(() => box.Text.Contains(Strings.Score + ": 0") && box.Text.Contains("^"));
            // The player turns only on a step it takes, and a wall can stand beside the spawn
            // point: the arrows are pressed in turn until the player faces another way than north.
            Keys[] arrows = { Keys.Left, Keys.Right, Keys.Down, Keys.Up };
            char[] turned = { '<', '>', 'V' };
            int presses = 0;
            do
            {
                // Twenty presses are five rounds of the four arrows; each press is given up to a
                // second to show a turned sprite before the next arrow is tried.
                Assert.True(presses < 20, "the player never moved");
                press(form, arrows[presses++ % arrows.Length]);
            }
            while (!holdsWithin(1000, () => box.Text.IndexOfAny(turned) >= 0));
            // The turned player sprite is coloured cyan in the text box.
            Assert.Equal(System.Drawing.Color.Cyan, colorOf(box, box.Text.IndexOfAny(turned)));

            // Q ends the game with the lose story, and C dismisses it before the form is disposed.
            press(form, Keys.Q);
            waitFor(() => box.Text.Contains(Strings.LoseStory));
            press(form, Keys.C);
            form.Dispose();
        }

        static System.Drawing.Color colorOf(RichTextBox box, int index)
        {
            // SelectionColor reports the colour of the selected text, so one character is selected
            // first.
            box.Select(index, 1);
            return box.SelectionColor;
        }

        [Fact]
        public void pickingALanguageChangesTheMenuAndTheGameThreadsLanguage()
        {
            MainForm main = new MainForm();
            ComboBox languages = (ComboBox)find(main, "languageBox");
            try
            {
                // The second entry of the language box is the one whose texts are checked as
                // Spanish below.
                languages.SelectedIndex = 1;

                Assert.Equal("Nueva partida", find(main, "newGameButton").Text);
                // Two controls share the name exitButton, so their texts are sorted to make the
                // check independent of control order.
                Assert.Equal(new[] { "Atrás", "Salir" }, main.Controls.Find("exitButton", true).Select(button => button.Text).OrderBy(text => text));
                // Picking a language sets the default UI culture for threads created afterwards,
                // such as a game thread.
                Assert.Equal("es", CultureInfo.DefaultThreadCurrentUICulture.Name);
            }
            finally
            {
                // The language, the default thread culture and this thread's culture are put back
                // to English so later tests in the same process read English strings.
                languages.SelectedIndex = 0;
                CultureInfo.DefaultThreadCurrentUICulture = null;
                System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en");
                main.Dispose();
            }
        }

        [Fact]
        public void theWindowedGameShowsStatsHintsHelpAndEnemiesInItsForms()
        {
            ScriptedConsole console = new ScriptedConsole(80, 24);
            GameInstance instance = Play.newGame(console);
            SideForm side = new SideForm();
            BottomForm bottom = new BottomForm();
            EnemyListForm enemies = new EnemyListForm();
            HelpMenuForm help = new HelpMenuForm();
            side.Show();
            bottom.Show();
            TextDisplay display = new TextDisplay(console) { StatsDisplay = side, HelpDisplay = bottom, EnemyListForm = enemies, HelpMenuForm = help };

            display.draw(instance);
            // The side form's labels may only appear once the message loop runs, so the check
            // waits for them.
            waitFor(() => side.Controls.Cast<Control>().Any(label => label.Text == Strings.Ammo + ": 100"));

            Assert.Contains(side.Controls.Cast<Control>(), label => label.Text == Strings.Score + ": 0");
            Assert.Contains(bottom.Controls[0].Controls.Cast<Control>(), label => label.Text == Strings.ShootHint);
            // With side and bottom forms attached, the console rows under the draw area carry
            // neither the stats nor the movement hint.
            Assert.DoesNotContain(Strings.Score, console.row(display.DrawHeight + 1));
            Assert.DoesNotContain(Strings.MovementHint, console.row(display.DrawHeight + 2));

            // Both menus are requested, and the test waits until both forms are visible.
            display.displayMenu(instance, GameInstance.MENU_HELP);
            display.displayMenu(instance, GameInstance.MENU_ENEMY_LIST);
            waitFor(() => help.Visible && enemies.Visible);
            // The enemy list holds six entries and the name label reads Ghost.
            Assert.Equal(6, ((ListBox)find(enemies, "enemyListBox")).Items.Count);
            Assert.Equal("Ghost", find(enemies, "nameLabel").Text);
            side.Dispose();
            bottom.Dispose();
            enemies.Dispose();
            help.Dispose();
        }
    }
}
