/*
 * Builds the start window: a logo, a second picture, a label showing the build, and a panel
 * holding the main menu control together with the language control the menu exposes. The
 * constructor also creates one FinishForm up front and links it back to this form.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using HauntedHouse.Resources;
using System.ComponentModel;


namespace HauntedHouse.display
{
    internal class MainForm : Form
    {
        private readonly FinishForm finishForm;
        public FinishForm FinishForm { get { return finishForm; } }
        public MainForm()
        {
            InitializeComponent();
            MainMenuControl mainMenu = new MainMenuControl();
            mainMenu.MainMenu = this;
            // The language control is taken from the menu rather than created here, so the panel
            // holds the same instance the menu refers to.
            LanguageControl languageControl = mainMenu.LanguageControl;
            this.buttonPanel.Controls.Add(mainMenu);
            this.buttonPanel.Controls.Add(languageControl);
            mainMenu.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
            languageControl.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
            // Appends Program.Build to the label's designer text, separated by a space.
            this.buildLabel.Text = this.buildLabel.Text + " " + Program.Build;
            this.finishForm = new FinishForm();
            this.finishForm.MainForm = this;
            CenterToScreen();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
			this.buttonPanel = new Panel();
			this.elverelBox = new PictureBox();
			this.logoBox = new PictureBox();
			this.buildLabel = new Label();
			((ISupportInitialize)(this.elverelBox)).BeginInit();
			((ISupportInitialize)(this.logoBox)).BeginInit();
			this.SuspendLayout();

			resources.ApplyResources(this.buttonPanel, "buttonPanel");
			this.buttonPanel.BackColor = Color.Transparent;
			this.buttonPanel.Name = "buttonPanel";

			resources.ApplyResources(this.elverelBox, "elverelBox");
			this.elverelBox.BackColor = Color.Transparent;
			this.elverelBox.Image = HauntedHouse.Properties.Resources.elverel_scaled;
			this.elverelBox.Name = "elverelBox";
			this.elverelBox.TabStop = false;

			resources.ApplyResources(this.logoBox, "logoBox");
			this.logoBox.BackColor = Color.Transparent;
			this.logoBox.Image = HauntedHouse.Properties.Resources.haunted_house_1;
			this.logoBox.Name = "logoBox";
			this.logoBox.TabStop = false;

			resources.ApplyResources(this.buildLabel, "buildLabel");
			this.buildLabel.BackColor = Color.Transparent;
			this.buildLabel.ForeColor = Color.White;
			this.buildLabel.Name = "buildLabel";
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.buildLabel);
			this.Controls.Add(this.buttonPanel);
			this.Controls.Add(this.elverelBox);
			this.Controls.Add(this.logoBox);
			this.Name = "MainForm";
			((ISupportInitialize)(this.elverelBox)).EndInit();
			((ISupportInitialize)(this.logoBox)).EndInit();
			this.ResumeLayout(false);
		}
        private IContainer components;
        private PictureBox logoBox;
        private PictureBox elverelBox;
        private Panel buttonPanel;
        private Label buildLabel;
    }
}
