/*
 * Each frame is drawn into a new grid of 79 by 23 cells, the level view above three text rows, and
 * writeGrid then compares it with lastFrame. Before that, draw handles a console that is too small
 * and a change of level, drawLevel paints rooms, entities and the text rows, and an open
 * GameInterface draws over the level or instead of it. Any step that writes to the console outside
 * writeGrid sets lastFrame to null, so the next frame is written whole. Menus, prompts and stories
 * block the calling thread on key input.
 */
using System;
using System.Text;
using System.Windows.Forms;
using HauntedHouse.model;
using HauntedHouse.model.level;
using HauntedHouse.model.npcs;
using HauntedHouse.model.player;
using HauntedHouse.Resources;

namespace HauntedHouse.display
{
    /// <summary>
    /// Draws the game as coloured text on a ConsoleInterface. Only the cells that changed since the
    /// last frame are written, so the screen does not flicker.
    /// </summary>
    class TextDisplay : Display
    {
        /// <summary>
        /// Below the draw area come three rows: the player's message, the stats and the hints.
        /// </summary>
        static readonly int DRAW_WIDTH = 79;
        static readonly int DRAW_HEIGHT = 20;
        static readonly int TEXT_ROWS = 3;

        public int DrawWidth { get { return DRAW_WIDTH; } }
        public int DrawHeight { get { return DRAW_HEIGHT; } }

        /// <summary>
        /// This is true only while an open interface asks for ticking to pause, as a TextPage does.
        /// </summary>
        public bool GameTickingPaused
        {
            get
            {
                return currentInterface != null && currentInterface.PausesGameTicking;
            }
        }

        readonly ConsoleInterface console;
        public ConsoleInterface ConsoleInterface { get { return console; } }

        /// <summary>
        /// Where set, the hints and stats go to these instead of the console.
        /// </summary>
        public HelpDisplay HelpDisplay { get; set; }
        public StatsDisplay StatsDisplay { get; set; }

        /// <summary>
        /// Where both are set (the windowed game), the help and enemy list show in these forms.
        /// </summary>
        public EnemyListForm EnemyListForm { get; set; }
        public HelpMenuForm HelpMenuForm { get; set; }

        readonly ConsoleColor defaultForeground;
        readonly ConsoleColor defaultBackground;

        /// <summary>
        /// This is the interface drawn over, or instead of, the level; it is null when none is
        /// open.
        /// </summary>
        GameInterface currentInterface;

        /// <summary>
        /// The frame on the screen; null when the screen must be written whole.
        /// </summary>
        ColoredDrawingGrid? lastFrame;
        /// <summary>
        /// The level is compared by reference, so a new level object forces a clear and a full
        /// redraw.
        /// </summary>
        Level lastLevel;
        /// <summary>
        /// This is set once the too-small message is shown, so the message is written only once,
        /// and a full redraw follows when the console grows.
        /// </summary>
        bool tooSmall;
        /// <summary>
        /// The hints never change, so they are sent to HelpDisplay only once.
        /// </summary>
        bool hintsSent;
        /// <summary>
        /// The stats line last sent to StatsDisplay, kept so the five setters run only when some
        /// value changes.
        /// </summary>
        string lastStats;

        public TextDisplay(ConsoleInterface console)
        {
            this.console = console;
            // These are the console's colours at construction. They are restored after each frame
            // and used wherever a grid colour maps to no console colour.
            defaultForeground = console.ForegroundColor;
            defaultBackground = console.BackgroundColor;
        }

        public void draw(GameInstance instance)
        {
            // The console needs more columns and rows than the grid has: 80 by 24 passes, while 79
            // columns or 23 rows show the message.
            if (console.WindowWidth <= DRAW_WIDTH || console.WindowHeight <= DRAW_HEIGHT + TEXT_ROWS)
            {
                if (!tooSmall)
                {
                    console.Clear();
                    writeCentered(console, Strings.ConsoleTooSmall, ConsoleColor.Red);
                    writeCentered(console, Strings.MakeConsoleLarger);
                    tooSmall = true;
                }
                return;
            }
            if (tooSmall || lastLevel != instance.CurrentLevel)
            {
                console.Clear();
                lastFrame = null;
                tooSmall = false;
                lastLevel = instance.CurrentLevel;
            }

            ColoredDrawingGrid grid = newGrid();
            // A full-screen interface replaces the level, so only the interface is drawn on the
            // blank grid.
            if (currentInterface == null || !currentInterface.IsFullScreen)
            {
                drawLevel(grid, instance);
            }
            if (currentInterface != null)
            {
                currentInterface.drawToText(grid);
            }
            writeGrid(grid);
        }

