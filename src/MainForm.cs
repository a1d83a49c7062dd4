/*
 * Runs the main window around the board control. The constructor hooks the control's callbacks, so
 * that a move refreshes the stone counts and swaps which colour's clock runs, and the end of a
 * game brings back the setup controls and the history buttons. A 100 ms timer copies both
 * stopwatches into the time labels. The button handlers start or end a game, take back a move,
 * step through the history and request grading, and each one updates the counts and the window
 * title afterwards.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

namespace Valsanex.Reversi
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Indexed directly by stone code, so slot 0 holds null and only the black and white slots
        /// have clocks; the same two instances are reset and reused for every game.
        /// </summary>
        private Stopwatch[] mStopwatchArr = new Stopwatch[] { null, new Stopwatch(), new Stopwatch() };
        /// <summary>
        /// Holds the title as set by the designer; UpdateTitle appends status text to it, so it
        /// must be captured before any status is shown.
        /// </summary>
        private string mFormTitleBase;

        public MainForm()
        {
            InitializeComponent();

            // Stops the clock of CurrentStoneCd and starts the clock of the opposite colour, then
            // titles the window with that opposite colour.
            reversiControl.AfterPutStone = () =>
                {
                    labelBlackCount.Text = reversiControl.BlackCount.ToString("D2");
                    labelWhiteCount.Text = reversiControl.WhiteCount.ToString("D2");

                    //バックグラウンド用
                    int backgroundStoneCd = Board.ReverseStoneCd(reversiControl.CurrentStoneCd);
                    mStopwatchArr[reversiControl.CurrentStoneCd].Stop();
                    mStopwatchArr[backgroundStoneCd].Start();
                    UpdateTitle(backgroundStoneCd);
                };

            // Restores the setup state: history and grading buttons appear, level and colour
            // become editable again, and the start button gets back the caption saved in its Tag.
            reversiControl.AfterEnd = () =>
                {
                    buttonPrev.Visible = true;
                    buttonNext.Visible = true;
                    buttonGrade.Visible = true;

                    buttonUndo.Visible = false;
                    comboBoxLevel.Enabled = true;
                    radioButtonBlack.Enabled = true;
                    radioButtonWhite.Enabled = true;
                    buttonStart.Text = (string)buttonStart.Tag;

                    mStopwatchArr[Board.BlackStoneCd].Stop();
                    mStopwatchArr[Board.WhiteStoneCd].Stop();

                    UpdateTitle(0);
                };

            // The opposite colour's clock is paused while real-time grading runs and resumed
            // afterwards, so grading time is not added to that side's time.
            reversiControl.BeforeRealtimeGrading = () =>
                {
                    int backgroundStoneCd = Board.ReverseStoneCd(reversiControl.CurrentStoneCd);
                    mStopwatchArr[backgroundStoneCd].Stop();
                };

            reversiControl.AfterRealtimeGrading = () =>
                {
                    int backgroundStoneCd = Board.ReverseStoneCd(reversiControl.CurrentStoneCd);
                    mStopwatchArr[backgroundStoneCd].Start();
                };

            // Index 1 selects level "2".
            comboBoxLevel.SelectedIndex = 1;

            Timer stopwatchTimer = new Timer() { Interval = 100 };
            stopwatchTimer.Tick += (sender, e) =>
            {
                // Whole seconds are split into minutes and seconds. For example, 125300 ms gives
                // 125 s, shown as "02:05". D2 only sets a minimum width, so 100 minutes or more
                // shows three digits.
                long blackElapsedSec = mStopwatchArr[Board.BlackStoneCd].ElapsedMilliseconds / 1000;
                long whiteElapsedSec = mStopwatchArr[Board.WhiteStoneCd].ElapsedMilliseconds / 1000;
                labelBlackTime.Text = (blackElapsedSec / 60).ToString("D2") + ":" + (blackElapsedSec % 60).ToString("D2");
                labelWhiteTime.Text = (whiteElapsedSec / 60).ToString("D2") + ":" + (whiteElapsedSec % 60).ToString("D2");
            };
            stopwatchTimer.Start();

            // Arguments are compared in upper case, so "/debug" also matches.
            if (Environment.GetCommandLineArgs().Any(arg => (arg.ToUpper()) == "/DEBUG"))
            {
                linkLabelDebugMode.Visible = true;
            }
            // Adds a fourth level that buttonStart_Click reads back from the selected item's text.
            if (Environment.GetCommandLineArgs().Any(arg => (arg.ToUpper()) == "/LEVEL4"))
            {
                comboBoxLevel.Items.Add("4");
            }

            // Taken last, after InitializeComponent has set the designer title.
            mFormTitleBase = Text;
        }

        private void UpdateTitle(int currentStoneCd)
        {
            if (reversiControl.IsOnGame)
            {
                if (reversiControl.CannotPut())
                {
                    // Each move adds exactly one stone to the four starting stones, so the total
                    // minus 4 is the number of moves played. A full 64-stone board gives 60.
                    int cnt = reversiControl.BlackCount + reversiControl.WhiteCount;
                    Text = mFormTitleBase + "  対局終了 " + (cnt - 4) + "手";
                }
                else
                {
                    // The total minus 3 is the number of the move now due. The opening 4 stones
                    // give move 1.
                    int cnt = reversiControl.BlackCount + reversiControl.WhiteCount;
                    Text = mFormTitleBase + "  対局中… " + ReversiControl.ToStoneName(currentStoneCd) + "番 "
                        + (cnt - 3) + "手目";
                }
            }
            else
            {
                // The total shown is HistoryCount - 1, so a history of one entry or fewer shows
                // only the bare title.
                if (reversiControl.HistoryCount > 1)
                {
                    Text = mFormTitleBase + "  対局結果 " + reversiControl.HistoryCurrentIndex + "手目/全" + (reversiControl.HistoryCount - 1) + "手";
                }
                else
                {
                    Text = mFormTitleBase;
                }
            }
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            // While a game runs, the same button ends it after a Yes/No confirmation.
            if (reversiControl.IsOnGame)
            {
                if (MsgBoxForm.Show(
                    this,
                    "この対局を終了してもよろしいですか？",
                    Text,
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    reversiControl.End();
                }
            }
            else
            {
                // Both clocks are reset, and only black's clock is started before the game begins.
                mStopwatchArr[Board.BlackStoneCd].Reset();
                mStopwatchArr[Board.BlackStoneCd].Start();
                mStopwatchArr[Board.WhiteStoneCd].Reset();

                // Parses the selected item's text, so every level entry must be an integer string.
                reversiControl.Level = Convert.ToInt32(comboBoxLevel.SelectedItem.ToString());
                reversiControl.PlayerStoneCd = radioButtonBlack.Checked ? Board.BlackStoneCd : Board.WhiteStoneCd;
                reversiControl.Start();

                labelBlackCount.Text = reversiControl.BlackCount.ToString("D2");
                labelWhiteCount.Text = reversiControl.WhiteCount.ToString("D2");

                buttonPrev.Visible = false;
                buttonNext.Visible = false;
                buttonGrade.Visible = false;

                buttonUndo.Visible = true;
                comboBoxLevel.Enabled = false;
                radioButtonBlack.Enabled = false;
                radioButtonWhite.Enabled = false;
                // The original caption is saved only the first time, so the in-game caption never
                // replaces it in the Tag.
                if (buttonStart.Tag == null)
                {
                    buttonStart.Tag = buttonStart.Text;
                }
                buttonStart.Text = "対局終了";

                UpdateTitle(reversiControl.CurrentStoneCd);
            }
        }

        private void buttonUndo_Click(object sender, EventArgs e)
        {
            reversiControl.Undo();

            labelBlackCount.Text = reversiControl.BlackCount.ToString("D2");
            labelWhiteCount.Text = reversiControl.WhiteCount.ToString("D2");

            UpdateTitle(reversiControl.CurrentStoneCd);
        }

        private void buttonPrev_Click(object sender, EventArgs e)
        {
            reversiControl.HistoryPrev();

            labelBlackCount.Text = reversiControl.BlackCount.ToString("D2");
            labelWhiteCount.Text = reversiControl.WhiteCount.ToString("D2");

            UpdateTitle(0);
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            reversiControl.HistoryNext();

            labelBlackCount.Text = reversiControl.BlackCount.ToString("D2");
            labelWhiteCount.Text = reversiControl.WhiteCount.ToString("D2");

            UpdateTitle(0);
        }

        private void buttonGrade_Click(object sender, EventArgs e)
        {
            try
            {
                // The button stays disabled while grading runs, and the finally block re-enables
                // it even if grading throws.
                buttonGrade.Enabled = false;
                reversiControl.GradeCurrentHistory();
            }
            finally
            {
                buttonGrade.Enabled = true;
            }
        }

        private void linkLabelShowPuttablePlace_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each toggle flips the control's flag, redraws the board so that the change shows at
            // once, and mirrors the new state in the link text.
            if (reversiControl.ShowPuttablePlace)
            {
                reversiControl.ShowPuttablePlace = false;
                reversiControl.Redraw();
                linkLabelShowPuttablePlace.Text = "OFF";
            }
            else
            {
                reversiControl.ShowPuttablePlace = true;
                reversiControl.Redraw();
                linkLabelShowPuttablePlace.Text = "ON";
            }
        }

        private void linkLabelRealtimeGrading_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (reversiControl.RealtimeGrading)
            {
                reversiControl.RealtimeGrading = false;
                linkLabelRealtimeGrading.Text = "OFF";
            }
            else
            {
                reversiControl.RealtimeGrading = true;
                linkLabelRealtimeGrading.Text = "ON";
            }
        }

        private void linkLabelDebugMode_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (reversiControl.IsDebugMode)
            {
                linkLabelDebugMode.Text = "Debug mode : OFF";
                reversiControl.IsDebugMode = false;
            }
            else
            {
                linkLabelDebugMode.Text = "Debug mode : ON";
                reversiControl.IsDebugMode = true;
            }
        }
    }
}
