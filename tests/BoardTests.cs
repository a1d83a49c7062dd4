/*
 * The rules and the computer player that every job rests on, in Board.
 */
using System.Drawing;
using System.Linq;
using Xunit;

namespace Valsanex.Reversi.Tests
{
    /// <summary>
    /// Checks Board on its own: flipping, rejected puts, passing and ending, how Data carries the
    /// last move, and what the search returns at each level. Most positions are built as strings by
    /// GameWindow.Position, which leaves no last move, and the others come from Init plus one black
    /// put at (5, 3).
    /// </summary>
    public class BoardTests
    {
        private const int B = Board.BlackStoneCd;
        private const int W = Board.WhiteStoneCd;

        /// <summary>
        /// Wraps GameWindow.Position so each test can write a position as eight text rows, row 0
        /// first.
        /// </summary>
        private static Board BoardOf(params string[] rows)
        {
            Board board = new Board();
            board.Data = GameWindow.Position(rows);
            return board;
        }

        [Fact]
        public void PutFlipsEveryBracketedLineAndNoOther()
        {
            // Black at (3, 3) brackets two white stones in each of the eight directions, 16 flips
            // in all. Black goes from 8 to 8 + 1 + 16 = 25 and white from 17 to 1.
            Board board = BoardOf(
                "B..B..B.",
                ".W.W.W..",
                "..WWW...",
                "BWW.WWBW",
                "..WWW...",
                ".W.W.W..",
                "B..B..B.",
                "........");

            Assert.True(board.PutStone(3, 3, B));

            Assert.Equal(new Point(3, 3), board.GetLastPos());
            Assert.Equal(25, board.CountStone(B));
            Assert.Equal(1, board.CountStone(W));
            // The white stone at (7, 3) lies beyond the black stone at (6, 3), so it is not
            // bracketed and must stay white.
            Assert.Equal(W, board.GetStone(7, 3));
        }

        [Fact]
        public void IllegalSquaresChangeNothing()
        {
            Board board = new Board();
            board.Init();
            int[] start = board.Data;

            // After Init (3, 3) already holds a stone, (0, 0) is far from any stone and (2, 3)
            // brackets nothing for black.
            Assert.False(board.CheckPut(3, 3, B));
            Assert.False(board.PutStone(3, 3, B));
            Assert.False(board.CheckPut(0, 0, B));
            Assert.False(board.PutStone(0, 0, B));
            Assert.False(board.CheckPut(2, 3, B));
            // A rejected put must leave the data as it was, last-move entries included.
            Assert.Equal(start, board.Data);
        }

        [Fact]
        public void SideWithoutBracketPassesAndGameIsOverWhenNeitherCanPut()
        {
            // Black can put at (2, 2), bracketing the white stone at (1, 2), while white has no
            // square that brackets a black stone.
            Board passing = BoardOf(
                "BBB.....", "........", "BW......", "........",
                "........", "........", "........", "........");
            Assert.True(passing.CheckPutAny(B));
            Assert.False(passing.CheckPutAny(W));

            // With 63 black stones and no white one, neither side can bracket anything, which is
            // the end-of-game condition.
            Board over = BoardOf(
                "BBBBBBBB", "BBBBBBBB", "BBBBBBBB", "BBBBBBBB",
                "BBBBBBBB", "BBBBBBBB", "BBBBBBBB", "BBBBBBB.");
            Assert.False(over.CheckPutAny(B));
            Assert.False(over.CheckPutAny(W));
        }

        [Fact]
        public void DataCarriesPositionAndLastMove()
        {
            Board board = new Board();
            board.Init();
            board.PutStone(5, 3, B);

            Board copy = new Board();
            // Copying Data must carry the last move too, since ReversiControl grades and marks
            // moves from stored history entries alone.
            copy.Data = board.Data;

            Assert.Equal(board.Data, copy.Data);
            Assert.Equal(new Point(5, 3), copy.GetLastPos());
            Assert.Equal(B, copy.GetLastStone());
        }

        [Fact]
        public void SearchAnswersBestLegalMoveAndEvaluatesOnlyLegalSquares()
        {
            Board board = new Board();
            board.Init();
            board.PutStone(5, 3, B);
            int[] before = board.Data;

            Point answer = board.GetNextPos(2, W);

            // The search must leave the board it was asked about untouched.
            Assert.Equal(before, board.Data);
            Assert.True(board.CheckPut(answer.X, answer.Y, W));
            // Legal squares carry a real value and every other square keeps double.MinValue.
            for (int i = 0; i < 64; i++)
            {
                bool legal = board.CheckPut(i % 8, i / 8, W);
                Assert.Equal(legal, board.EvaluationValues[i].TotalValue != double.MinValue);
            }
            // The returned square carries the highest total value.
            Assert.Equal(board.EvaluationValues.Max(ev => ev.TotalValue), board.EvaluationValues[answer.X + answer.Y * 8].TotalValue);
        }

        [Fact]
        public void DeeperLevelSearchesFurther()
        {
            Board board = new Board();
            board.Init();
            board.PutStone(5, 3, B);
            board.GetNextPos(2, W);
            double[] levelTwo = board.EvaluationValues.Select(ev => ev.MMValue).ToArray();

            board.GetNextPos(4, W);

            // Level 4 must give at least one MMValue different from level 2 on the same position.
            Assert.NotEqual(levelTwo, board.EvaluationValues.Select(ev => ev.MMValue));
        }

        [Fact]
        public void LevelOneTakesFreeCorner()
        {
            Board board = BoardOf(
                ".WB.....", "........", "........", "...BW...",
                "...WB...", "........", "........", "........");
            // (5, 3) is also legal here, so level 1 has a choice, and it must take the corner (0,
            // 0), which brackets the white stone at (1, 0).
            Assert.True(board.CheckPut(5, 3, B));

            Assert.Equal(new Point(0, 0), board.GetNextPos(1, B));
        }
    }
}