        void drawLevel(ColoredDrawingGrid grid, GameInstance instance)
        {
            Player player = instance.Player;
            Level level = instance.CurrentLevel;
            // The view is centred on the player.
            int left = player.Location.X - DRAW_WIDTH / 2;
            int top = player.Location.Y - DRAW_HEIGHT / 2;

            // Insides first, then edges, so no room's inside covers another's wall.
            for (int pass = 0; pass < 2; pass++)
            {
                foreach (Room room in level.getRooms())
                {
                    // x and y are relative to the room. The loop start skips the parts left of or
                    // above the view, and the tests stop at its right and bottom edges.
                    for (int x = Math.Max(0, left - room.Location.X); x < room.Width && room.Location.X + x - left < DRAW_WIDTH; x++)
                    {
                        for (int y = Math.Max(0, top - room.Location.Y); y < room.Height && room.Location.Y + y - top < DRAW_HEIGHT; y++)
                        {
                            // Door cells on the border count as inside, so they are drawn as gaps
                            // in the wall.
                            bool edge = (x == 0 || y == 0 || x == room.Width - 1 || y == room.Height - 1) && !room.isDoor(x, y);
                            if (pass == 0 && !edge)
                            {
                                put(grid, room.Location.X + x - left, room.Location.Y + y - top, ' ', 0, room.InsideColor);
                            }
                            else if (pass == 1 && edge)
                            {
                                // Walls use the border colour for both text and background, so
                                // they show as solid blocks.
                                put(grid, room.Location.X + x - left, room.Location.Y + y - top, '#', room.BorderColor, room.BorderColor);
                            }
                        }
                    }
                }
            }

            foreach (Entity entity in level.getEntities())
            {
                // Expired entities are skipped, and the player is drawn last so it sits on top of
                // anything in the same cell.
                if (entity != player && !entity.Expired)
                {
                    drawEntity(grid, entity, left, top);
                }
            }
            drawEntity(grid, player, left, top);

            if (player.CurrentMessage != null)
            {
                // Row 20, just under the view, holds the message; rows 21 and 22 hold the stats
                // and the hints.
                putText(grid, 0, DRAW_HEIGHT, player.CurrentMessage, player.CurrentMessageColor);
            }

            string scoreText = Strings.Score + ": " + player.Score;
            string hitpointsText = Strings.Hitpoints + ": " + player.Hitpoints;
            string ammoText = Strings.Ammo + ": " + player.Ammo;
            // A TotalKeys of -1 leaves the total off, giving "Keys: 2" instead of "Keys: 2/5".
            string keysText = Strings.Keys + ": " + player.Keys + (level.TotalKeys == -1 ? "" : "/" + level.TotalKeys);
            string stats = scoreText + "   " + hitpointsText + "   " + ammoText + "   " + keysText;
            if (StatsDisplay == null)
            {
                putText(grid, 0, DRAW_HEIGHT + 1, stats, 0);
            }
            else if (!stats.Equals(lastStats))
            {
                lastStats = stats;
                StatsDisplay.setScoreText(scoreText);
                StatsDisplay.setHitpointsText(hitpointsText);
                StatsDisplay.setHitpoints(player.Hitpoints);
                StatsDisplay.setAmmoText(ammoText);
                StatsDisplay.setKeysText(keysText);
            }

            if (HelpDisplay == null)
            {
                putText(grid, 0, DRAW_HEIGHT + 2, Strings.MovementHint + "  " + Strings.QuitHint + "  " + Strings.ShootHint + "  " + Strings.HelpHint + "  " + Strings.EnemyListHint, ColorChange.COLOR_DARKGRAY);
            }
            else if (!hintsSent)
            {
                hintsSent = true;
                HelpDisplay.setMovementHint(Strings.MovementHint);
                HelpDisplay.setQuitHint(Strings.QuitHint);
                HelpDisplay.setShootHint(Strings.ShootHint);
                HelpDisplay.setHelpHint(Strings.HelpHint);
                HelpDisplay.setEnemyListHint(Strings.EnemyListHint);
            }
        }

