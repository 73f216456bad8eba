/*
 * Runs one play-through and the program's text-mode menus. GameInstance owns the display,
 * configuration, player and current level. newGame shows the intro and sets ammo and hitpoints,
 * then initGame builds a level, places the player and shows the level banner. run then loops over
 * key input, level ticks and drawing until endGame or a key changes the result. A win calls
 * initGame and run again for the next level. Program.Main either opens the graphical form, or
 * blinks the logo and loops the main menu, and a New Game item creates a fresh GameInstance each
 * time.
 */
using System;
using System.Linq;
using HauntedHouse.model.level;
using System.Threading;
using HauntedHouse.model.player;
using HauntedHouse.model;
using HauntedHouse.display;
using System.Windows.Forms;
using System.Globalization;

namespace HauntedHouse
{
    /// <summary>
    /// Main game instance class, keeps track of all elements in the game.
    /// </summary>
    class GameInstance
    {

        #region Static variables

        /// <summary>
        /// Used both for the "Level n/MAX" banner and as the last level that run advances to by a
        /// normal win.
        /// </summary>
        public static readonly int MAX_LEVEL = 6;

        /// <summary>
        /// run keeps looping only while result equals RESULT_IN_PROGRESS; the other two values are
        /// handed to endGame or set directly by keys.
        /// </summary>
        public static readonly int RESULT_IN_PROGRESS = -1;
        public static readonly int RESULT_WIN = 0;
        public static readonly int RESULT_LOSE = 1;

        /// <summary>
        /// Menu ids passed to Display.displayMenu by the H and L keys.
        /// </summary>
        public static readonly int MENU_HELP = 0;
        public static readonly int MENU_ENEMY_LIST = 1;

        #endregion

        /// <summary>
        /// Returns the configuration loader which is loaded when the game starts.
        /// </summary>
        public config.ConfigurationLoader ConfigLoader
        {
            get
            {
                return configLoader;
            }
        }

        /// <summary>
        /// Returns the current level
        /// </summary>
        public Level CurrentLevel
        {
            get
            {
                return currentLevel;
            }
        }

        /// <summary>
        /// Returns the player
        /// </summary>
        public model.player.Player Player
        {
            get
            {
                return player;
            }
        }

        readonly Display display;

        readonly config.ConfigurationLoader configLoader;

        Level currentLevel;
        model.player.Player player;

        /// <summary>
        /// Shared between run, endGame and initGame; nested run calls all read and write this same
        /// field.
        /// </summary>
        int result;
        /// <summary>
        /// The current level number, starting at 1. The win branch of run increments it before
        /// initGame builds the next level.
        /// </summary>
        int levelCounter = 1;
        /// <summary>
        /// Lets the win branch go on past MAX_LEVEL after a J jump to a high level.
        /// </summary>
        bool jumping;

        /// <summary>
        /// Creates a new game instance
        /// </summary>
        /// <param name="display">The display to use (for graphics mode this will be a MainForm, which is both a Display and ConsoleInterface)</param>
	    public GameInstance(Display display)
        {
            // The configuration is loaded before the player is built, and only once per game
            // instance.
            configLoader = new config.ConfigurationLoader();
            configLoader.load();

            this.display = display;

            // The Player is created once and kept across levels, so only what initGame resets
            // changes between levels.
            this.player = new model.player.Player(this);
        }

        /// <summary>
        /// Starts a new game, which automatically displays the intro text.
        /// </summary>
        public void newGame()
        {
            // Ammo and hitpoints are set only here, so they carry over from one level to the next,
            // while keys are cleared per level in initGame.
            display.displayStory(Resources.Strings.IntroStory);
            this.player.Ammo = 100;
            this.player.Hitpoints = 100;
            initGame();
        }

