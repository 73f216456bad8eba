/*
 * Hosts the text-based game in a rich text box and runs the game loop on its own thread. Closing
 * the window makes the main form visible again.
 */
using System.Windows.Forms;
using HauntedHouse.display;
using System.Threading;

namespace HauntedHouse.display {
    public partial class GameForm : Form {
        private readonly Form mainForm;

        private readonly RichTextConsoleWrapper consoleWrapper;
        public GameForm(Form mainForm) {
            InitializeComponent();
            
            this.mainForm = mainForm;

            consoleWrapper = new RichTextConsoleWrapper(textBox);
        }

        private void runGameLoop() {
            Display display = new TextDisplay(consoleWrapper);
           
            GameInstance instance = new GameInstance(display);
            instance.newGame();
            instance.run(true);
        }

        public void startGame() {
            // A background thread keeps the blocking run call off the UI thread and does not keep
            // the process alive once the forms close.
            Thread startThread = new Thread(runGameLoop);
            startThread.IsBackground = true;
            startThread.Start();
        }

        private void GameForm_FormClosing(object sender, FormClosingEventArgs e) {
            mainForm.Visible = true;
        }
    }
}
