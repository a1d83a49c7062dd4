/*
 * Holds an 8x8 Reversi board in a bordered 100-cell array and picks computer moves on it.
 * Legal-move checks, placement and flipping all go through ReverseStoneVector, which walks one of
 * eight directions with raw pointers and uses the border cells as a stop. GetNextPos either picks
 * from a fixed square-priority table with random tie-breaks, or tries each legal move and scores
 * it with a depth-limited alpha-beta search. That search mutates the one shared board array and
 * restores it from per-depth snapshots. Eval scores leaf positions from the searching side's view
 * by mobility, corners, X-squares, center, edges and, near the end, stone count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;


namespace Valsanex.Reversi {
	/// <summary>
	/// Until Init or the Data setter runs, every cell, border included, is 0, so no move is legal.
	/// </summary>
	public class Board {

		/// <summary>
		/// ReverseStoneCd depends on the two codes being 1 and 2, and Init writes 1 and 2 directly.
		/// </summary>
		public const int BlackStoneCd = 1;
		public const int WhiteStoneCd = 2;

		/// <summary>
		/// Border cells hold 9, which is neither a stone code nor empty.
		/// </summary>
		private const int STONE_NONE = 0;

		private const int BD_SIZE = 8;
		/// <summary>
		/// Square (x, y) lives at index (x+1) + (y+1)*10, e.g. (0,0) -&gt; 11 and (7,7) -&gt; 88.
		/// </summary>
		private const int BD_ARRAY_SIZE = (BD_SIZE + 1 + 1) * (BD_SIZE + 1 + 1);	//四隅もあるので + 1 + 1 する。

		/// <summary>
		/// Divisor for the endgame weights in Eval; with SHUBAN_START at 53, the stone total minus
		/// 52 runs from 1 to 12 over the endgame.
		/// </summary>
		private const int SHUBAN_COUNT = 12;			//終盤の石数
		/// <summary>
		/// From this total the search deepens to 10 plies and Eval blends in the stone difference;
		/// 53 stones leave 11 empty squares.
		/// </summary>
		private const int SHUBAN_START = 53;		//終盤開始の石数

		/// <summary>
		/// 現在の状態を出力/設定する
		/// </summary>
		public int[] Data {
			get {
				// Serializes as the 100 board cells followed by the last move's X and Y, 102 ints
				// in all.
				return mBoardArray.Concat(new[] { mLastPos.X, mLastPos.Y }).ToArray();
			}
			set {
				int n = value.Length;
				// The setter splits the same layout: all but the last two values become the board,
				// and the last two become the last-move position.
				mBoardArray = value.Take(n - 2).ToArray();
				mLastPos = new Point(value[n - 2], value[n - 1]);
			}
		}

		/// <summary>
		/// 評価値
		/// </summary>
		public EvaluationValue[] EvaluationValues = new EvaluationValue[64];

		/// <summary>
		/// Per-square record of the last GetNextPosMinimax run, indexed x + y*8: the raw search
		/// value, the open-neighbor count of the flipped stones, and the score after the early-game
		/// penalty.
		/// </summary>
		public struct EvaluationValue {
			public double MMValue;
			public int LostKaihoudo;
			public double TotalValue;
		}

		//コンストラクタ
		public Board() {
			// Allocates one snapshot buffer per search depth; Alphabeta overwrites each one before
			// reading it, so the copied contents don't matter.
			for (int i = 0; i < mBoardArrayBackup.Length; i++) {
				mBoardArrayBackup[i] = mBoardArray.ToArray();
			}
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public void Init() {
			mBoardArray = new int[BD_ARRAY_SIZE];

			for (int i = 0; i < BD_ARRAY_SIZE; i++) {
				int x = i % (BD_SIZE + 1 + 1);
				int y = i / (BD_SIZE + 1 + 1);
				if (x >= 1 && x <= BD_SIZE && y >= 1 && y <= BD_SIZE) {
					//枠内の場合
					int nIniPos = 4;
					// Array coordinates 4..5 are board squares 3..4; (x+y)%2 puts black (1) on
					// (3,3) and (4,4) and white (2) on (4,3) and (3,4).
					if (x >= nIniPos && x <= nIniPos + 1 && y >= nIniPos && y <= nIniPos + 1) {
						//石の初期配置
						mBoardArray[i] = 1 + (x + y) % 2;
					}
					else {
						//空白にする
						mBoardArray[i] = STONE_NONE;
					}
				}
				else {
					//枠外の場合
					mBoardArray[i] = 9;
				}
			}

			// (-1,-1) marks that no move has been made yet; GetLastStone then reads index 0, a
			// border cell holding 9.
			mLastPos = new Point(-1, -1);
		}

		/// <summary>
		/// 座標の石を取得する
		/// </summary>
		public int GetStone(int nX, int nY) {
			// The +1 shifts past the border, so -1 and 8 land on border cells.
			return mBoardArray[(nX + 1) + (nY + 1) * (BD_SIZE + 1 + 1)];
		}

		/// <summary>
		/// 最後に置いた位置を取得する
		/// </summary>
		public Point GetLastPos() {
			return mLastPos;
		}

		/// <summary>
		/// 最後に置いた石を取得する
		/// </summary>
		public int GetLastStone() {
			return GetStone(mLastPos.X, mLastPos.Y);
		}

		/// <summary>
		/// 石を置ける場所があるかチェック
		/// </summary>
		public bool CheckPutAny(int nStoneCd) {
			int i;
			// Scans squares row by row and returns at the first legal one.
			for (i = 0; i < BD_SIZE * BD_SIZE; i++) {
				if (CanSetStoneCd(i % BD_SIZE, i / BD_SIZE, nStoneCd)) {
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// 石を置ける場所かチェック
		/// </summary>
		public bool CheckPut(int nX, int nY, int nStoneCd) {
			return CanSetStoneCd(nX, nY, nStoneCd);
		}

		/// <summary>
		/// 石を反転する
		/// </summary>
		public static int ReverseStoneCd(int nStoneCd) {
			// Maps 1 to 2 and 2 to 1; any other input yields a value that is neither code (0 gives
			// 3).
			return BlackStoneCd + (WhiteStoneCd - nStoneCd);
		}

		/// <summary>
		/// 石を置く
		/// </summary>
		public bool PutStone(int nX, int nY, int nStoneCd) {
			// Flipping and placing happen in one call; an illegal move changes nothing, and
			// mLastPos moves only on success.
			bool bRtn = SetStoneCd(nX, nY, nStoneCd);
			if (bRtn) {
				mLastPos = new Point(nX, nY);
			}
			return bRtn;
		}

		/// <summary>
		/// 次の手を取得する
		/// </summary>
		public Point GetNextPos(int nLevel, int nStoneCd) {
			// Level 1 uses the priority table; every other level runs the search, with depth
			// chosen in GetNextPosMinimax.
			if (nLevel == 1) {
				return GetNextPosSimple(nStoneCd);
			}
			else {
				return GetNextPosMinimax(nStoneCd, nLevel);
			}
		}

		/// <summary>
		/// 黒/白の石を数える
		/// </summary>
		public int CountStone(int nStoneCd) {
			int i = 0;
			int j = 0;
			int n = 0;

			for (j = 0; j < BD_SIZE; j++) {
				for (i = 0; i < BD_SIZE; i++) {
					if (mBoardArray[(i + 1) + (j + 1) * (BD_SIZE + 1 + 1)] == nStoneCd) {
						n++;
					}
				}
			}
			return n;
		}

		/// <summary>
		/// 石をどちらか一方の方向に撒けられるかチェック
		/// </summary>
		unsafe private bool CanSetStoneCd(int nX, int nY, int nStoneCd) {
			// -1 disables the openness count, though check mode returns before that code is
			// reached anyway.
			int nKaihoudo = -1;
			fixed (int* ptrBoardArray = mBoardArray) {
				if (ptrBoardArray[(nX + 1) + (nY + 1) * (BD_SIZE + 1 + 1)] != STONE_NONE) {
					return false;
				}

				// Returns at the first direction that would flip, and check mode writes nothing to
				// the board.
				if (ReverseStoneVector(ptrBoardArray, nX, nY, -1, -1, nStoneCd, true, ref nKaihoudo)) { return true; }
				if (ReverseStoneVector(ptrBoardArray, nX, nY, 0, -1, nStoneCd, true, ref nKaihoudo)) { return true; }
				if (ReverseStoneVector(ptrBoardArray, nX, nY, 1, -1, nStoneCd, true, ref nKaihoudo)) { return true; }
				if (ReverseStoneVector(ptrBoardArray, nX, nY, -1, 0, nStoneCd, true, ref nKaihoudo)) { return true; }
				if (ReverseStoneVector(ptrBoardArray, nX, nY, 1, 0, nStoneCd, true, ref nKaihoudo)) { return true; }
				if (ReverseStoneVector(ptrBoardArray, nX, nY, -1, 1, nStoneCd, true, ref nKaihoudo)) { return true; }
				if (ReverseStoneVector(ptrBoardArray, nX, nY, 0, 1, nStoneCd, true, ref nKaihoudo)) { return true; }
				if (ReverseStoneVector(ptrBoardArray, nX, nY, 1, 1, nStoneCd, true, ref nKaihoudo)) { return true; }
			}
			return false;
		}

		/// <summary>
		/// 石を撒けた個所の開放度も数えるバージョン
		/// </summary>
		unsafe private bool SetStoneCd(int nX, int nY, int nStoneCd, ref int nKaihoudo) {
			bool bRtn = false;
			fixed (int* ptrBoardArray = mBoardArray) {
				int *ptrPos = ptrBoardArray + ((nX + 1) + (nY + 1) * (BD_SIZE + 1 + 1));
				if (*ptrPos != STONE_NONE) {
					return false;
				}
				// Unlike the check, every direction runs, flipping each line that closes on the
				// mover's stone. The placed square is still empty during these calls, so flipped
				// stones next to it count it as open.
				if (ReverseStoneVector(ptrBoardArray, nX, nY, -1, -1, nStoneCd, false, ref nKaihoudo)) { bRtn = true; }
				if (ReverseStoneVector(ptrBoardArray, nX, nY, 0, -1, nStoneCd, false, ref nKaihoudo)) { bRtn = true; }
				if (ReverseStoneVector(ptrBoardArray, nX, nY, 1, -1, nStoneCd, false, ref nKaihoudo)) { bRtn = true; }
				if (ReverseStoneVector(ptrBoardArray, nX, nY, -1, 0, nStoneCd, false, ref nKaihoudo)) { bRtn = true; }
				if (ReverseStoneVector(ptrBoardArray, nX, nY, 1, 0, nStoneCd, false, ref nKaihoudo)) { bRtn = true; }
				if (ReverseStoneVector(ptrBoardArray, nX, nY, -1, 1, nStoneCd, false, ref nKaihoudo)) { bRtn = true; }
				if (ReverseStoneVector(ptrBoardArray, nX, nY, 0, 1, nStoneCd, false, ref nKaihoudo)) { bRtn = true; }
				if (ReverseStoneVector(ptrBoardArray, nX, nY, 1, 1, nStoneCd, false, ref nKaihoudo)) { bRtn = true; }
				// The stone goes down only after at least one line was flipped.
				if (bRtn) {
					*ptrPos = nStoneCd;
				}
			}
			return bRtn;
		}

		/// <summary>
		/// 石を撒けた個所の開放度は必要がないバージョン
		/// </summary>
		private bool SetStoneCd(int nX, int nY, int nStoneCd) {
			// -1 switches off the openness count inside ReverseStoneVector.
			int nKaihoudo = -1;
			return SetStoneCd(nX, nY, nStoneCd, ref nKaihoudo);
		}

		/// <summary>
		/// 指定した並びの石を反転する
		/// </summary>
		unsafe private bool ReverseStoneVector(int* ptrBoardArray, int nX, int nY, int nAddX, int nAddY, int nStoneCd, bool bCheck, ref int nKaihoudo) {
			// Steps from the square next to (nX, nY) along (nAddX, nAddY). A line qualifies only
			// if it starts with at least one opponent stone and that run ends on the mover's own
			// stone; ending on empty or a border 9 gives false. Example: black at (2,3) going
			// right over white (3,3),(4,3) to black (5,3) flips both whites.
			int nRevStoneCd = ReverseStoneCd(nStoneCd);
			int nSetX = (nX + 1) + nAddX;
			int nSetY = (nY + 1) + nAddY;
			int *ptrPos = ptrBoardArray + (nSetX + nSetY * (BD_SIZE + 1 + 1));
			if (*ptrPos != nRevStoneCd) {
				return false;
			}

			// The border ring stops this walk at the edge, because 9 never equals the opponent
			// code.
			while (*ptrPos == nRevStoneCd) {
				ptrPos += nAddX;
				ptrPos += nAddY * (BD_SIZE + 1 + 1);
			}

			if (*ptrPos == nStoneCd) {
				//反転できる
				if (bCheck) {

					//チェックのみ(石を置くことが可能かどうかを確認したいだけ)
					return true;
				}
				else {

					// Counting comes before flipping so the loop can still find the run by its
					// opponent color.
					if (nKaihoudo >= 0) {
						//開放度をチェック
						ptrPos = ptrBoardArray + (nSetX + nSetY * (BD_SIZE + 1 + 1));
						while (*ptrPos == nRevStoneCd) {
							// Checks the eight neighbors of each stone about to flip; flipped
							// stones are board squares, so every neighbor index stays inside the
							// 100-cell array.
							if (*(ptrPos - 1 - (BD_SIZE + 1 + 1)) == STONE_NONE) { nKaihoudo++; }
							if (*(ptrPos - 0 - (BD_SIZE + 1 + 1)) == STONE_NONE) { nKaihoudo++; }
							if (*(ptrPos + 1 - (BD_SIZE + 1 + 1)) == STONE_NONE) { nKaihoudo++; }
							if (*(ptrPos - 1 - 0) == STONE_NONE) { nKaihoudo++; }
							if (*(ptrPos + 1 - 0) == STONE_NONE) { nKaihoudo++; }
							if (*(ptrPos - 1 + (BD_SIZE + 1 + 1)) == STONE_NONE) { nKaihoudo++; }
							if (*(ptrPos + 0 + (BD_SIZE + 1 + 1)) == STONE_NONE) { nKaihoudo++; }
							if (*(ptrPos + 1 + (BD_SIZE + 1 + 1)) == STONE_NONE) { nKaihoudo++; }

							ptrPos += nAddX;
							ptrPos += nAddY * (BD_SIZE + 1 + 1);
						}
					}

					//石を置く
					ptrPos = ptrBoardArray + (nSetX + nSetY * (BD_SIZE + 1 + 1));
					// The loop ends on the mover's own stone that closed the line.
					while (*ptrPos == nRevStoneCd) {
						*ptrPos = nStoneCd;

						ptrPos += nAddX;
						ptrPos += nAddY * (BD_SIZE + 1 + 1);
					}
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// 次の手を取得する(角優先AI)
		/// </summary>
		private Point GetNextPosSimple(int nStoneCd) {

            // Lower value means a more preferred square; the table is indexed x + y*8, and corners
            // hold 1, the lowest.
            int[] anPri = (
              " 1,11, 2, 5, 5, 2,11, 1,"
            + "11,12, 4, 4, 4, 4,12,11,"
            + " 2, 4, 3, 3, 3, 3, 4, 2,"
            + " 5, 4, 3,99,99, 3, 4, 5,"
            + " 5, 4, 3,99,99, 3, 4, 5,"
            + " 2, 4, 3, 3, 3, 3, 4, 2,"
            + "11,12, 4, 4, 4, 4,12,11,"
            + " 1,11, 2, 5, 5, 2,11, 1"
            ).Split(',').Select(str => Convert.ToInt32(str.Trim())).ToArray();

			int n = 0;
			// Builds indices 0..63 and shuffles them, so among equally ranked legal squares the
			// pick is random.
			int[] ArrRndId = anPri.Select(_ => n++).ToArray();

			//ランダムにシャッフルする
			Shuffle(ArrRndId);

			// The strict > below keeps the first minimum in shuffled order; if no square is legal,
			// the result stays (0,0), and CheckPutAny can rule that case out beforehand.
			int rtnpri = 99999999;
			int rtnx = 0;
			int rtny = 0;

			for (n = 0; n < 64; n++) {
				int i = ArrRndId[n];

				if (CanSetStoneCd(i % BD_SIZE, i / BD_SIZE, nStoneCd)) {
					if (rtnpri > anPri[i]) {
						rtnpri = anPri[i];
						rtnx = i % BD_SIZE;
						rtny = i / BD_SIZE;
					}
				}
			}

			return new Point(rtnx, rtny);
		}

		/// <summary>
		/// 配列をシャッフルする
		/// </summary>
		private void Shuffle(int[] array) {

			// Gives each distinct value a random key in 0..32767 and sorts by key; keys that small
			// keep the subtracting comparer from overflowing, and equal values share one key.
			Dictionary<int, int> dict = new Dictionary<int, int>();

			Random ran = new Random();
			for (int i = 0; i < array.Length; i++) {
				if (!dict.ContainsKey(array[i])) {
					dict.Add(array[i], ran.Next() % 32768);
				}
			}

			Array.Sort(array, (a, b) => dict[a] - dict[b]);
		}

		/// <summary>
		/// 次の手を取得する(MiniMax法)
		/// </summary>
		private Point GetNextPosMinimax(int nStoneCd, int nLevel) {
			double dMaxValue = -9999999999.0;
			Point rtnPos = new Point();
			rtnPos.X = 0;
			rtnPos.Y = 0;

			// Snapshot of the current board, restored after each candidate move is tried.
			int[] nBkBoard = mBoardArray.ToArray();

			//探索深さを決める
			int n = 3;
			if (nLevel == 3) { n = 5; }
			if (nLevel == 4) { n = 7; }

			//終盤以降はチェック回数を増やす
			int nStoneNum = CountStone(BlackStoneCd) + CountStone(WhiteStoneCd);
			// The stone count is taken before the candidate move; from 53 stones the search goes
			// 10 plies deep, with at most 11 empty squares left.
			if (nStoneNum >= SHUBAN_START) {
				n = 10;
			}

			for (int j = 0; j < BD_SIZE; j++) {
				for (int i = 0; i < BD_SIZE; i++) {
					// Starting at 0 rather than -1 makes SetStoneCd count the open neighbors of
					// the flipped stones.
					int nKaihoudo = 0;
					if (SetStoneCd(i, j, nStoneCd, ref nKaihoudo)) {


						// The move is already on the board, so the search starts with the opponent
						// to move; the result is from nStoneCd's view.
						double dValue = MiniMax(nStoneCd, n);


						Array.Copy(nBkBoard, mBoardArray, BD_ARRAY_SIZE);

						//評価値の記録(デバック用)
						EvaluationValue ev;
						ev.MMValue = dValue;
						ev.LostKaihoudo = nKaihoudo;

						//序盤は開放度も考える
						if (nStoneNum <= 22) {
							double dKoe = (24 - nStoneNum) / 40.0;
							dValue -= nKaihoudo * dKoe;
						}

						ev.TotalValue = dValue;
						EvaluationValues[i + j * BD_SIZE] = ev;


						//最大値の記録
						if (dValue > dMaxValue) {
							dMaxValue = dValue;
							rtnPos.X = i;
							rtnPos.Y = j;
						}
					}
					else {
						//不正な場所
						EvaluationValue ev = new EvaluationValue();
						// Illegal squares get MinValue so they rank below every real score.
						ev.TotalValue = double.MinValue;
						EvaluationValues[i + j * BD_SIZE] = ev;
					}
				}
			}

			return rtnPos;
		}

		/// <summary>
		/// ミニマックス法のためのラッパー関数
		/// </summary>
		private double MiniMax(int nStoneCd, int nDepth) {
			// The ±9999999999 bounds lie far outside any value Eval returns.
			return Alphabeta(nStoneCd, ReverseStoneCd(nStoneCd), nDepth, -9999999999.0, 9999999999.0);
		}

		/// <summary>
		/// アルファベータ法で最善手を予測して評価値を返す
		/// </summary>
		private double Alphabeta(int nStoneCd, int nCurrentStoneCd, int nDepth, double dA, double dB) {
			//探索深さに達した場合
			if (nDepth == 0) {
				// Leaves are always scored from the root player's side, which makes the max/min
				// split below consistent.
				return Eval(nStoneCd);
			}

			double p = 0.0;

			//次の探索を行う
			int nNextStoneCd = ReverseStoneCd(nCurrentStoneCd);

			//置けた場所の数を数える
			int nSetCount = 0;

			//現在の盤を記録する
			int[] nBCopy = mBoardArrayBackup[nDepth];
			// The snapshot goes into this depth's own buffer; children use lower depths, so their
			// snapshots never overwrite it.
			Array.Copy(mBoardArray, nBCopy, BD_ARRAY_SIZE);

			// Max node when the root player is to move; the else branch is the min node.
			if (nCurrentStoneCd == nStoneCd) {
				//先攻(自分)の場合
				for (int j = 0; j < BD_SIZE; j++) {
					for (int i = 0; i < BD_SIZE; i++) {
						if (SetStoneCd(i, j, nCurrentStoneCd)) {
							nSetCount++;

							p = Alphabeta(nStoneCd, nNextStoneCd, nDepth - 1, dA, dB);
							Array.Copy(nBCopy, mBoardArray, BD_ARRAY_SIZE);

							dA = Math.Max(dA, p);

							// Cutoff: the opponent already has a better option elsewhere, so the
							// bound itself is returned.
							if (dA >= dB) {
								return dB;
							}
						}
					}
				}


				// With no legal move this side passes, handing the unchanged board to the other
				// side at one less depth; if both sides keep passing, depth runs out and Eval
				// detects the finished game.
				if (nSetCount == 0) {
					p = Alphabeta(nStoneCd, nNextStoneCd, nDepth - 1, dA, dB);
					dA = Math.Max(dA, p);

					if (dA >= dB) {
						return dB;
					}
				}

				return dA;
			}
			else {
				//後攻(敵)の場合
				for (int j = 0; j < BD_SIZE; j++) {
					for (int i = 0; i < BD_SIZE; i++) {
						if (SetStoneCd(i, j, nCurrentStoneCd)) {
							nSetCount++;

							p = Alphabeta(nStoneCd, nNextStoneCd, nDepth - 1, dA, dB);
							Array.Copy(nBCopy, mBoardArray, BD_ARRAY_SIZE);

							dB = Math.Min(dB, p);

							if (dA >= dB) {
								// Mirror of the max-node cutoff: the root player can already do
								// better elsewhere.
								return dA;
							}
						}
					}
				}

				if (nSetCount == 0) {
					p = Alphabeta(nStoneCd, nNextStoneCd, nDepth - 1, dA, dB);
					dB = Math.Min(dB, p);

					if (dA >= dB) {
						return dA;
					}
				}

				return dB;
			}
		}

		/// <summary>
		/// 盤面を評価して評価値(点数)を返す
		/// </summary>
		private double Eval(int nStoneCd) {
			int nJibunSet = 0;
			int nJibunNo = 0;

			int nJibunCorner = 0;
			int nAiCorner = 0;

			int nJibunStarInc = 0;
			int nAiStarInc = 0;

			int nJibunCenterBox = 0;
			int nAiCenterBox = 0;

			int nAiSet = 0;
			int nAiNo = 0;

			int nAiStoneCd = ReverseStoneCd(nStoneCd);

			for (int j = 0; j < BD_SIZE; j++) {
				for (int i = 0; i < BD_SIZE; i++) {
					//石数を数える
					if (GetStone(i, j) == nStoneCd) {
						nJibunNo++;
						if (IsCorner(i, j)) { nJibunCorner++; }
						// An X-square next to an empty corner counts against its owner, weighted
						// -5 below.
						if (IsStar(i, j)) {
							Point? corner = GetCornerOfStar(i, j);
							if (GetStone(corner.Value.X, corner.Value.Y) == STONE_NONE) {
								nJibunStarInc++;
							}
						}
						if (IsCenterBox(i, j)) { nJibunCenterBox++; }
					}
					else if (GetStone(i, j) == nAiStoneCd) {
						nAiNo++;
						if (IsCorner(i, j)) { nAiCorner++; }
						if (IsStar(i, j)) {
							Point? corner = GetCornerOfStar(i, j);
							if (GetStone(corner.Value.X, corner.Value.Y) == STONE_NONE) {
								nAiStarInc++;
							}
						}
						if (IsCenterBox(i, j)) { nAiCenterBox++; }
					}

					//おける場所
					if (CanSetStoneCd(i, j, nStoneCd)) {
						nJibunSet++;
					}
					if (CanSetStoneCd(i, j, nAiStoneCd)) {
						nAiSet++;
					}
				}
			}

			//終局だった場合
			if ((nJibunSet + nAiSet == 0) || (nJibunNo + nAiNo == BD_SIZE * BD_SIZE)) {
				return (nJibunNo - nAiNo);
			}

			//枠評価、四隅評価、星評価を加算
			int nRtnVal = (((nJibunCorner - nAiCorner) * 10)
					+ (nJibunStarInc - nAiStarInc) * (-5)
					+ (nJibunCenterBox - nAiCenterBox))
					+ EvalEdge(nStoneCd);

			//終盤は石数で加算する
			if ((nJibunNo + nAiNo) >= SHUBAN_START) {
				// The endgame step runs from 1 at 53 stones up to 11 at 63, since a full board
				// returned above. At 58 stones the step is 6, so mobility weighs 6/12 = 0.5,
				// position 0.4 and stone difference 0.1.
				int nShubanNum = (nJibunNo + nAiNo) - (SHUBAN_START - 1);
				return (nJibunSet - nAiSet) * ((double)(SHUBAN_COUNT - nShubanNum) / SHUBAN_COUNT)
						+ (nRtnVal * ((double)nShubanNum / SHUBAN_COUNT) * 0.8)
						+ ((nJibunNo - nAiNo) * ((double)nShubanNum / SHUBAN_COUNT) * 0.2);
			}
			else {
				//石数は重視しない
				return (nJibunSet - nAiSet) + nRtnVal;
			}
		}

		/// <summary>
		/// Scores the four edge lines, each as the own edge score minus the opponent's; every line
		/// is read so that indices 0 and 7 are corners.
		/// </summary>
		private int EvalEdge(int nStoneCd) {

			int[] nTopLineArr = new int[BD_SIZE];
			int[] nBtmLineArr = new int[BD_SIZE];
			int[] nLeftLineArr = new int[BD_SIZE];
			int[] nRightLineArr = new int[BD_SIZE];

			for (int i = 0; i < BD_SIZE; i++) {
				nTopLineArr[i] = this.GetStone(i, 0);
				nBtmLineArr[i] = this.GetStone(i, 7);
			}

			for (int i = 0; i < BD_SIZE; i++) {
				nLeftLineArr[i] = this.GetStone(0, i);
				nRightLineArr[i] = this.GetStone(7, i);
			}

			int nAiStoneCd = ReverseStoneCd(nStoneCd);

			return (GetEdgeScore(nStoneCd, nTopLineArr) - GetEdgeScore(nAiStoneCd, nTopLineArr)
					+ GetEdgeScore(nStoneCd, nBtmLineArr) - GetEdgeScore(nAiStoneCd, nBtmLineArr)
					+ GetEdgeScore(nStoneCd, nLeftLineArr) - GetEdgeScore(nAiStoneCd, nLeftLineArr)
					+ GetEdgeScore(nStoneCd, nRightLineArr) - GetEdgeScore(nAiStoneCd, nRightLineArr));
		}

		/// <summary>
		/// Counts own stones in unbroken runs from each end, so only corner-anchored stones score.
		/// A fully owned line would count 16 and is capped at 8. Example: three own stones from the
		/// left, an empty square, and one own stone at the right end give 3 + 1 = 4.
		/// </summary>
		private int GetEdgeScore(int nStoneCd, int[] arr) {
			int nRtnScore = 0;

			//先頭から
			for (int i = 0; i < arr.Length; i++) {
				if (arr[i] != nStoneCd) {
					break;
				}
				nRtnScore += 1;
			}
			//末尾から
			for (int i = arr.Length - 1; i >= 0; i--) {
				if (arr[i] != nStoneCd) {
					break;
				}
				nRtnScore += 1;
			}
			nRtnScore = Math.Min(nRtnScore, BD_SIZE);

			//X打ち
			int nPenalty = 0;
			// Subtracts 3 for each end where a lone own stone sits between an empty corner and an
			// empty square.
			if ((arr[0] == STONE_NONE) && (arr[1] == nStoneCd) && (arr[2] == STONE_NONE)) { nPenalty++; }
			if ((arr[7] == STONE_NONE) && (arr[6] == nStoneCd) && (arr[5] == STONE_NONE)) { nPenalty++; }

			return nRtnScore - (nPenalty * 3);
		}

		/// <summary>
		/// 座標が四隅か取得する
		/// </summary>
		private bool IsCorner(int nX, int nY) {
			if (nX == 0 && nY == 0) { return true; }
			if (nX == 0 && nY == 7) { return true; }
			if (nX == 7 && nY == 0) { return true; }
			if (nX == 7 && nY == 7) { return true; }

			return false;
		}

		/// <summary>
		/// 座標が四隅の周りの8つの内側の4つか取得する
		/// </summary>
		private bool IsStar(int nX, int nY) {
			if (nX == 1 && nY == 1) { return true; }
			if (nX == 1 && nY == 6) { return true; }
			if (nX == 6 && nY == 1) { return true; }
			if (nX == 6 && nY == 6) { return true; }

			return false;
		}

		/// <summary>
		/// 座標が星の場合、近傍の隅を取得する
		/// </summary>
		private Point? GetCornerOfStar(int nX, int nY) {
			// Eval calls this only after IsStar succeeds, so the null return is never read there.
			if (nX == 1 && nY == 1) { return new Point(0, 0); }
			if (nX == 1 && nY == 6) { return new Point(0, 7); }
			if (nX == 6 && nY == 1) { return new Point(7, 0); }
			if (nX == 6 && nY == 6) { return new Point(7, 7); }

			return null;
		}

		/// <summary>
		/// 座標が中央の4つか取得する
		/// </summary>
		private bool IsCenterBox(int nX, int nY) {
			// Squares 3..4 on both axes are the four center squares.
			if (nX >= 3 && nY >= 3 && nX <= 4 && nY <= 4) { return true; }
			return false;
		}

		//現在の盤
		int[] mBoardArray = new int[BD_ARRAY_SIZE];
		/// <summary>
		/// One snapshot buffer per remaining search depth; the deepest search uses indices up to 10
		/// of the 60.
		/// </summary>
		int[][] mBoardArrayBackup = new int[(BD_SIZE * BD_SIZE) - 4][];

		//最後に石を置いた位置
		private Point mLastPos = new Point(-1, -1);
	}
}