        void initGame()
        {
            // Lets run() enter its loop again for the next level.
            this.result = RESULT_IN_PROGRESS;
            // Keys are counted per level and start again at zero on each new level.
            player.Keys = 0;

            //We need to "generate" a level before we can use it.
            LevelProvider provider = new DefaultLevelGenerator(this);

            //Get our level, which calls the generator.
            this.currentLevel = provider.getLevel(levelCounter);

            //Teleport the player to our spawn point, this way the player isn't inside a wall.
            player.teleport(currentLevel.SpawnPoint);

            //Before we can use this level, we need to add the player as an entity.
            currentLevel.addEntity(player);

            // The banner text turns red instead of blue when the level has a boss message.
            display.ConsoleInterface.Clear();
            
            ConsoleColor messageColor = ConsoleColor.Blue;
            if (CurrentLevel.BossMessage != null)
            {
                messageColor = ConsoleColor.Red;
            }
            TextDisplay.writeCentered(display.ConsoleInterface, Resources.Strings.Level + " " + levelCounter + "/" + MAX_LEVEL, null, messageColor);

            if (CurrentLevel.levelMessages != null)
            {
                // Each level message is an object array: element 0 is the text, optional element 1
                // is the foreground color and optional element 2 is the background color. Missing
                // elements stay null.
                foreach (Object[] message in CurrentLevel.levelMessages)
                {

                    string messageText = (string)message[0];

                    ConsoleColor? messageForeground = null;
                    if (message.Count() > 1)
                    {
                        messageForeground = (ConsoleColor?)message[1];
                    }

                    ConsoleColor? messageBackground = null;
                    if (message.Count() > 2)
                    {
                        messageBackground = (ConsoleColor?)message[2];
                    }

                    TextDisplay.writeCentered(display.ConsoleInterface, messageText, messageForeground, messageBackground);
                }
            }

            // Holds the banner on screen for three seconds before the player's messages are posted
            // and play begins.
            Thread.Sleep(3000);


            player.message(Resources.Strings.CollectKeysMessage);
            if (CurrentLevel.BossMessage != null)
            {
                player.message(CurrentLevel.BossMessage);
            }
        }

        /// <summary>
        /// This method is called to end the game.
        /// </summary>
        /// <param name="result">The return status our game</param>
        public void endGame(int result)
        {
            // Only records the result; run leaves its loop at the next check of the while
            // condition, after the current tick and draw.
            this.result = result;
        }

        /// <summary>
        /// This is the main game loop for this game instance, handles:
        /// - Ticking
        /// - Displaying
        /// - Reading user input
        /// </summary>
        /// <param name="firstCall">Indicates whether or not this is the first time this method has been called (It's a recursive method, in some cases)</param>
        /// <returns></returns>
        public int run(bool firstCall)
        {

            while (result == RESULT_IN_PROGRESS)
            {
                if (this.display.ConsoleInterface.KeyAvailable)
                {
                    try
                    {

                        // Reads every buffered key and acts on the last one only, so held or
                        // repeated keys do not queue up moves.
                        ConsoleKeyInfo key = this.display.ConsoleInterface.ReadKey();
                        while (display.ConsoleInterface.KeyAvailable)
                        {
                            key = this.display.ConsoleInterface.ReadKey();
                        }

                        if (key.Key == ConsoleKey.UpArrow)
                        {
                            player.walk(Direction.NORTH);
                        }
                        else if (key.Key == ConsoleKey.DownArrow)
                        {
                            player.walk(Direction.SOUTH);
                        }
                        else if (key.Key == ConsoleKey.LeftArrow)
                        {
                            player.walk(Direction.WEST);
                        }
                        else if (key.Key == ConsoleKey.RightArrow)
                        {
                            player.walk(Direction.EAST);
                        }

                        else if (key.Key == ConsoleKey.Q)
                        {
                            this.result = RESULT_LOSE; //If the player decides to quit, exit the game!
                        }

                        else if (key.Key == ConsoleKey.H)
                        {
                            this.display.displayMenu(this, MENU_HELP); //Display help info
                        }

                        else if (key.Key == ConsoleKey.L)
                        {
                            this.display.displayMenu(this, MENU_ENEMY_LIST);
                        }

                        else if (key.Key == ConsoleKey.Spacebar)
                        {
                            player.shoot();
                        }

                        else if (key.Key == ConsoleKey.D)
                        {
                            // Forwards to the level with the player so that Level.debug can act on
                            // them.
                            currentLevel.debug(player);
                        }

                        else if (key.Key == ConsoleKey.N)
                        {
                            // Counts as a win, so the current level is skipped through the normal
                            // next-level branch.
                            this.result = RESULT_WIN;
                        }
                        else if (key.Key == ConsoleKey.J)
                        {
                            // Asks again until the number is at least 1.
                            int level = -1;
                            while (level < 1)
                            {
                                level = display.promptForInt(Resources.Strings.LevelJumpPrompt);
                            }

                            // Stored one lower because the win branch increments before building;
                            // entering 4 gives 3, and then 4 after levelCounter++.
                            levelCounter = level - 1;
                            // A target past MAX_LEVEL would stop the win branch, so jumping forces
                            // it to keep going; a later jump back within MAX_LEVEL ends that.
                            jumping = level > MAX_LEVEL;
                            // Ends the current level's loop so that the win branch immediately
                            // builds the chosen level.
                            result = RESULT_WIN;
                        }
                        else if (key.Key == ConsoleKey.C)
                        {

                            string message = Resources.Strings.ChooseColorPrompt;
                            // Keeps asking, with the error prompt after the first miss, until
                            // getColorByName returns a nonzero code. The player's shared sprite is
                            // then recolored.
                            while (true)
                            {
                                byte selectedColor = ColorChange.getColorByName(display.promptForString(message));
                                if (selectedColor != 0)
                                {
                                    ((PlayerDefinition)player.Definition).setColor(selectedColor);
                                    break;
                                } 
                                else
                                {
                                    message = Resources.Strings.ChooseColorError;
                                }
                            }

                        }

                    }
                    catch (Exception e)
                    {
                        // An exception while handling a key shows its stack trace for 15 seconds,
                        // after which the loop carries on.
                        display.ConsoleInterface.Clear();
                        display.ConsoleInterface.Write(e.StackTrace);
                        Thread.Sleep(15000);
                    }
                }



                try
                {
                    // While the display reports a pause the level is not advanced, but it is still
                    // drawn every frame.
                    if (!display.GameTickingPaused)
                    {
                        this.currentLevel.tick();
                    }
                    this.display.draw(this);
                    // The frame delay comes from the display, so each display sets the game speed.
                    Thread.Sleep(this.display.getSleepTime());
                }
                catch (Exception e)
                {
                    display.ConsoleInterface.Clear();
                    display.ConsoleInterface.WriteLine(e.Message);
                    display.ConsoleInterface.Write(e.StackTrace);
                    Thread.Sleep(15000);
                }
            }

            //If we won, and we still havenot completed all levels, recursively call this method!
            if (result == RESULT_WIN && (levelCounter < MAX_LEVEL || jumping))
            {
                levelCounter++;

                initGame();

                run(false);

            }

            // The story is shown only by the outermost call, so the win or lose text appears once
            // per game and not once per level.
            if (firstCall)
            {
                if (result == RESULT_WIN)
                {
                    display.displayStory(Resources.Strings.WinStory);
                }
                else if (result == RESULT_LOSE)
                {
                    display.displayStory(Resources.Strings.LoseStory);
                }
            }


            return result;
        }

