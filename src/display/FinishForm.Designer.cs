namespace HauntedHouse.display {
    partial class FinishForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.mainMenuButton = new System.Windows.Forms.Button();
            this.resultLabel = new System.Windows.Forms.Label();
            this.scoreLabel = new System.Windows.Forms.Label();
            this.countdownTimer = new System.Windows.Forms.Timer(this.components);
            this.countdownBar = new System.Windows.Forms.ProgressBar();
            this.countdownLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenuButton
            // 
            this.mainMenuButton.Location = new System.Drawing.Point(213, 277);
            this.mainMenuButton.Name = "mainMenuButton";
            this.mainMenuButton.Size = new System.Drawing.Size(75, 23);
            this.mainMenuButton.TabIndex = 0;
            this.mainMenuButton.Text = "Main Menu";
            this.mainMenuButton.UseVisualStyleBackColor = true;
            this.mainMenuButton.Click += new System.EventHandler(this.mainMenuButton_Click);
            // 
            // resultLabel
            // 
            this.resultLabel.Font = new System.Drawing.Font("Segoe Print", 48F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            this.resultLabel.Location = new System.Drawing.Point(12, 9);
            this.resultLabel.Name = "resultLabel";
            this.resultLabel.Size = new System.Drawing.Size(473, 98);
            this.resultLabel.TabIndex = 1;
            this.resultLabel.Text = "Result";
            this.resultLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // scoreLabel
            // 
            this.scoreLabel.Font = new System.Drawing.Font("Impact", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.scoreLabel.Location = new System.Drawing.Point(12, 141);
            this.scoreLabel.Name = "scoreLabel";
            this.scoreLabel.Size = new System.Drawing.Size(473, 47);
            this.scoreLabel.TabIndex = 2;
            this.scoreLabel.Text = "Score";
            this.scoreLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // countdownTimer
            // 
            this.countdownTimer.Interval = 1000;
            this.countdownTimer.Tick += new System.EventHandler(this.countdownTimer_Tick);
            // 
            // countdownBar
            // 
            this.countdownBar.Location = new System.Drawing.Point(12, 248);
            this.countdownBar.Name = "countdownBar";
            this.countdownBar.Size = new System.Drawing.Size(473, 23);
            this.countdownBar.TabIndex = 3;
            // 
            // countdownLabel
            // 
            this.countdownLabel.Location = new System.Drawing.Point(13, 222);
            this.countdownLabel.Name = "countdownLabel";
            this.countdownLabel.Size = new System.Drawing.Size(472, 23);
            this.countdownLabel.TabIndex = 4;
            this.countdownLabel.Text = "Continuing in 0...";
            this.countdownLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FinishForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 312);
            this.Controls.Add(this.countdownLabel);
            this.Controls.Add(this.countdownBar);
            this.Controls.Add(this.scoreLabel);
            this.Controls.Add(this.resultLabel);
            this.Controls.Add(this.mainMenuButton);
            this.Name = "FinishForm";
            this.Text = "FinishForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FinishForm_FormClosing);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button mainMenuButton;
        private System.Windows.Forms.Label resultLabel;
        private System.Windows.Forms.Label scoreLabel;
        private System.Windows.Forms.Timer countdownTimer;
        private System.Windows.Forms.ProgressBar countdownBar;
        private System.Windows.Forms.Label countdownLabel;
    }
}
