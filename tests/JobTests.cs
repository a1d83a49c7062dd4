/*
 * One test for each job that the program offers, through MainForm and the board control that it
 * places, the way a user reaches it.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Valsanex.Reversi.Tests
{
    /// <summary>
    /// Each test opens a fresh GameWindow, presses buttons and clicks squares, and checks the
    /// window title, labels, buttons, clocks, dialogs and painted pixels that follow. The
    /// computer's moves are never asserted by square, only by legality, count or colour, except
    /// that the player's opening f4, square (5, 3), is used throughout as a known legal first move
    /// for black. Dialogs are answered by GameWindow's timer, so each test reads the messages
    /// afterwards from Dialogs.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void OpeningShowsStartingBoardAndSetup()
        {
            using (GameWindow w = new GameWindow())
            {
                Assert.Equal("VALSANEX Reversi", w.Form.Text);
                Bitmap board = w.Snapshot();
                Assert.Equal(Color.Black.ToArgb(), w.ColorAt(board, 3, 3).ToArgb());
                Assert.Equal(Color.White.ToArgb(), w.ColorAt(board, 4, 3).ToArgb());
                Assert.Equal(Color.Green.ToArgb(), w.ColorAt(board, 0, 0).ToArgb());
                // The count labels read "00" until a game starts, although the board already shows
                // the four starting stones.
                Assert.Equal("00", w.Get<Label>("labelBlackCount").Text);
                Assert.Equal(new object[] { "1", "2", "3" }, w.Get<ComboBox>("comboBoxLevel").Items.Cast<object>());
                Assert.Equal("2", w.Get<ComboBox>("comboBoxLevel").SelectedItem);
                Assert.False(w.Control.IsOnGame);
            }
        }

        [Fact]
        public void StartResetsBoardAndComputerOpensForWhitePlayer()
        {
            using (GameWindow w = new GameWindow())
            {
                w.Press("buttonStart");
                Assert.True(w.Control.IsOnGame);
                Assert.EndsWith("対局中… 黒番 1手目", w.Form.Text);
                Assert.Equal("02", w.Get<Label>("labelWhiteCount").Text);
                Assert.True(w.Get<Button>("buttonUndo").Visible);
                Assert.False(w.Get<Button>("buttonGrade").Visible);
                Assert.False(w.Get<ComboBox>("comboBoxLevel").Enabled);
                // The clocks are indexed by stone code, and black's runs first because black
                // always opens.
                Assert.True(w.Get<Stopwatch[]>("mStopwatchArr")[Board.BlackStoneCd].IsRunning);
            }
            using (GameWindow w = new GameWindow())
            {
                // Index 0 is level 1 and white makes the computer black, so Start plays its first
                // move before returning.
                w.Get<ComboBox>("comboBoxLevel").SelectedIndex = 0;
                w.Get<RadioButton>("radioButtonWhite").Checked = true;
                w.Press("buttonStart");
                Assert.Equal(1, w.Control.Level);
                Assert.Equal(Board.BlackStoneCd, w.Board.GetLastStone());
                Assert.Equal(Board.WhiteStoneCd, w.Control.CurrentStoneCd);
                Assert.EndsWith("白番 2手目", w.Form.Text);
            }
        }

        [Fact]
        public void ClickPutsOnlyOnLegalSquareInGame()
        {
            using (GameWindow w = new GameWindow())
            {
                // Before Start the click is ignored and the history stays empty.
                w.ClickSquare(5, 3);
                Assert.Equal(0, w.Control.HistoryCount);

                w.Press("buttonStart");
                List<int[]> counts = new List<int[]>();
                System.Action afterPutStone = w.Control.AfterPutStone;
                // The hook is wrapped so the state seen inside AfterPutStone is recorded, while
                // the form's own handler still runs.
                w.Control.AfterPutStone = () =>
                {
                    counts.Add(new[] { w.Control.CurrentStoneCd, w.Control.BlackCount, w.Control.WhiteCount });
                    afterPutStone();
                };
                // (0, 0) brackets nothing and (3, 3) is occupied, so neither adds a history entry.
                w.ClickSquare(0, 0);
                w.ClickSquare(3, 3);
                Assert.Equal(1, w.Control.HistoryCount);

                w.ClickSquare(5, 3);
                // Inside the hook the turn is still black and the counts already include the flip:
                // 2 + 1 + 1 = 4 black and 2 - 1 = 1 white.
                Assert.Equal(new[] { Board.BlackStoneCd, 4, 1 }, counts[0]);
                Assert.Equal(w.Control.BlackCount.ToString("D2"), w.Get<Label>("labelBlackCount").Text);
                // After the computer's reply it is black's turn again, on move 3.
                Assert.EndsWith("黒番 3手目", w.Form.Text);
            }
        }

        [Fact]
        public void ComputerAnswersWithLegalMoveAfterPlayersStoneIsPainted()
        {
            using (GameWindow w = new GameWindow())
            {
                w.Press("buttonStart");
                List<int> paintedHistory = new List<int>();
                w.Control.Paint += (sender, e) => paintedHistory.Add(w.Control.HistoryCount);
                w.ClickSquare(5, 3);

                // A paint with two entries proves the player's stone was drawn before the computer
                // added the third.
                Assert.Contains(2, paintedHistory);
                Assert.Equal(3, w.Control.HistoryCount);
                Assert.Equal(Board.BlackStoneCd, w.Control.CurrentStoneCd);
                Board before = new Board();
                before.Init();
                before.PutStone(5, 3, Board.BlackStoneCd);
                Point answer = w.Board.GetLastPos();
                Assert.Equal(Board.WhiteStoneCd, w.Board.GetLastStone());
                // The reply must be legal in the position right after the player's put.
                Assert.True(before.CheckPut(answer.X, answer.Y, Board.WhiteStoneCd));
            }
        }

        [Fact]
        public void SideWithoutMovePassesAndGameEndsWhenNeitherCanPut()
        {
            using (GameWindow w = new GameWindow())
            {
                w.Press("buttonStart");
                // The control's own Board is replaced, so the game goes on from this position.
                w.Board.Data = GameWindow.Position(
                    "BW......", "........", "BW......", "........",
                    "........", "........", "........", "........");

                // Black at (2, 0) flips (1, 0), giving the pass position of the Board tests: white
                // has no move, so exactly one pass dialog appears and black keeps the turn.
                w.ClickSquare(2, 0);
                Assert.Single(w.Dialogs);
                Assert.Contains("白", w.Dialogs[0].Message);
                Assert.Contains("パス", w.Dialogs[0].Message);
                Assert.Equal(Board.BlackStoneCd, w.Control.CurrentStoneCd);

                // Black at (2, 2) flips (1, 2), leaving six black stones and no white one, so
                // neither side can move and the result dialog appears.
                w.ClickSquare(2, 2);
                Assert.Equal(2, w.Dialogs.Count);
                Assert.Contains("対局終了", w.Dialogs[1].FormTitle);
                Assert.Equal("黒: 6  白: 0\n黒の勝ちです", w.Dialogs[1].Message);
                Assert.False(w.Control.IsOnGame);
                Assert.True(w.Get<Button>("buttonPrev").Visible);
            }
        }

        [Fact]
        public void EndButtonAsksAndEndsOnlyOnYes()
        {
            using (GameWindow w = new GameWindow())
            {
                w.Press("buttonStart");
                w.Answer = DialogResult.No;
                // A second press of the start button during a game asks before ending; answering
                // No keeps the game going.
                w.Press("buttonStart");
                Assert.Equal("この対局を終了してもよろしいですか？", w.Dialogs[0].Message);
                Assert.True(w.Control.IsOnGame);

                w.Answer = DialogResult.Yes;
                w.Press("buttonStart");
                Assert.False(w.Control.IsOnGame);
                Assert.True(w.Get<Button>("buttonNext").Visible);
                Assert.Equal("開始", w.Get<Button>("buttonStart").Text);
            }
        }

        [Fact]
        public void UndoTakesBackPlayersMoveAndRepliesOnly()
        {
            using (GameWindow w = new GameWindow())
            {
                w.Press("buttonStart");
                w.ClickSquare(5, 3);
                w.Press("buttonUndo");
                // Undo removes both black's f4 and white's reply, back to the start.
                Assert.Equal(1, w.Control.HistoryCount);
                Assert.Equal("02", w.Get<Label>("labelBlackCount").Text);
                Assert.EndsWith("黒番 1手目", w.Form.Text);
                w.ClickSquare(5, 3);
                Assert.Equal(3, w.Control.HistoryCount);
            }
            using (GameWindow w = new GameWindow())
            {
                w.Get<RadioButton>("radioButtonWhite").Checked = true;
                w.Press("buttonStart");
                w.Press("buttonUndo");
                // The white player has not moved yet, so nothing is undone and the computer's
                // opening stays.
                Assert.Equal(2, w.Control.HistoryCount);
                Assert.Equal(Board.WhiteStoneCd, w.Control.CurrentStoneCd);
            }
        }

        [Fact]
        public void ReviewStepsThroughPositionsAndStopsAtBothEnds()
        {
            using (GameWindow w = new GameWindow())
            {
                w.Press("buttonStart");
                w.ClickSquare(5, 3);
                w.Press("buttonStart");
                // Ending right after the first exchange leaves two moves, and the review starts on
                // the last.
                Assert.EndsWith("対局結果 2手目/全2手", w.Form.Text);

                w.Press("buttonPrev");
                Assert.Equal("04", w.Get<Label>("labelBlackCount").Text);
                // The extra presses at each end check that stepping stops at entries 0 and 2.
                w.Press("buttonPrev");
                w.Press("buttonPrev");
                Assert.Equal(0, w.Control.HistoryCurrentIndex);
                Assert.Equal("02", w.Get<Label>("labelBlackCount").Text);
                Assert.EndsWith("対局結果 0手目/全2手", w.Form.Text);

                w.Press("buttonNext");
                w.Press("buttonNext");
                w.Press("buttonNext");
                Assert.Equal(2, w.Control.HistoryCurrentIndex);
            }
        }

        [Fact]
        public void GradeComparesPlayedMoveWithBestBelowWindow()
        {
            using (GameWindow w = new GameWindow())
            {
                // Level 1 is chosen, yet grading still produces values, because grading searches
                // at level 2 or more.
                w.Get<ComboBox>("comboBoxLevel").SelectedIndex = 0;
                w.Press("buttonStart");
                w.ClickSquare(5, 3);
                w.Press("buttonStart");
                int[] shown = w.Board.Data;

                w.Press("buttonGrade");
                GameWindow.Dialog grade = w.Dialogs.Last();
                Assert.Equal("採点", grade.Caption);
                // The grading dialog's top edge sits at the bottom edge of the main form.
                Assert.Equal(w.Form.Location.Y + w.Form.Size.Height, grade.Location.Y);
                // The shown position is the computer's reply, so the graded move is white's.
                Assert.StartsWith("白の着手 ", grade.Message);
                Assert.Contains("最善手", grade.Message);
                Assert.Equal(shown, w.Board.Data);

                w.Press("buttonPrev");
                w.Press("buttonPrev");
                w.Press("buttonGrade");
                // Two steps back reach entry 0, which has no move to grade.
                Assert.Equal("初期局面のため採点する手がありません", w.Dialogs.Last().Message);
            }
        }

        [Fact]
        public void RealtimeGradingGradesPlayersMoveWithComputersClockPaused()
        {
            using (GameWindow w = new GameWindow())
            {
                w.Toggle("linkLabelRealtimeGrading");
                w.Press("buttonStart");
                bool whiteClockRan = true;
                // Samples white's clock while the grading dialog is open.
                w.OnDialog = () => whiteClockRan = w.Get<Stopwatch[]>("mStopwatchArr")[Board.WhiteStoneCd].IsRunning;
                w.ClickSquare(5, 3);
                Assert.Single(w.Dialogs);
                // The grade names the player's square by its letter and number: (5, 3) is "f4".
                Assert.StartsWith("黒の着手 f4 の評価値", w.Dialogs[0].Message);
                Assert.False(whiteClockRan);

                w.Toggle("linkLabelRealtimeGrading");
                // With grading toggled off, the next move must add no dialog.
                w.ClickLegalSquare();
                Assert.Single(w.Dialogs);
            }
        }

        [Fact]
        public void PuttablePlacesAreMarkedWhileOn()
        {
            using (GameWindow w = new GameWindow())
            {
                w.Press("buttonStart");
                Assert.Equal(Color.Green.ToArgb(), w.ColorAt(w.Snapshot(), 5, 3).ToArgb());

                int paintedTurn = 0;
                // Records whose turn it was at each paint.
                w.Control.Paint += (sender, e) => paintedTurn = w.Control.CurrentStoneCd;
                w.Toggle("linkLabelShowPuttablePlace");
                // Toggling repaints at once, with black on turn, so the markers are black's.
                Assert.Equal(Board.BlackStoneCd, paintedTurn);
                Assert.Equal(Color.YellowGreen.ToArgb(), w.ColorAt(w.Snapshot(), 5, 3).ToArgb());

                w.ClickSquare(5, 3);
                // The last paint after the exchange is on black's turn again, so the markers shown
                // are black's legal squares.
                Assert.Equal(Board.BlackStoneCd, paintedTurn);
                Bitmap board = w.Snapshot();
                for (int i = 0; i < 64; i++)
                {
                    bool marked = w.ColorAt(board, i % 8, i / 8).ToArgb() == Color.YellowGreen.ToArgb();
                    // Every square is yellow-green exactly when black can put there.
                    Assert.Equal(w.Board.CheckPut(i % 8, i / 8, Board.BlackStoneCd), marked);
                }
            }
        }

        [Fact]
        public void DebugModeShowsComputersEvaluationValues()
        {
            using (GameWindow w = new GameWindow())
            {
                w.Press("buttonStart");
                w.ClickSquare(5, 3);
                // Without debug mode the computer's values are not kept, so no orange text is
                // drawn.
                Assert.Equal(0, CountValuePixels(w.Snapshot()));

                w.Toggle("linkLabelDebugMode");
                w.ClickLegalSquare();
                Assert.True(CountValuePixels(w.Snapshot()) > 0);
            }
        }

        [Fact]
        public void LevelFourPlaysWithDeeperSearch()
        {
            using (GameWindow w = new GameWindow())
            {
                // As MainForm does when started with /level4.
                w.Get<ComboBox>("comboBoxLevel").Items.Add("4");
                w.Get<ComboBox>("comboBoxLevel").SelectedIndex = 3;
                w.Get<RadioButton>("radioButtonWhite").Checked = true;
                w.Press("buttonStart");
                Assert.Equal(4, w.Control.Level);
                // The computer, as black, makes its opening move with the deeper search.
                Assert.Equal(2, w.Control.HistoryCount);
            }
        }

        private static int CountValuePixels(Bitmap bitmap)
        {
            int count = 0;
            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    Color color = bitmap.GetPixel(x, y);
                    // Matches the orange value text: red above 200, green above 100, blue below
                    // 100. Green squares, white and black stones, the red marker and yellow-green
                    // markers all fail at least one test.
                    if (color.R > 200 && color.G > 100 && color.B < 100)
                    {
                        count++;
                    }
                }
            }
            return count;
        }
    }
}
