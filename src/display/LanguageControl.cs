/*
 * Lets the player pick a UI language from a drop-down and return to the main menu. Choosing an
 * entry sets both the current thread's UI culture and the default UI culture. It then walks the
 * control trees of the main menu and of this control, giving each control the resource text stored
 * under its name for the new culture. MainMenuControl must be set before a choice has any effect,
 * because ChangeLanguage does nothing while it is null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace HauntedHouse.display
{
    internal class LanguageControl : UserControl
    {
        public LanguageControl()
        {
            InitializeComponent();

            // Selecting index 0 can raise SelectedIndexChanged, but MainMenuControl is still null
            // inside the constructor, so ChangeLanguage skips the change.
            languageBox.SelectedIndex = 0;
        }
        private void exitButton_Click(object sender, EventArgs e)
        {
            // Swaps this control out and shows the main menu in its place.
            Visible = false;
            MainMenuControl.Visible = true;
        }
        private void languageBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes 0 to 3 map to the en, es, fr and de culture codes. Any other index leaves
            // the culture unchanged.
            switch (languageBox.SelectedIndex)
            {
                case 0:
                    ChangeLanguage("en");
                    break;
                case 1:
                    ChangeLanguage("es");
                    break;
                case 2:
                    ChangeLanguage("fr");
                    break;
                case 3:
                    ChangeLanguage("de");
                    break;
            }
        }
        private void ChangeLanguage(string lang)
        {
            if(MainMenuControl != null)
            {
                CultureInfo culture = CultureInfo.GetCultureInfo(lang);
                Thread.CurrentThread.CurrentUICulture = culture;
                // The game runs on a thread of its own, which starts with this culture.
                CultureInfo.DefaultThreadCurrentUICulture = culture;
                applyTexts(MainMenuControl, new ComponentResourceManager(typeof(MainMenuControl)));
                applyTexts(this, new ComponentResourceManager(typeof(LanguageControl)));
            }
        }
        /// <summary>
        /// Gives each control under parent its text in the current UI language.
        /// </summary>
        private static void applyTexts(Control parent, ComponentResourceManager resources)
        {
            foreach (Control control in parent.Controls)
            {
                // Keys follow the pattern Name.Text, and a control with no such entry keeps its
                // current text.
                string text = resources.GetString(control.Name + ".Text");
                if (text != null)
                {
                    control.Text = text;
                }
                // Recursion reaches nested controls, such as the button and combo box inside the
                // panel.
                applyTexts(control, resources);
            }
        }
        public MainMenuControl MainMenuControl { get; set; }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LanguageControl));
            this.languagePanel = new Panel();
            this.exitButton = new Button();
            this.languageBox = new ComboBox();
            this.languagePanel.SuspendLayout();
            this.SuspendLayout();

            this.languagePanel.Controls.Add(this.exitButton);
            this.languagePanel.Controls.Add(this.languageBox);
            resources.ApplyResources(this.languagePanel, "languagePanel");
            this.languagePanel.Name = "languagePanel";

            resources.ApplyResources(this.exitButton, "exitButton");
            this.exitButton.Name = "exitButton";
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new EventHandler(this.exitButton_Click);

            this.languageBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.languageBox.FormattingEnabled = true;
            this.languageBox.Items.AddRange(new object[] {
            resources.GetString("languageBox.Items"),
            resources.GetString("languageBox.Items1"),
            resources.GetString("languageBox.Items2"),
            resources.GetString("languageBox.Items3")});
            resources.ApplyResources(this.languageBox, "languageBox");
            this.languageBox.Name = "languageBox";
            this.languageBox.SelectedIndexChanged += new EventHandler(this.languageBox_SelectedIndexChanged);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.languagePanel);
            this.Name = "LanguageControl";
            this.languagePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        private IContainer components;
        private Panel languagePanel;
        private Button exitButton;
        private ComboBox languageBox;
    }
}