        void drawEntity(ColoredDrawingGrid grid, Entity entity, int left, int top)
        {
            Sprite sprite = entity.Definition.Sprite;
            char[,] characters = sprite.getTextSprite(entity);
            byte[,] foreground = sprite.getForegroundColor(entity);
            byte[,] background = sprite.getBackgroundColor(entity);
            for (int x = 0; x < characters.GetLength(0); x++)
            {
                for (int y = 0; y < characters.GetLength(1); y++)
                {
                    int drawX = entity.Location.X + x - left;
                    int drawY = entity.Location.Y + y - top;
                    // Spaces and '\0' in a sprite are transparent, and cells outside the view are
                    // clipped, so a sprite may stand partly off screen.
                    if (characters[x, y] != ' ' && characters[x, y] != '\0' && drawX >= 0 && drawY >= 0 && drawX < DRAW_WIDTH && drawY < DRAW_HEIGHT)
                    {
                        // A background of 0 leaves the room's colour showing.
                        put(grid, drawX, drawY, characters[x, y], foreground[x, y], background[x, y] == 0 ? grid.backgroundColorBuffer[drawX, drawY] : background[x, y]);
                    }
                }
            }
        }

        static ColoredDrawingGrid newGrid()
        {
            ColoredDrawingGrid grid = new ColoredDrawingGrid();
            grid.characterBuffer = new char[DRAW_WIDTH, DRAW_HEIGHT + TEXT_ROWS];
            grid.foregroundColorBuffer = new byte[DRAW_WIDTH, DRAW_HEIGHT + TEXT_ROWS];
            grid.backgroundColorBuffer = new byte[DRAW_WIDTH, DRAW_HEIGHT + TEXT_ROWS];
            for (int x = 0; x < DRAW_WIDTH; x++)
            {
                for (int y = 0; y < DRAW_HEIGHT + TEXT_ROWS; y++)
                {
                    // Only the characters are filled. The colour buffers stay 0, so cells that no
                    // room or text covers are written as spaces in colour 0.
                    grid.characterBuffer[x, y] = ' ';
                }
            }
            return grid;
        }

        static void put(ColoredDrawingGrid grid, int x, int y, char character, byte foreground, byte background)
        {
            grid.characterBuffer[x, y] = character;
            grid.foregroundColorBuffer[x, y] = foreground;
            grid.backgroundColorBuffer[x, y] = background;
        }

        /// <summary>
        /// Puts one line of text into the grid, cut at its right edge.
        /// </summary>
        static void putText(ColoredDrawingGrid grid, int x, int y, string text, byte foreground)
        {
            // Text stops at the grid's width, so long messages are cut instead of wrapped: a
            // 100-character line keeps its first 79 characters.
            for (int i = 0; i < text.Length && x + i < grid.characterBuffer.GetLength(0); i++)
            {
                put(grid, x + i, y, text[i], foreground, 0);
            }
        }

        /// <summary>
        /// Writes the cells that differ from the last frame, a run of cells of the same colours at
        /// a time.
        /// </summary>
        void writeGrid(ColoredDrawingGrid grid)
        {
            // This covers all 23 rows, the text rows included.
            for (int y = 0; y < grid.characterBuffer.GetLength(1); y++)
            {
                int x = 0;
                while (x < DRAW_WIDTH)
                {
                    if (!changed(grid, x, y))
                    {
                        x++;
                        continue;
                    }
                    int start = x;
                    byte foreground = grid.foregroundColorBuffer[x, y];
                    byte background = grid.backgroundColorBuffer[x, y];
                    StringBuilder run = new StringBuilder();
                    // A run ends at the first unchanged cell or change of colour. Cells 5 to 9
                    // changed in one colour give one SetCursorPosition(5, y) and one 5-character
                    // Write.
                    while (x < DRAW_WIDTH && changed(grid, x, y) && grid.foregroundColorBuffer[x, y] == foreground && grid.backgroundColorBuffer[x, y] == background)
                    {
                        run.Append(grid.characterBuffer[x, y]);
                        x++;
                    }
                    console.SetCursorPosition(start, y);
                    // Where ColorChange.COLORS holds null for an index, the console's starting
                    // colour is used.
                    console.ForegroundColor = ColorChange.COLORS[foreground] ?? defaultForeground;
                    console.BackgroundColor = ColorChange.COLORS[background] ?? defaultBackground;
                    console.Write(run.ToString());
                }
            }
            // The colours are restored so text written outside this method, such as prompts, uses
            // the starting colours.
            console.ForegroundColor = defaultForeground;
            console.BackgroundColor = defaultBackground;
            lastFrame = grid;
        }

