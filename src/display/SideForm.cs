/*
 * Score, hitpoints with a bar, ammo and keys are shown in labels at fixed positions, each set
 * through a StatsDisplay setter. Each setter queues its change with BeginInvoke and returns at
 * once, so the form's handle must exist before the first call.
 */
using System.Drawing;
using System.Windows.Forms;

namespace HauntedHouse.display
{
    /// <summary>
    /// The window beside the console that shows the player's stats. Its setters are called from
    /// the game's thread and do their work on the UI thread.
    /// </summary>
    internal class SideForm : Form, StatsDisplay
    {
        public GameInstance GameInstance { get; set; }

        public SideForm()
        {
            InitializeComponent();
        }

        public void setScoreText(string s)
        {
            BeginInvoke((MethodInvoker)delegate { scoreLabel.Text = s; });
        }

        public void setHitpointsText(string s)
        {
            BeginInvoke((MethodInvoker)delegate { hitpointsLabel.Text = s; });
        }

        public void setHitpoints(int hitpoints)
        {
            // ProgressBar.Value must lie between the bar's Minimum and Maximum, which this form
            // leaves at their defaults of 0 and 100. The assignment runs later, on the UI thread.
            BeginInvoke((MethodInvoker)delegate { hitpointsBar.Value = hitpoints; });
        }

        public void setAmmoText(string s)
        {
            BeginInvoke((MethodInvoker)delegate { ammoLabel.Text = s; });
        }

        public void setKeysText(string s)
        {
            BeginInvoke((MethodInvoker)delegate { keysLabel.Text = s; });
        }

        private void InitializeComponent()
        {
            this.scoreLabel = new Label();
            this.hitpointsLabel = new Label();
            this.hitpointsBar = new ProgressBar();
            this.ammoLabel = new Label();
            this.keysLabel = new Label();
            this.SuspendLayout();

            this.scoreLabel.Location = new Point(12, 12);
            this.scoreLabel.Size = new Size(160, 23);
            this.hitpointsLabel.Location = new Point(12, 47);
            this.hitpointsLabel.Size = new Size(160, 23);
            this.hitpointsBar.Location = new Point(12, 72);
            this.hitpointsBar.Size = new Size(160, 18);
            this.ammoLabel.Location = new Point(12, 102);
            this.ammoLabel.Size = new Size(160, 23);
            this.keysLabel.Location = new Point(12, 137);
            this.keysLabel.Size = new Size(160, 23);

            this.ClientSize = new Size(184, 180);
            this.Controls.Add(this.scoreLabel);
            this.Controls.Add(this.hitpointsLabel);
            this.Controls.Add(this.hitpointsBar);
            this.Controls.Add(this.ammoLabel);
            this.Controls.Add(this.keysLabel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.Manual;
            this.Name = "SideForm";
            this.Text = "Haunted House";
            this.ResumeLayout(false);
        }
        private Label scoreLabel;
        private Label hitpointsLabel;
        private ProgressBar hitpointsBar;
        private Label ammoLabel;
        private Label keysLabel;
    }
}
