/*
 * Holds one square in two forms side by side: array coordinates (row and column, each 0 to 7) and
 * a notation pair of row number and column letter. Each form is derived from the other through
 * PGNCore. Equality compares only the array coordinates.
 */
using System;

namespace LanvoRio.PGNViewer
{
    public class BoardPosition : IEquatable<BoardPosition>
    {
        public Pair<int, int> ArrayPosition;
        public Pair<int, char> NotationPosition;
        
        public BoardPosition(int _row, int _col)
        {
            ArrayPosition = new Pair<int,int>();
            SetPosition(_row, _col);
        }

        public BoardPosition(int _row, char col)
        {
            NotationPosition = new Pair<int, char>();
            NotationPosition.first = _row;
            NotationPosition.second = col;
            ArrayPosition = PGNCore.ConvertToArrayPosition(NotationPosition);
        }

        public void SetPosition(int _row, int _col)
        {
            ArrayPosition.first = _row;
            ArrayPosition.second = _col;
            // Coordinates outside 0..7 throw, which makes new BoardPosition(row, col) fail for any
            // off-board square.
            if (_row < 0 || _col < 0 || _row > 7 || _col > 7)
                throw new Exception("Invalid Position!");
            NotationPosition = PGNCore.ConvertToNotationPosition(ArrayPosition);
        }


        public bool Equals(BoardPosition point)
        {
            return this.ArrayPosition.first == point.ArrayPosition.first && this.ArrayPosition.second == point.ArrayPosition.second;
        }

        public override string ToString()
        {
            // Column letter first, then the row number of the notation pair.
            return NotationPosition.second.ToString() + NotationPosition.first.ToString();
        }
    }
}