        bool changed(ColoredDrawingGrid grid, int x, int y)
        {
            if (lastFrame == null)
            {
                // With no last frame, every cell counts as changed and the whole grid is written.
                return true;
            }
            ColoredDrawingGrid last = lastFrame.Value;
            return last.characterBuffer[x, y] != grid.characterBuffer[x, y] || last.foregroundColorBuffer[x, y] != grid.foregroundColorBuffer[x, y] || last.backgroundColorBuffer[x, y] != grid.backgroundColorBuffer[x, y];
        }

        public void displayMenu(GameInstance instance, int menu)
        {
            // The form path is taken only when both forms are set; otherwise the page is drawn on
            // the console.
            if (HelpMenuForm != null && EnemyListForm != null)
            {
                // The forms belong to the UI thread, while this runs on the game's thread.
                HelpMenuForm.BeginInvoke((MethodInvoker)delegate
                {
                    if (menu == GameInstance.MENU_HELP)
                    {
                        HelpMenuForm.Show();
                    }
                    else if (menu == GameInstance.MENU_ENEMY_LIST)
                    {
                        // The enemy list is loaded again from the instance's ConfigLoader each
                        // time it is shown.
                        EnemyListForm.load(instance.ConfigLoader);
                        EnemyListForm.Show();
                    }
                });
                return;
            }

            string page = Strings.HelpMenu;
            if (menu == GameInstance.MENU_ENEMY_LIST)
            {
                StringBuilder enemies = new StringBuilder();
                foreach (NpcDefinition enemy in EnemyListForm.getListedEnemies(instance.ConfigLoader))
                {
                    // The name and stats stand beside the first line of the sprite.
                    string[] spriteLines = gridToString(enemy.Sprite.TextSprites[0], false).Split('\n');
                    for (int i = 0; i < spriteLines.Length; i++)
                    {
                        enemies.Append(" " + spriteLines[i]);
                        if (i == 0)
                        {
                            enemies.Append("  " + enemy.Name + " - " + Strings.Hitpoints + ": " + enemy.Hitpoints + ", " + Strings.AttackPower + ": " + enemy.Power + ", " + Strings.Points + ": " + enemy.Points);
                        }
                        enemies.Append('\n');
                    }
                }
                page = enemies.ToString();
            }
            // The page is shown as a full-screen TextPage: the interface clears the console, draw
            // paints only the page, and the continue prompt goes on the last row.
            displayInterface(new TextPage(page));
            draw(instance);
            console.SetCursorPosition(0, DRAW_HEIGHT + TEXT_ROWS - 1);
            // The game's thread is blocked until C is pressed; the page is then closed and the
            // console cleared.
            blockForContinue(console, false);
            closeInterface();
        }

        public int promptForInt(string prompt)
        {
            int value;
            if (int.TryParse(promptForString(prompt), out value))
            {
                return value;
            }
            // An answer that is not an integer gives 0: "12" returns 12, while "abc" or an empty
            // answer returns 0.
            return 0;
        }

        public string promptForString(string prompt)
        {
            console.SetCursorPosition(0, DRAW_HEIGHT);
            // The message row is blanked before the prompt is written there.
            console.Write(new string(' ', DRAW_WIDTH));
            console.SetCursorPosition(0, DRAW_HEIGHT);
            console.Write(prompt + " ");
            string answer = console.ReadLine();
            // The typed text was echoed onto the screen outside the grid, so the next frame is
            // written whole.
            lastFrame = null;
            // A null from ReadLine, as at the end of input, becomes an empty string.
            return answer ?? "";
        }

        public int getSleepTime()
        {
            return 40;
        }

        public void displayInterface(GameInterface theInterface)
        {
            currentInterface = theInterface;
            // An interface that is not full-screen is drawn over the level, so the screen is not
            // cleared for it.
            if (theInterface.IsFullScreen)
            {
                console.Clear();
                lastFrame = null;
            }
        }

        public void closeInterface()
        {
            currentInterface = null;
            // Clearing wipes whatever the interface drew, and the null frame makes the next draw
            // restore the level in full.
            console.Clear();
            lastFrame = null;
        }

        public void displayStory(string story)
        {
            console.Clear();
            console.WriteLine("");
            writeCenteredBlock(console, story, null, null);
            console.WriteLine("");
            blockForContinue(console, false);
            // The story replaced the frame, so the next draw writes the frame whole.
            lastFrame = null;
        }

