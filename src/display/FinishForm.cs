/*
 * Shows the end-of-game screen with the result and final score, then returns to the main form
 * after a countdown or when the user clicks Main Menu or closes the window. The timer runs from
 * construction, but ticks do nothing until display starts the countdown.
 */
using HauntedHouse.Resources;
using System;
using System.Windows.Forms;

namespace HauntedHouse.display {
     partial class FinishForm : Form {
        public const int COUNTDOWN_START = 61;

        public MainForm MainForm { get; set; }

        /// <summary>
        /// -1 means no countdown is running; finish puts it back so the ever-running timer stops
        /// changing the label and bar.
        /// </summary>
        private int secondsRemaining = -1;

        public FinishForm() {
            InitializeComponent();
            CenterToScreen();
            countdownTimer.Start();
        }

        public void display(GameInstance instance, int result) {
            secondsRemaining = COUNTDOWN_START;
            // Ticks once right away so the screen opens at 60 with the bar at 1 percent: (61 - 60)
            // / 61 * 100 = 1.6, cut to 1.
            countdownTimer_Tick(null, null);
            if (result == GameInstance.RESULT_WIN) {
                resultLabel.Text = Strings.YouWin;
            } else if (result == GameInstance.RESULT_LOSE) {
                resultLabel.Text = Strings.GameOver;
            }
            scoreLabel.Text = Strings.FinalScore + ": " + instance.Player.Score;
            Visible = true;
        }

        private void finish() {
            secondsRemaining = -1;
            Visible = false;
            if (MainForm != null) {
                MainForm.Visible = true;
            }
        }

        private void countdownTimer_Tick(object sender, EventArgs e) {
            if (secondsRemaining == -1) {
                return;
            }
            secondsRemaining--;
            countdownLabel.Text = "Continuing in " + secondsRemaining + "...";
            countdownBar.Value = (int)((double)(COUNTDOWN_START - secondsRemaining) / COUNTDOWN_START * 100);
            if (secondsRemaining <= 0) {
                finish();
            }
        }

        private void mainMenuButton_Click(object sender, EventArgs e) {
            finish();
        }

        private void FinishForm_FormClosing(object sender, FormClosingEventArgs e) {
            finish();
            // Cancelling keeps the form alive so display can show it again; the form is only
            // hidden.
            e.Cancel = true;
        }
    }
}