        override
        public string ToString()
        {
            return "GameInstance, status: " + result;
        }
    }

    /// <summary>
    /// The main program class, handles displaying of the main menu, and starting the game.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Appended to the intro line on the main menu screen.
        /// </summary>
        public static int Build
        {
            get
            {
                return 5;
            }
        }

        /// <summary>
        /// This method is called when this program executed, and launches the game.
        /// </summary>
        /// <param name="args">The command line arguments to this method.</param>
        [STAThread]
        static void Main(string[] args)
        {
            // Graphics mode is the default; only a first argument equal to "-textmode", in any
            // case, selects the console menus.
            bool graphical = true;
            if (args.Length > 0 && args[0].ToLower().Equals("-textmode"))
            {
                graphical = false;
            }

            Program program = new Program();

            program.start(graphical);


        }

        GameMenu mainMenu;

        /// <summary>
        /// Starts the console game
        /// </summary>
        public void start(bool graphical)
        {
            // Hides the console window and runs MainForm until it closes. None of the text-mode
            // setup below runs in this mode.
            if (graphical)
            {
                ConsoleWindowUtilities.SetConsoleVisible(false);
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
                return;
            }

            Console.CursorVisible = false;

            ConsoleInterface console = new RealConsoleWrapper();
            

            Random random = new Random();
            // Blinks the logo ten times: even passes draw it and wait 700 − 50·i ms, and odd
            // passes show a blank screen for 500 − 50·i ms. That adds up to 2500 + 1250 = 3750 ms
            // in total.
            for (int i = 0; i < 10; i++)
            {
                Console.Clear();
                if (i % 2 == 0)
                {
                    TextDisplay.writeCenteredBlock(console, logo, null, ConsoleColor.DarkRed);
                    Thread.Sleep(700 - (50 * i));
                }
                else
                {
                    Thread.Sleep(500 - (50 * i));
                }
            }


            this.running = true;
            // The menu is rebuilt on each pass, so its text is read again from Resources.Strings
            // after a language change takes effect.
            while (running)
            {
                this.mainMenu = generateMainMenu(console);
                this.displayMenu(console, this.mainMenu);
            }
        }

