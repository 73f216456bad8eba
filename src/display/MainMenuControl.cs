using HauntedHouse.Resources;
using System.Threading;
using System.Windows.Forms;

namespace HauntedHouse.display {
    /// <summary>
    /// The game's main menu, where it asks for a language
    /// and if the player wishes to start or load a game.
    /// </summary>
    partial class MainMenuControl : UserControl {
        private LanguageControl languageControl;
        
        /// <summary>
        /// The MainMenu's language selection form.
        /// </summary>
        public LanguageControl LanguageControl {
            get { return this.languageControl; }
        }
        public MainForm MainMenu { get; set; }

        /// <summary>
        /// Default constructor.
        /// Initializes components.
        /// </summary>
        public MainMenuControl() {
            //required for windows form designer support
            this.InitializeComponent();
            
            //init LanguageForm.
            this.languageControl = new LanguageControl();
            this.languageControl.MainMenuControl = this;
            this.languageControl.Visible = false;
        }

        /// <summary>
        /// Called when the user selects the "change language" button.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void changeLanguageButton_Click(object sender, System.EventArgs e) {
            base.Visible = false;
            this.languageControl.Visible = true;
        }

        /// <summary>
        /// Called when the user selects the exit button.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void exitButton_Click(object sender, System.EventArgs e) {
            // Application.Exit only ends message loops. Environment.Exit also stops the process
            // while the game thread, a foreground thread, is still running.
            Application.Exit();
            System.Environment.Exit(0);
        }

        /// <summary>
        /// Starts a new game.
        /// </summary>
        public void startGame() {
            int width = 90;
            int height = 40;
            //init Resources
            BottomForm bottom = new BottomForm();
            bottom.Visible = true;
            EnemyListForm enemies = new EnemyListForm();
            enemies.Visible = false;
            SideForm side = new SideForm();
            side.Visible = true;
            HelpMenuForm help = new HelpMenuForm();
            help.Visible = false;

            //display the console window
            ConsoleWindowUtilities.SetConsoleVisible(true);
            // The window is sized first, then the buffer, because the buffer cannot be made
            // smaller than the current window. Equal sizes leave no scrollback. 90x40 is in
            // character cells.
            System.Console.SetWindowSize(width, height);
            try {
                System.Console.SetBufferSize(width, height);
            } catch (System.NotImplementedException) {
                // Mono's terminal console has no buffer apart from the terminal's own.
            }
            ConsoleWindowUtilities.CenterConsole();
            //align the side and bottom windows with the console window
            ConsoleWindowUtilities.RECT consoleBounds = ConsoleWindowUtilities.GetConsoleRect();
            int consoleWidth = consoleBounds.right - consoleBounds.left;
            int consoleHeight = consoleBounds.bottom - consoleBounds.top;
            bottom.SetBounds(consoleBounds.left, consoleBounds.bottom, consoleWidth, bottom.Height);
            side.SetBounds(consoleBounds.left - side.Width, consoleBounds.top, side.Width, consoleHeight);
            
            //really start the game (run should not be called within the UI thread or it will freeze)
            Thread thread = new Thread(() => {
                //initialize a console wrapper and game
                TextDisplay console = new TextDisplay(new RealConsoleWrapper());
                console.HelpDisplay = bottom;
                console.StatsDisplay = side;
                GameInstance game = new GameInstance(console);
                game.newGame();
                side.GameInstance = game;
                console.EnemyListForm = enemies;
                console.HelpMenuForm = help;
                // run blocks this thread until the game ends; its result is handed to the finish
                // form.
                int completionState = game.run(true);
                // The forms belong to the UI thread.
                this.Invoke((MethodInvoker)delegate {
                    side.Close();
                    bottom.Close();
                    enemies.Dispose();
                    help.Dispose();
                    ConsoleWindowUtilities.SetConsoleVisible(false);
                    this.MainMenu.FinishForm.display(game, completionState);
                });
            });
            thread.Start();
            // Runs right after Start, in parallel with game setup on the other thread.
            ConsoleWindowUtilities.SetFocusOnConsole();
        }

        /// <summary>
        /// Starts a new game.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void newGameButton_Click(object sender, System.EventArgs e) {
            this.MainMenu.Visible = false;
            this.startGame();
        }
        
        /// <summary>
        /// Called when the user selects the load game button.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void loadGameButton_Click(object sender, System.EventArgs e) {
        }
    }
}
