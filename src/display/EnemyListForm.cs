using HauntedHouse.config;
using HauntedHouse.Resources;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace HauntedHouse.display {
    /// <summary>
    /// The pop-up form used to show a list of available
    /// enemies from the configuration file.
    /// </summary>
    partial class EnemyListForm : Form {

        /// <summary>
        /// Default constructor.
        /// </summary>
        public EnemyListForm() {

            //required for windows form designer support
            InitializeComponent();

            //center the enemy list form to the screen
            this.CenterToScreen();
        }

        /// <summary>
        /// Loads the available and detected NPCs into the list box.
        /// Selects the default first item so that something
        /// is displayed.
        /// </summary>
        /// <param name="configLoader">The configuration file loader that provides the data.</param>
        public void load(ConfigurationLoader configLoader) {

            // Cleared first so calling load again does not duplicate entries.
            this.enemyListBox.Items.Clear();
            foreach (model.npcs.NpcDefinition npcDef in getListedEnemies(configLoader)) {
                this.enemyListBox.Items.Add(new NpcDefinitionWrapper(npcDef));
            }

            //initial selection - display first item
            if (this.enemyListBox.Items.Count > 0) {
                // Setting SelectedIndex raises SelectedIndexChanged, which fills the labels. With
                // an empty list they keep their designer text.
                this.enemyListBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The enemies to list, which the text mode's enemy list shows too.
        /// </summary>
        public static List<model.npcs.NpcDefinition> getListedEnemies(ConfigurationLoader configLoader) {
            List<model.npcs.NpcDefinition> enemies = new List<model.npcs.NpcDefinition>();
            // NPC ids are treated as 0 to count-1. An NPC whose id is count or higher is never
            // listed, and a gap returns the default definition for that id.
            for (int i = 0; i < configLoader.getNpcDefinitionCount(); i ++) {
                model.npcs.NpcDefinition npcDef = configLoader.getNpcDefinition(i);
                if (npcDef.Hitpoints != 0 && npcDef.ShootingRange <= 30) {
                    enemies.Add(npcDef);
                }
            }
            return enemies;
        }

        /// <summary>
        /// gets called whenever any item in the list box
        /// is selected (including the initially selected
        /// item).  This will display the information for
        /// the NPC that is selected.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void enemyListBox_SelectedIndexChanged(object sender, System.EventArgs e) {
            //get selected item text from listBox
            NpcDefinitionWrapper selectedEnemy = (NpcDefinitionWrapper)this.enemyListBox.Items[this.enemyListBox.SelectedIndex];
            model.npcs.NpcDefinition selectedObj = selectedEnemy.NpcDefinition;

            this.nameLabel.Text = selectedObj.Name.ToString();
            // Only the first sprite frame is shown; a definition whose sprite has no frames would
            // throw here.
            this.spriteLabel.Text = TextDisplay.gridToString(selectedObj.Sprite.TextSprites[0], false);
            hitpointsLabel.Text = Strings.Hitpoints + ": " + selectedObj.Hitpoints;
            attackPowerLabel.Text = Strings.AttackPower + ": " + selectedObj.Power;
            pointsLabel.Text = Strings.Points + ": " + selectedObj.Points;
        }

        /// <summary>
        /// Close this form if the X button is clicked.
        /// This will just hide it so that the same form can be re-opened
        /// whenever this is needed.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void EnemyListForm_FormClosing(object sender, FormClosingEventArgs e) {
            // Cancelling the close keeps the form alive so it can be shown again. Dispose does not
            // go through this handler.
            this.Visible = false;
            e.Cancel = true;
        }
    }
    
    /// <summary>
    /// This class simply provides a wrapper around an NPC definition
    /// so that we can know what is being displayed in the list box.
    /// If left unwrapped the display would show the NpcDefinition type name
    /// instead of the enemy's name.
    /// </summary>
    class NpcDefinitionWrapper {
        private model.npcs.NpcDefinition npcDefinition;
        public model.npcs.NpcDefinition NpcDefinition {
            get { return this.npcDefinition; }
        }

        public NpcDefinitionWrapper(model.npcs.NpcDefinition npcDefinition) {
            this.npcDefinition = npcDefinition;
        }

        /// <summary>
        /// The ListBox shows each item's ToString, so this gives the enemy's name rather than the
        /// type name.
        /// </summary>
        public override string ToString() {
            return this.npcDefinition.Name.ToString();
        }
    }
}