        /// <summary>
        /// Writes a line of text in the middle of the console's width, then moves to the next line.
        /// </summary>
        public static void writeCentered(ConsoleInterface console, string text, ConsoleColor? foreground = null, ConsoleColor? background = null)
        {
            // The padding is half the free width and never negative. Text of 20 characters on an
            // 80-column console gets 30 spaces, and text wider than the console gets none.
            console.Write(new string(' ', Math.Max(0, (console.WindowWidth - text.Length) / 2)));
            writeInColor(console, text, foreground, background);
            console.WriteLine("");
        }

        /// <summary>
        /// Writes lines of text as one block in the middle of the console's width, so they stay
        /// aligned with each other.
        /// </summary>
        public static void writeCenteredBlock(ConsoleInterface console, string block, ConsoleColor? foreground, ConsoleColor? background)
        {
            // Carriage returns and trailing newlines are dropped, so Windows line ends and a final
            // newline add no blank lines.
            string[] lines = block.Replace("\r", "").TrimEnd('\n').Split('\n');
            int width = 0;
            foreach (string line in lines)
            {
                width = Math.Max(width, line.Length);
            }
            foreach (string line in lines)
            {
                console.Write(new string(' ', Math.Max(0, (console.WindowWidth - width) / 2)));
                // Each line is padded to the widest line, so all lines share one left edge and a
                // background colour fills a solid rectangle. With lines of 10 and 6 characters on
                // 80 columns, both get 35 spaces.
                writeInColor(console, line.PadRight(width), foreground, background);
                console.WriteLine("");
            }
        }

        static void writeInColor(ConsoleInterface console, string text, ConsoleColor? foreground, ConsoleColor? background)
        {
            ConsoleColor oldForeground = console.ForegroundColor;
            ConsoleColor oldBackground = console.BackgroundColor;
            // A null colour keeps the current one, and both colours are restored afterwards, so
            // the caller's colours are unchanged.
            console.ForegroundColor = foreground ?? oldForeground;
            console.BackgroundColor = background ?? oldBackground;
            console.Write(text);
            console.ForegroundColor = oldForeground;
            console.BackgroundColor = oldBackground;
        }

        /// <summary>
        /// Shows Strings.PressCToContinue and waits for C.
        /// </summary>
        /// <param name="returnOnOtherKey">Whether another key returns true, so the caller redraws
        /// its screen before waiting again</param>
        /// <returns>False once C is pressed</returns>
        public static bool blockForContinue(ConsoleInterface console, bool returnOnOtherKey)
        {
            // The prompt is written only once. When returnOnOtherKey is false, other keys are read
            // and ignored until C comes.
            writeCentered(console, Strings.PressCToContinue, ConsoleColor.Yellow);
            while (console.ReadKey().Key != ConsoleKey.C)
            {
                if (returnOnOtherKey)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gives a sprite, read as sprite[x, y], as lines of text the way the game draws it.
        /// </summary>
        public static string gridToString(char[,] grid, bool endWithNewLine)
        {
            StringBuilder text = new StringBuilder();
            for (int y = 0; y < grid.GetLength(1); y++)
            {
                for (int x = 0; x < grid.GetLength(0); x++)
                {
                    // Rows come out top to bottom, each read left to right, the way drawEntity
                    // places them; '\0' cells become spaces.
                    text.Append(grid[x, y] == '\0' ? ' ' : grid[x, y]);
                }
                // A newline goes between rows, and after the last row only when endWithNewLine is
                // set; a 3 by 2 sprite gives two 3-character lines with one newline between them.
                if (y < grid.GetLength(1) - 1 || endWithNewLine)
                {
                    text.Append('\n');
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// A full screen page of text that pauses the game until it is closed.
        /// </summary>
        class TextPage : GameInterface
        {
            readonly string[] lines;

            public TextPage(string text)
            {
                // Carriage returns are dropped so that each line fills exactly one grid row.
                lines = text.Replace("\r", "").Split('\n');
            }

            public bool PausesGameTicking { get { return true; } }
            public bool IsFullScreen { get { return true; } }
            public bool BlockForContinue { get { return true; } }

            public void drawToText(ColoredDrawingGrid grid)
            {
                // Lines past the 23rd row are cut; each line starts at column 1 and is cut at the
                // grid's width by putText.
                for (int y = 0; y < lines.Length && y < grid.characterBuffer.GetLength(1); y++)
                {
                    putText(grid, 1, y, lines[y], 0);
                }
            }
        }
    }
}
