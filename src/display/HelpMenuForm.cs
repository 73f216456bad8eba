using System.Drawing;
using System.Windows.Forms;
using HauntedHouse.Resources;

namespace HauntedHouse.display
{
    /// <summary>
    /// The pop-up form that shows the help page. Like EnemyListForm, closing it only hides it.
    /// </summary>
    internal class HelpMenuForm : Form
    {
        public HelpMenuForm()
        {
            InitializeComponent();
            this.helpLabel.Text = Strings.HelpMenu;
            // The handle is made now, on the UI thread, so the game's thread can invoke on it.
            CreateHandle();
            CenterToScreen();
        }

        private void HelpMenuForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Visible = false;
            e.Cancel = true;
        }

        private void InitializeComponent()
        {
            this.helpLabel = new Label();
            this.SuspendLayout();

            this.helpLabel.AutoSize = true;
            this.helpLabel.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.helpLabel.Location = new Point(12, 12);
            this.helpLabel.Name = "helpLabel";

            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Padding = new Padding(12);
            this.Controls.Add(this.helpLabel);
            this.Name = "HelpMenuForm";
            this.Text = "Haunted House";
            this.FormClosing += new FormClosingEventHandler(this.HelpMenuForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private Label helpLabel;
    }
}
