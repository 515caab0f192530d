/*
 * An 8×8 grid of boolean flags, stored as eight BitArray rows. Move generators mark squares on it,
 * then read the marked ones back as BoardPosition values.
 */
using System.Collections;
using System.Collections.Generic;

namespace LanvoRio.PGNViewer
{
    class BitBoard
    {
        const int Size = 8;

        List<BitArray> board;

        public BitBoard()
        {
            board = new List<BitArray>();
            for (int i =0; i < Size ; ++i)
            {
                board.Add(new BitArray(Size, false));
            }
        }

        public void Reset()
        {
            foreach (BitArray row in board)
            {
                row.SetAll(false);
            }
        }

        public bool this[int row, int col]
        {
            get
            {
                return board[row][col];
            }
            set
            {
                // Writes outside 0..7 are silently dropped, while reads are not range-checked.
                // This lets callers assign to off-board squares such as row -2 without guarding
                // first.
                if (row >= 0 && row < Size && col >= 0 && col < Size)
                    board[row][col] = value;

            }
        }
        
        public void SetRow(int rowIndex, bool value)
        {
            board[rowIndex].SetAll(value);
        }

        public void SetCol(int colIndex, bool value)
        {
            foreach(BitArray row in board)
            {
                row.Set(colIndex, value);
            }
        }

        /// <summary>
        /// Scans rows 0 to 7 and, within each, columns 0 to 7, so results come out in row-major
        /// order. A board with no marks yields an empty list.
        /// </summary>
        public List<BoardPosition> GetMarkedPositions()
        {
            List<BoardPosition> list = new List<BoardPosition>();
            for(int i =0; i < Size; ++i)
            {
                for (int j = 0; j < Size; ++j)
                {
                    if (this[i, j] == true)
                        list.Add(new BoardPosition(i, j));
                }
            }
            return list;
        }

    }
}
