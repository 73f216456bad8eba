namespace HauntedHouse.display {
    partial class EnemyListForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.enemyListBox = new System.Windows.Forms.ListBox();
            this.pointsLabel = new System.Windows.Forms.Label();
            this.attackPowerLabel = new System.Windows.Forms.Label();
            this.hitpointsLabel = new System.Windows.Forms.Label();
            this.nameLabel = new System.Windows.Forms.Label();
            this.spriteLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.enemyListBox);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pointsLabel);
            this.splitContainer1.Panel2.Controls.Add(this.attackPowerLabel);
            this.splitContainer1.Panel2.Controls.Add(this.hitpointsLabel);
            this.splitContainer1.Panel2.Controls.Add(this.nameLabel);
            this.splitContainer1.Panel2.Controls.Add(this.spriteLabel);
            this.splitContainer1.Size = new System.Drawing.Size(395, 337);
            this.splitContainer1.SplitterDistance = 131;
            this.splitContainer1.TabIndex = 0;
            // 
            // enemyListBox
            // 
            this.enemyListBox.FormattingEnabled = true;
            this.enemyListBox.Location = new System.Drawing.Point(8, 12);
            this.enemyListBox.Name = "enemyListBox";
            this.enemyListBox.Size = new System.Drawing.Size(120, 316);
            this.enemyListBox.TabIndex = 0;
            this.enemyListBox.SelectedIndexChanged += new System.EventHandler(this.enemyListBox_SelectedIndexChanged);
            // 
            // pointsLabel
            // 
            this.pointsLabel.Font = new System.Drawing.Font("Segoe Script", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pointsLabel.Location = new System.Drawing.Point(15, 157);
            this.pointsLabel.Name = "pointsLabel";
            this.pointsLabel.Size = new System.Drawing.Size(231, 23);
            this.pointsLabel.TabIndex = 4;
            this.pointsLabel.Text = "Points";
            this.pointsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // attackPowerLabel
            // 
            this.attackPowerLabel.Font = new System.Drawing.Font("Segoe Script", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.attackPowerLabel.Location = new System.Drawing.Point(17, 124);
            this.attackPowerLabel.Name = "attackPowerLabel";
            this.attackPowerLabel.Size = new System.Drawing.Size(231, 23);
            this.attackPowerLabel.TabIndex = 3;
            this.attackPowerLabel.Text = "Attack Power";
            this.attackPowerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // hitpointsLabel
            // 
            this.hitpointsLabel.Font = new System.Drawing.Font("Segoe Script", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hitpointsLabel.Location = new System.Drawing.Point(7, 87);
            this.hitpointsLabel.Name = "hitpointsLabel";
            this.hitpointsLabel.Size = new System.Drawing.Size(236, 23);
            this.hitpointsLabel.TabIndex = 2;
            this.hitpointsLabel.Text = "Hitpoints";
            this.hitpointsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nameLabel
            // 
            this.nameLabel.Font = new System.Drawing.Font("Segoe Script", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nameLabel.Location = new System.Drawing.Point(7, 12);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(241, 23);
            this.nameLabel.TabIndex = 1;
            this.nameLabel.Text = "Name";
            this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // spriteLabel
            // 
            this.spriteLabel.Font = new System.Drawing.Font("Courier New", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spriteLabel.Location = new System.Drawing.Point(12, 48);
            this.spriteLabel.Name = "spriteLabel";
            this.spriteLabel.Size = new System.Drawing.Size(236, 23);
            this.spriteLabel.TabIndex = 0;
            this.spriteLabel.Text = "Sprite";
            this.spriteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // EnemyListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(395, 337);
            this.Controls.Add(this.splitContainer1);
            this.Name = "EnemyListForm";
            this.Text = "Enemy List";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EnemyListForm_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListBox enemyListBox;
        private System.Windows.Forms.Label spriteLabel;
        private System.Windows.Forms.Label attackPowerLabel;
        private System.Windows.Forms.Label hitpointsLabel;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Label pointsLabel;
    }
}