        GameMenu generateLanguageMenu()
        {
            // Each language item sets the thread's UI culture and returns true, which closes this
            // submenu. Back does the same without changing anything.
            return new GameMenu(Resources.Strings.ChangeLanguage)
            {
                MenuItems = {
                new GameMenuItem(Resources.Strings.English, delegate() { Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en"); return true; }),
                new GameMenuItem(Resources.Strings.Spanish, delegate() { Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("es"); return true; }),
                new GameMenuItem(Resources.Strings.French, delegate() { Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("fr"); return true; }),
                new GameMenuItem(Resources.Strings.German, delegate() { Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("de"); return true; }),
                new GameMenuItem(Resources.Strings.Back, delegate() { return true; })
                }
            };

        }

        /// <summary>
        /// Generates the main menu
        /// </summary>
        GameMenu generateMainMenu(ConsoleInterface console)
        {
            // An item's delegate returns true to close displayMenu. New Game and Load Game return
            // false, so the menu stays after a game ends. Change Language returns true so start
            // rebuilds the menu in the new culture, and Exit also clears running to stop start's
            // loop.
            return new GameMenu(Resources.Strings.MainMenuTitle)
            {
                MenuItems = {
                    new GameMenuItem(Resources.Strings.NewGame, delegate() { Display display = new TextDisplay(console); GameInstance newGame = new GameInstance(display); newGame.newGame(); int result = newGame.run(true); printResultScreen(console, newGame, result); return false; }),
                    new GameMenuItem(Resources.Strings.LoadGame, delegate() { return false; }),
                    new GameMenuItem(Resources.Strings.ChangeLanguage, delegate() { displayMenu(console, generateLanguageMenu()); return true; }),
                    new GameMenuItem(Resources.Strings.Exit, delegate(){ Console.Clear(); running = false; return true; })
                    }
            };
        }

        /// <summary>
        /// Prints the result screen
        /// </summary>
        void printResultScreen(ConsoleInterface console, GameInstance instance, int result)
        {
            // Any result other than a win or a loss leaves an empty message shown in red.
            string finalMessage = "";
            ConsoleColor mainColor = ConsoleColor.Red;

            if (result == GameInstance.RESULT_LOSE)
            {
                finalMessage = Resources.Strings.GameOver;
            }
            else if (result == GameInstance.RESULT_WIN)
            {
                finalMessage = Resources.Strings.YouWin;
                mainColor = ConsoleColor.Green;
            }

            // The screen is redrawn for as long as TextDisplay.blockForContinue returns true.
            do
            {
                Console.Clear();
                TextDisplay.writeCentered(console, finalMessage, null, mainColor);
                TextDisplay.writeCentered(console, Resources.Strings.FinalScore + ": " + instance.Player.Score);
            } while (TextDisplay.blockForContinue(console, true));
        }

        static string logo =
@" _   _                   _           _ 
| | | | __ _ _   _ _ __ | |_ ___  __| |
| |_| |/ _` | | | | '_ \| __/ _ \/ _` |
|  _  | (_| | |_| | | | | ||  __/ (_| |
|_| |_|\__,_|\__,_|_| |_|\__\___|\__,_|
";

        /// <summary>
        /// Displays the main menu screen
        /// </summary>
        void displayMenu(ConsoleInterface console, GameMenu menu)
        {
            // The selection is kept between 0 and the last item index by the arrow checks below.
            // Enter runs the selected item, and the loop ends only when that item returns true.
            int selected = 0;
            while (true)
            {
                Console.Clear();
                TextDisplay.writeCenteredBlock(console, logo, null, ConsoleColor.Cyan);
                TextDisplay.writeCentered(console, Resources.Strings.Intro + Build, null, ConsoleColor.DarkRed);
                TextDisplay.writeCentered(console, "~" + menu.Title + "~", null, ConsoleColor.White);
                int menuIndex = 0;
                foreach (GameMenuItem item in menu.MenuItems)
                {
                    if (selected == menuIndex)
                    {
                        TextDisplay.writeCentered(console, item.Text, ConsoleColor.Blue);
                    }
                    else
                    {
                        TextDisplay.writeCentered(console, item.Text);
                    }
                    menuIndex++;
                }


                try
                {
                    // Any exception from reading a key or from an item's delegate is ignored, and
                    // the menu is simply drawn again.
                    ConsoleKeyInfo keyInfo = Console.ReadKey();
                    if (keyInfo.Key == ConsoleKey.UpArrow)
                    {
                        if (selected > 0)
                        {
                            selected--;
                        }
                    }
                    else if (keyInfo.Key == ConsoleKey.DownArrow)
                    {
                        if (selected < menu.MenuItems.Count - 1)
                        {
                            selected++;
                        }
                    }
                    else if (keyInfo.Key == ConsoleKey.Enter)
                    {
                        if (menu.MenuItems[selected].ItemSelected())
                        {
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                }

            }
        }

        /// <summary>
        /// Set to true by start and cleared only by the Exit item.
        /// </summary>
        bool running;

        public override string ToString()
        {
            return "The main program class!";
        }
    }
}
