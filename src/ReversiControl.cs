/*
 * Draws the board and plays the game on top of Board. A click on a legal square in the player's
 * turn puts the player's stone, after which the computer answers with Board.GetNextPos. Every put
 * is recorded in the history, painted, reported through AfterPutStone while CurrentStoneCd is
 * still the colour that put it, and only then does the turn pass. A side with no move passes with
 * a message, and when neither side can move the result is shown and the game ends. After a game
 * the history can be stepped through and each move graded by the same search.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Valsanex.Reversi
{
    /// <summary>
    /// Holds one Board as the position on screen and a list of Board.Data snapshots, where entry 0
    /// is the starting position and each later entry follows one put. Start resets both and hands
    /// over to PlayComputer, which keeps moving while the turn is not the player's. OnMouseClick
    /// puts the player's stone and then calls PlayComputer again. PutStone and ChangeTurn run each
    /// put in a fixed order, so AfterPutStone, grading and the pass or end step all see the stone
    /// already placed. mHistoryIndex and mEvaluationValues decide what OnPaint draws, and the
    /// methods that change the position reset or replace mEvaluationValues.
    /// </summary>
    public class ReversiControl : UserControl
    {
        /// <summary>
        /// Also the row stride for evaluation arrays, read as x + y * BD_SIZE, so square (5, 3) is
        /// entry 29.
        /// </summary>
        private const int BD_SIZE = 8;

        /// <summary>
        /// 石を置いた後(手番が替わる前)
        /// </summary>
        public Action AfterPutStone { get; set; }

        /// <summary>
        /// 対局終了後
        /// </summary>
        public Action AfterEnd { get; set; }

        /// <summary>
        /// リアルタイム採点の前後
        /// </summary>
        public Action BeforeRealtimeGrading { get; set; }
        public Action AfterRealtimeGrading { get; set; }

        /// <summary>
        /// コンピュータのレベル
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// プレイヤーの石
        /// </summary>
        public int PlayerStoneCd { get; set; }

        /// <summary>
        /// 着手可能位置を表示するか
        /// </summary>
        public bool ShowPuttablePlace { get; set; }

        /// <summary>
        /// プレイヤーの着手ごとに採点するか
        /// </summary>
        public bool RealtimeGrading { get; set; }

        /// <summary>
        /// コンピュータの評価値を表示するか
        /// </summary>
        public bool IsDebugMode { get; set; }

        /// <summary>
        /// Both counts are read from mBoard, so while stepping through the history they give the
        /// counts of the shown position, not the final one.
        /// </summary>
        public int BlackCount { get { return mBoard.CountStone(Board.BlackStoneCd); } }
        public int WhiteCount { get { return mBoard.CountStone(Board.WhiteStoneCd); } }

        /// <summary>
        /// 手番の石
        /// </summary>
        public int CurrentStoneCd { get { return mCurrentStoneCd; } }

        public bool IsOnGame { get { return mIsOnGame; } }

        /// <summary>
        /// 棋譜の数(初期状態を含む)
        /// </summary>
        public int HistoryCount { get { return mHistory.Count; } }

        /// <summary>
        /// 表示している棋譜の位置
        /// </summary>
        public int HistoryCurrentIndex { get { return mHistoryIndex; } }

        /// <summary>
        /// 1マスの大きさ(528 x 528 なら 66)
        /// </summary>
        private int CellSize { get { return Math.Min(ClientSize.Width, ClientSize.Height) / BD_SIZE; } }

        //コンストラクタ
        public ReversiControl()
        {
            // This default is only what a new control starts with; Start does not reset it.
            Level = 2;
            PlayerStoneCd = Board.BlackStoneCd;
            DoubleBuffered = true;
            // Gives OnPaint the starting stones before any game, while mHistory stays empty and
            // HistoryCount is 0 until Start.
            mBoard.Init();
        }

        /// <summary>
        /// 石の名前を取得する
        /// </summary>
        public static string ToStoneName(int nStoneCd)
        {
            return nStoneCd == Board.BlackStoneCd ? "黒" : "白";
        }

        /// <summary>
        /// 黒も白も置けないかチェック
        /// </summary>
        public bool CannotPut()
        {
            // Used by ChangeTurn as the end-of-game test: a position where only one side is stuck
            // is a pass, not an end.
            return !mBoard.CheckPutAny(Board.BlackStoneCd) && !mBoard.CheckPutAny(Board.WhiteStoneCd);
        }

        /// <summary>
        /// 対局を開始する
        /// </summary>
        public void Start()
        {
            // History entry 0 is always this freshly initialised position, which is what Undo and
            // HistoryPrev stop at.
            mBoard.Init();
            mHistory.Clear();
            mHistory.Add(mBoard.Data);
            mHistoryIndex = 0;
            // Black always moves first, whichever colour the player chose; a white player
            // therefore gets the computer's opening move from the PlayComputer call below.
            mCurrentStoneCd = Board.BlackStoneCd;
            mEvaluationValues = null;
            mIsOnGame = true;
            Redraw();

            //後攻の場合はコンピュータから打つ
            PlayComputer();
        }

        /// <summary>
        /// 対局を終了する
        /// </summary>
        public void End()
        {
            mIsOnGame = false;
            // Moving the index to the last entry makes a review start from the final position, and
            // HistoryNext then has nothing further to show.
            mHistoryIndex = mHistory.Count - 1;
            Redraw();
            // Raised after the redraw, so a handler sees the final board and IsOnGame already
            // false.
            AfterEnd?.Invoke();
        }

        /// <summary>
        /// プレイヤーの最後の一手(とその後のコンピュータの手)を戻す
        /// </summary>
        public void Undo()
        {
            // Undo works only during a game; after End the history is kept whole for review.
            if (!mIsOnGame)
            {
                return;
            }

            Board board = new Board();
            // Scans from the newest entry back to entry 1 for the latest position whose last stone
            // is the player's. With the player as black and history [start, black f4, white
            // reply], i = 2 is skipped and i = 1 matches, leaving only the start. If the player
            // has not moved yet, nothing matches and nothing changes.
            for (int i = mHistory.Count - 1; i >= 1; i--)
            {
                board.Data = mHistory[i];
                if (board.GetLastStone() == PlayerStoneCd)
                {
                    // Drops the player's move and every entry after it, including the computer's
                    // answers.
                    mHistory.RemoveRange(i, mHistory.Count - i);
                    // Entry i - 1 is the position just before the player's move, so it is shown
                    // and the turn is handed back to the player.
                    mHistoryIndex = i - 1;
                    mBoard.Data = mHistory[mHistoryIndex];
                    mCurrentStoneCd = PlayerStoneCd;
                    mEvaluationValues = null;
                    Redraw();
                    return;
                }
            }
        }

        /// <summary>
        /// 棋譜を一手戻して表示する
        /// </summary>
        public void HistoryPrev()
        {
            // Stops at entry 0, so repeated presses at the start do nothing.
            if (mHistoryIndex > 0)
            {
                ShowHistory(mHistoryIndex - 1);
            }
        }

        /// <summary>
        /// 棋譜を一手進めて表示する
        /// </summary>
        public void HistoryNext()
        {
            // Stops at the last entry, so repeated presses at the end do nothing.
            if (mHistoryIndex < mHistory.Count - 1)
            {
                ShowHistory(mHistoryIndex + 1);
            }
        }

        /// <summary>
        /// 表示している局面に至った手を採点する
        /// </summary>
        public void GradeCurrentHistory()
        {
            // Entry 0 was reached by no move, so there is nothing to compare.
            if (mHistoryIndex <= 0)
            {
                MsgBoxForm.ShowBottom(FindForm(), "初期局面のため採点する手がありません", "採点", MessageBoxButtons.OK);
                return;
            }

            Board played = new Board();
            played.Data = mHistory[mHistoryIndex];
            // The move to grade is read back from the recorded data itself, which holds the last
            // put square and colour along with the stones.
            Point pos = played.GetLastPos();
            int nStoneCd = played.GetLastStone();

            //一手前の局面のコピーで全ての着手可能位置を評価する(レベル1は評価値を出さないので最低2)
            Board board = new Board();
            // A separate Board is searched, so mBoard and the shown position stay as they were.
            board.Data = mHistory[mHistoryIndex - 1];
            // The search runs for the colour that actually moved, which may be the computer's.
            Point best = board.GetNextPos(Math.Max(Level, 2), nStoneCd);
            // Keeping the values lets OnPaint print them on each legal square until the shown
            // position changes.
            mEvaluationValues = board.EvaluationValues.ToArray();
            Redraw();

            // Both values are looked up at x + y * BD_SIZE; a played move at f4, square (5, 3),
            // reads entry 29.
            MsgBoxForm.ShowBottom(
                FindForm(),
                ToStoneName(nStoneCd) + "の着手 " + ToPosName(pos) + " の評価値: " + mEvaluationValues[pos.X + pos.Y * BD_SIZE].TotalValue.ToString("F2") + "\n"
                + "最善手 " + ToPosName(best) + " の評価値: " + mEvaluationValues[best.X + best.Y * BD_SIZE].TotalValue.ToString("F2"),
                "採点",
                MessageBoxButtons.OK);
        }

        /// <summary>
        /// 再描画する
        /// </summary>
        public void Redraw()
        {
            Refresh();
        }

        /// <summary>
        /// 座標の名前(a1～h8)を取得する
        /// </summary>
        private static string ToPosName(Point pos)
        {
            // Column becomes a letter and the row a 1-based number, so (5, 3) gives "f4".
            return (char)('a' + pos.X) + (pos.Y + 1).ToString();
        }

        /// <summary>
        /// 棋譜の局面を表示する
        /// </summary>
        private void ShowHistory(int nIndex)
        {
            mHistoryIndex = nIndex;
            mBoard.Data = mHistory[nIndex];
            // Values computed for another position would be drawn on the wrong squares, so they
            // are cleared here.
            mEvaluationValues = null;
            Redraw();
        }

        /// <summary>
        /// 手番の石を置いて、記録・描画・通知の後に手番を替える
        /// </summary>
        private void PutStone(int nX, int nY)
        {
            // The colour is the current turn, which is still the mover here because ChangeTurn
            // only runs at the end of this method.
            mBoard.PutStone(nX, nY, mCurrentStoneCd);
            // The snapshot is added before painting so the recorded entry and the screen describe
            // the same position.
            mHistory.Add(mBoard.Data);
            mHistoryIndex = mHistory.Count - 1;
            Redraw();

            // Invoked before ChangeTurn, so CurrentStoneCd still names the colour that just put.
            AfterPutStone?.Invoke();

            // Only the player's own moves are graded; the computer's moves pass through without a
            // grade.
            if (RealtimeGrading && mCurrentStoneCd == PlayerStoneCd)
            {
                BeforeRealtimeGrading?.Invoke();
                // mHistoryIndex was just set to the newest entry, so the grade is for the stone
                // put above.
                GradeCurrentHistory();
                AfterRealtimeGrading?.Invoke();
            }

            // Runs last, so any pass or result message appears after the grade dialog.
            ChangeTurn();
        }

        /// <summary>
        /// 手番を替える(置けなければパス、両者置けなければ終局)
        /// </summary>
        private void ChangeTurn()
        {
            Form form = FindForm();
            // Checked before the pass test, so a position where neither side can move ends the
            // game instead of showing two pass messages.
            if (CannotPut())
            {
                int nBlack = BlackCount;
                int nWhite = WhiteCount;
                // Equal counts are a draw; otherwise the larger count wins, for example 6 against
                // 0 gives black's win.
                string strResult = nBlack == nWhite ? "引き分けです"
                    : ToStoneName(nBlack > nWhite ? Board.BlackStoneCd : Board.WhiteStoneCd) + "の勝ちです";
                MsgBoxForm.Show(form, "黒: " + nBlack + "  白: " + nWhite + "\n" + strResult, form?.Text);
                End();
                return;
            }

            int nNextStoneCd = Board.ReverseStoneCd(mCurrentStoneCd);
            // Only when the other side has a legal square does the turn pass to it.
            if (mBoard.CheckPutAny(nNextStoneCd))
            {
                mCurrentStoneCd = nNextStoneCd;
                Redraw();
            }
            else
            {
                // On a pass mCurrentStoneCd is left unchanged, so the side that just moved moves
                // again: the player is asked to click again, or the PlayComputer loop makes
                // another move.
                MsgBoxForm.Show(form, ToStoneName(nNextStoneCd) + "は置ける場所がないのでパスします", form?.Text);
            }
        }

        /// <summary>
        /// コンピュータの手番が続く間、コンピュータが打つ
        /// </summary>
        private void PlayComputer()
        {
            // A loop, not a single move, so that the computer keeps playing while the player
            // passes; End clearing mIsOnGame is what stops it at the end of a game.
            while (mIsOnGame && mCurrentStoneCd != PlayerStoneCd)
            {
                Point pos = mBoard.GetNextPos(Level, mCurrentStoneCd);

                //評価値の表示(デバック用)
                mEvaluationValues = (IsDebugMode && Level >= 2) ? mBoard.EvaluationValues.ToArray() : null;

                PutStone(pos.X, pos.Y);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // Clicks before Start, after End, or on the computer's turn are ignored.
            if (!mIsOnGame || mCurrentStoneCd != PlayerStoneCd)
            {
                return;
            }

            // Pixel to square by integer division, so with a 66-pixel cell a click at (363, 231)
            // selects (5, 3).
            int nX = e.X / CellSize;
            int nY = e.Y / CellSize;
            // On a control wider than tall, clicks beyond the eighth column land at indexes of 8
            // or more and are rejected here before CheckPut sees them.
            if (nX >= BD_SIZE || nY >= BD_SIZE || !mBoard.CheckPut(nX, nY, mCurrentStoneCd))
            {
                return;
            }

            // Clears any grade values left from an earlier position before the new stone is put.
            mEvaluationValues = null;
            PutStone(nX, nY);
            // The computer answers only after the player's put, including its recording, painting
            // and turn change, has finished.
            PlayComputer();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // Anti-aliasing smooths the circle edges of the stones and markers.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            Point lastPos = mBoard.GetLastPos();
            int nCellSize = CellSize;

            for (int j = 0; j < BD_SIZE; j++)
            {
                for (int i = 0; i < BD_SIZE; i++)
                {
                    //マス(背景の黒が罫線になる)
                    Rectangle rect = new Rectangle(i * nCellSize, j * nCellSize, nCellSize, nCellSize);
                    // The green fill is inset by one pixel on every side, so two-pixel strips of
                    // the control's background remain between squares as grid lines.
                    g.FillRectangle(Brushes.Green, rect.X + 1, rect.Y + 1, nCellSize - 2, nCellSize - 2);

                    int nStoneCd = mBoard.GetStone(i, j);
                    if (nStoneCd == Board.BlackStoneCd || nStoneCd == Board.WhiteStoneCd)
                    {
                        // Stones are inset five pixels, leaving green around each one; with a
                        // 66-pixel cell the stone is 56 pixels across.
                        g.FillEllipse(nStoneCd == Board.BlackStoneCd ? Brushes.Black : Brushes.White, rect.X + 5, rect.Y + 5, nCellSize - 10, nCellSize - 10);
                    }
                    else if (ShowPuttablePlace && mIsOnGame && mBoard.CheckPut(i, j, mCurrentStoneCd))
                    {
                        //着手可能位置
                        g.FillEllipse(Brushes.YellowGreen, rect.X + 25, rect.Y + 25, nCellSize - 50, nCellSize - 50);
                    }

                    //最後に置いた位置
                    if (i == lastPos.X && j == lastPos.Y)
                    {
                        // An 8 by 8 red square at the cell centre marks the last put; entry 0 of
                        // the history has no last move, so no square is marked there.
                        g.FillRectangle(Brushes.Red, rect.X + nCellSize / 2 - 4, rect.Y + nCellSize / 2 - 4, 8, 8);
                    }

                    //評価値(採点・デバック用)
                    if (mEvaluationValues != null && mEvaluationValues[i + j * BD_SIZE].TotalValue != double.MinValue)
                    {
                        Board.EvaluationValue ev = mEvaluationValues[i + j * BD_SIZE];
                        string strValue = ev.TotalValue.ToString("F2");
                        if (IsDebugMode)
                        {
                            // Debug mode adds two more lines under the total: MMValue and
                            // LostKaihoudo.
                            strValue += "\n" + ev.MMValue.ToString("F2") + "\n" + ev.LostKaihoudo;
                        }
                        g.DrawString(strValue, mValueFont, Brushes.Orange, rect.X + 3, rect.Y + 3);
                    }
                }
            }
        }

        //盤
        private Board mBoard = new Board();

        //棋譜(Board.Dataの一覧、0番目は初期状態)
        private List<int[]> mHistory = new List<int[]>();
        /// <summary>
        /// Index into mHistory of the entry being shown; equals the last index during play.
        /// </summary>
        private int mHistoryIndex = 0;

        /// <summary>
        /// Colour whose turn it is; only ChangeTurn and Undo change it during a game.
        /// </summary>
        private int mCurrentStoneCd = Board.BlackStoneCd;
        private bool mIsOnGame = false;

        //表示する評価値(nullなら表示しない)
        private Board.EvaluationValue[] mEvaluationValues = null;
        /// <summary>
        /// Font for the orange value text drawn by OnPaint.
        /// </summary>
        private Font mValueFont = new Font("MS UI Gothic", 9F);
    }
}
