/*
 * Five auto-sized hint labels sit in a flow panel that fills the form, each changed through its
 * own HelpDisplay setter. Each setter queues its change with BeginInvoke and returns at once, so
 * the form's handle must already exist when a setter is first called.
 */
using System.Drawing;
using System.Windows.Forms;

namespace HauntedHouse.display
{
    /// <summary>
    /// The window below the console that shows the hints. Its setters are called from the game's
    /// thread and do their work on the UI thread.
    /// </summary>
    internal class BottomForm : Form, HelpDisplay
    {
        public BottomForm()
        {
            InitializeComponent();
        }

        public void setMovementHint(string s)
        {
            // The delegate captures the new text, so calls queued in a row run in order and the
            // last text stays on the label.
            BeginInvoke((MethodInvoker)delegate { movementLabel.Text = s; });
        }

        public void setQuitHint(string s)
        {
            BeginInvoke((MethodInvoker)delegate { quitLabel.Text = s; });
        }

        public void setShootHint(string s)
        {
            BeginInvoke((MethodInvoker)delegate { shootLabel.Text = s; });
        }

        public void setHelpHint(string s)
        {
            BeginInvoke((MethodInvoker)delegate { helpLabel.Text = s; });
        }

        public void setEnemyListHint(string s)
        {
            BeginInvoke((MethodInvoker)delegate { enemyListLabel.Text = s; });
        }

        /// <summary>
        /// The labels keep the order they are added in, so the hints read left to right in that
        /// order and wrap when the 720-pixel width runs out.
        /// </summary>
        private void InitializeComponent()
        {
            this.hintPanel = new FlowLayoutPanel();
            this.movementLabel = new Label();
            this.quitLabel = new Label();
            this.shootLabel = new Label();
            this.helpLabel = new Label();
            this.enemyListLabel = new Label();
            this.hintPanel.SuspendLayout();
            this.SuspendLayout();

            this.hintPanel.Dock = DockStyle.Fill;
            this.hintPanel.Padding = new Padding(8);
            this.hintPanel.Controls.Add(this.movementLabel);
            this.hintPanel.Controls.Add(this.quitLabel);
            this.hintPanel.Controls.Add(this.shootLabel);
            this.hintPanel.Controls.Add(this.helpLabel);
            this.hintPanel.Controls.Add(this.enemyListLabel);
            foreach (Control label in this.hintPanel.Controls)
            {
                label.AutoSize = true;
                label.Margin = new Padding(8);
            }

            this.ClientSize = new Size(720, 44);
            this.Controls.Add(this.hintPanel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.Manual;
            this.Name = "BottomForm";
            this.Text = "Haunted House";
            this.hintPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        private FlowLayoutPanel hintPanel;
        private Label movementLabel;
        private Label quitLabel;
        private Label shootLabel;
        private Label helpLabel;
        private Label enemyListLabel;
    }
}
