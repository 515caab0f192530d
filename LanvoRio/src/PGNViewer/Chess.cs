/*
 * Keeps an 8×8 array of Piece objects, with black's back rank on row 0 and white's on row 7. It
 * applies moves to that array and answers questions about where a piece may go. The move
 * generators collect candidate squares per piece type, mostly by marking a BitBoard and listing
 * its marked squares, and CanMakeMove then looks for the destination among them. MakeMove updates
 * the array according to the move's type flags and records the last source and destination. The
 * bounds and occupancy checks (CanBeMoved, CanBeCaptured, IsCellEmpty) are shared by every
 * generator.
 */
using System;
using System.Collections.Generic;

namespace LanvoRio.PGNViewer
{
    public class Chess
    {
        /// <summary>
        /// Once InitializeTable has run, every cell holds a Piece object, with an EMPTY-typed one
        /// for a vacant square. Other methods read .Type with no null check.
        /// </summary>
        private Piece[,] board;
        /// <summary>
        /// Set by MakeMove to the square the move started from; for castling this is the king's
        /// square. Null after InitializeTable.
        /// </summary>
        private BoardPosition lastSource;
        private BoardPosition lastDestination;


        public Chess()
        {
            board = new Piece[8, 8];
            // Must run before any query, because every square needs a Piece in it.
            InitializeTable();
        }

        /// <summary>
        /// Reads and writes through the position's array coordinates. Only the array's own bounds
        /// check applies.
        /// </summary>
        public Piece this[BoardPosition index]
        {
            get
            {
                return board[index.ArrayPosition.first, index.ArrayPosition.second];
            }
            set
            {
                int row = index.ArrayPosition.first;
                int col = index.ArrayPosition.second;
                board[row, col] = value;
            }
        }

        /// <summary>
        /// No range check of its own, so coordinates outside 0..7 throw IndexOutOfRangeException.
        /// </summary>
        public Piece this[int row, int col]
        {
            get
            {
                return board[row, col];
            }
            set
            {
                board[row, col] = value;
            }
        }

        /// <summary>
        /// Returns the internal array itself, so writes through it change this board.
        /// </summary>
        public Piece[,] Board
        {
            get
            {
                return board;
            }
        }

        public BoardPosition LastSource
        {
            get 
			{ 
				return lastSource; 
			}
        }

        public BoardPosition LastDestination
        {
            get 
			{ 
				return lastDestination;
			}
        }

        /// <summary>
        /// Scans in row-major order and returns new BoardPosition objects for squares whose piece
        /// matches via Piece.Equals(type, color). Returns an empty list if none match.
        /// </summary>
        public List<BoardPosition> GetPiecePositions(PieceColor color, PieceType type)
        {
            List<BoardPosition> list = new List<BoardPosition>();
            for (int i = 0; i < 8; ++i)
            {
                for (int j = 0; j < 8; ++j)
                {
                    if (board[i, j].Equals(type, color))
                    {
                        list.Add(new BoardPosition(i, j));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Builds the candidate squares for the piece at source and reports whether destination is
        /// among them, comparing array coordinates only.
        /// </summary>
        public bool CanMakeMove(BoardPosition source, BoardPosition destination, MoveType mtype)
        {
            PieceType type = this[source].Type;
            List<BoardPosition> positions = null;

            switch (type)
            {
                case PieceType.Bishop:
                    positions = GetBishopPositions(source);
                    break;
                case PieceType.Rook:
                    positions = GetRookPositions(source);
                    break;
                case PieceType.Knight:
                    positions = GetKnightPositions(source);
                    break;
                case PieceType.Queen:
                    // A queen's candidates are the rook rays with the bishop rays appended to the
                    // same list.
                    positions = GetRookPositions(source);
                    positions.AddRange(GetBishopPositions(source));
                    break;
                case PieceType.Pawn:
                    {
                        // Pawns use forward steps for a normal move and diagonal captures for any
                        // other move type, so the caller's move type decides which set is tested.
                        if (mtype == MoveType.Normal)
                        {
                            positions = GetPawnPositions(source);
                        }
                        else
                        {
                            positions = GetCapturePositions(source);
                        }

                        break;
                    }
                default:
                    break;
            }

            foreach (BoardPosition pos in positions)
            {
                if (pos.Equals(destination))
                {
                    return true;
                }
            }
            return false;
        }

        public void MovePiece(BoardPosition source, BoardPosition destination)
        {
            // The destination now refers to the same Piece object that stood on source, and source
            // gets a fresh EMPTY piece. Whatever stood on the destination is overwritten, which is
            // how a capture happens.
            this[destination] = this[source];
            this[source] = new Piece(PieceType.EMPTY);
        }

        public void MakeMove(Move move)
        {
            // Picks one branch by testing the move-type flags in a fixed order: king-side
            // castling, queen-side castling, promotion, en passant, then a plain move. A move
            // whose flags combine several of these takes the first matching branch.
            if ((move.Movetype & MoveType.KingSideCastling) == MoveType.KingSideCastling)
            {
                BoardPosition dest_king = null;
                BoardPosition dest_rook = null;
                BoardPosition source_king = null;
                BoardPosition source_rook = null;
                int row;
                if (move.Color == PieceColor.White)
                    row = 7; //make the white castled, the first row is the 7th indeed
                else
                    row = 0;
                
                // King-side: the king goes from column 4 to 6 and the rook from column 7 to 5. For
                // white this is (7,4)→(7,6) and (7,7)→(7,5). Only the king's move is recorded as
                // the last move.
                dest_king = new BoardPosition(row, 6);
                dest_rook = new BoardPosition(row, 5);
                source_king = new BoardPosition(row, 4);
                source_rook = new BoardPosition(row, 7);

                this.MovePiece(source_king, dest_king);
                this.MovePiece(source_rook, dest_rook);
                lastSource = source_king;
                lastDestination = dest_king;
            }
            else if ((move.Movetype & MoveType.QueenSideCastling) == MoveType.QueenSideCastling)
            {
                
                BoardPosition dest_king = null;
                BoardPosition dest_rook = null;
                BoardPosition source_king = null;
                BoardPosition source_rook = null;
                int row;

                if (move.Color == PieceColor.White)
                    row = 7; //make the white castled, the first row is the 7th indeed
                else
                    row = 0;

                // Queen-side: the king goes from column 4 to 2 and the rook from column 0 to 3.
                // For black this is (0,4)→(0,2) and (0,0)→(0,3).
                dest_king = new BoardPosition(row, 2);
                dest_rook = new BoardPosition(row, 3);
                source_king = new BoardPosition(row, 4);
                source_rook = new BoardPosition(row, 0);

                this.MovePiece(source_king, dest_king);
                this.MovePiece(source_rook, dest_rook);
                lastSource = source_king;
                lastDestination = dest_king;
            }
            else if ((move.Movetype & MoveType.Promotion) == MoveType.Promotion)
            {
                // A new Piece of the promotion type and the mover's color is placed on the
                // destination. The source piece object is then retyped EMPTY in place rather than
                // replaced.
                this.SetPiece(move.Destination, new Piece(move.PromType, move.Color));
                this[move.Source].Type = PieceType.EMPTY;
                lastSource = move.Source;
                lastDestination = move.Destination;
            }
            else if ((move.Movetype & MoveType.EnPassant) == MoveType.EnPassant)
            {               
                // The captured pawn sits on the mover's starting row and the destination column.
                // For example, a white pawn moving (3,4)→(2,5) first empties the piece at (3,5),
                // then steps onto the empty destination.
                int sourcerow = move.Source.ArrayPosition.first;
                int destcol = move.Destination.ArrayPosition.second;
                BoardPosition captured = new BoardPosition(sourcerow, destcol);
                this[captured].Type = PieceType.EMPTY;
                MovePiece(move.Source, move.Destination);
                lastSource = move.Source;
                lastDestination = move.Destination;
            }
            else
            {
                MovePiece(move.Source, move.Destination);
                lastSource = move.Source;
                lastDestination = move.Destination;
            }
        }

        public bool CheckEnPassant(Move move)
        {
            // True only when the piece at source is a pawn and the destination square is empty;
            // nothing else about the move is checked.
            if (this[move.Source].Type != PieceType.Pawn)
                return false;
            if (!IsCellEmpty(move.Destination)) //a simple pawn move can be played only
                return false;

            return true;
        }

        /// <summary>
        /// Tries all eight L-shaped offsets. CanBeMoved returns false off the board and the
        /// BitBoard setter drops off-board writes, so edge squares need no special case. Example: a
        /// white knight on (7,1) in the starting position gets only (5,0) and (5,2), because (6,3)
        /// holds a white pawn and the other five offsets are off the board.
        /// </summary>
        public List<BoardPosition> GetKnightPositions(BoardPosition source)
        {
            int row = source.ArrayPosition.first;
            int col = source.ArrayPosition.second;
            PieceColor op = GetOpponentColor(source);
            BitBoard mboard = new BitBoard();
            mboard[row-2, col-1] = CanBeMoved(row-2, col-1, op);
            mboard[row-2, col+1] = CanBeMoved(row-2, col+1, op);
            mboard[row+2, col-1] = CanBeMoved(row+2, col-1, op);
            mboard[row+2, col+1] = CanBeMoved(row+2, col+1, op);

            mboard[row-1, col-2] = CanBeMoved(row-1, col-2, op);
            mboard[row-1, col+2] = CanBeMoved(row-1, col+2, op);
            mboard[row+1, col-2] = CanBeMoved(row+1, col-2, op);
            mboard[row+1, col+2] = CanBeMoved(row+1, col+2, op);

            return mboard.GetMarkedPositions();
        }

        /// <summary>
        /// Forward steps only, into empty squares. d is -1 for white (toward row 0) and +1 for
        /// black. Example: a white pawn on (6,4) gets (5,4), and, since row 6 is its starting row,
        /// also (4,4) when both squares are empty.
        /// </summary>
        public List<BoardPosition> GetPawnPositions(BoardPosition source)
        {
            List<BoardPosition> prom = new List<BoardPosition>();
            PieceColor op = GetOpponentColor(source);
            PieceColor pl = this[source].Color;
            int row = source.ArrayPosition.first;
            int col = source.ArrayPosition.second;
            bool bFirst = IsFirstPawnMove(source, pl);
            int d = 1;
            if (pl == PieceColor.White)
                d = -1;
            if (CanBeMoved(row + d, col))
            {
                prom.Add(new BoardPosition(row+d, col));
            }

            if (bFirst)
            {
                // The two-square step also needs the square in between to be empty, so a blocked
                // pawn cannot jump over it.
                if (CanBeMoved(row + 2*d, col) && CanBeMoved(row+d, col))
                {
                    prom.Add(new BoardPosition(row+2*d, col));
                }
            }
            return prom;
        }

        /// <summary>
        /// Returns only the two forward diagonals that hold a capturable opponent piece. En passant
        /// targets are empty squares, so they never appear here.
        /// </summary>
        public List<BoardPosition> GetCapturePositions(BoardPosition source)
        {
            List<BoardPosition> capture = new List<BoardPosition>();
            PieceColor op = GetOpponentColor(source);
            PieceColor pl = this[source].Color;
            int row = source.ArrayPosition.first;
            int col = source.ArrayPosition.second;
            if (pl == PieceColor.White)
            {
                if (CanBeCaptured(row - 1, col - 1, op))
                {
                    capture.Add(new BoardPosition(row - 1, col - 1));
                }

                if (CanBeCaptured(row - 1, col + 1, op))
                {
                    capture.Add(new BoardPosition(row - 1, col + 1));
                }
            }
            else
            {
                if (CanBeCaptured(row + 1, col - 1, op))
                {
                    capture.Add(new BoardPosition(row + 1, col - 1));
                }

                if (CanBeCaptured(row + 1, col + 1, op))
                {
                    capture.Add(new BoardPosition(row + 1, col + 1));
                }
            }

            return capture;
        }

        /// <summary>
        /// Each ray walks outward until CanBeMoved fails. A square with an opponent piece passes
        /// the check and ends the ray, so no square beyond it is marked.
        /// </summary>
        public List<BoardPosition> GetRookPositions(BoardPosition source)
        {
            int i;
            int row = source.ArrayPosition.first;
            int col = source.ArrayPosition.second;
            PieceColor op = GetOpponentColor(source);
            BitBoard mboard = new BitBoard();
            // bLoop ends the current ray; it is reset before each of the four rays, and i restarts
            // at 1 each time.
            bool bLoop = false;
            //left
            for (i = 1; !bLoop; i++)
            {
                if (CanBeMoved(row, col - i, op))
                {
                    mboard[row, col - i] = true;
                    // An occupied square that passed CanBeMoved holds an opponent piece, so it
                    // stays marked but ends the ray. A king square of either color fails
                    // CanBeMoved, so it is never marked and also ends the ray.
                    bLoop = !IsCellEmpty(row, col - i);
                }
                else
                    bLoop = true;
            }

            //right
            bLoop = false;
            for (i = 1; !bLoop; i++)
            {
                if (CanBeMoved(row, col + i, op))
                {
                    mboard[row, col + i] = true;
                    bLoop = !IsCellEmpty(row, col + i);
                }
                else
                    bLoop = true;
            }
            //up
            bLoop = false;
            for (i = 1; !bLoop; i++)
            {
                if (CanBeMoved(row - i, col, op))
                {
                    mboard[row - i, col] = true;
                    bLoop = !IsCellEmpty(row - i, col);
                }
                else
                    bLoop = true;
            }

            //down
            bLoop = false;
            for (i = 1; !bLoop; i++)
            {
                if (CanBeMoved(row + i, col, op))
                {
                    mboard[row + i, col] = true;
                    bLoop = !IsCellEmpty(row + i, col);
                }
                else
                    bLoop = true;
            }


            return mboard.GetMarkedPositions();
        }


        /// <summary>
        /// Same ray walk as the rook, along the four diagonals, also ending at an opponent piece.
        /// </summary>
        public List<BoardPosition> GetBishopPositions(BoardPosition source)
        {
            int i;
            int row = source.ArrayPosition.first;
            int col = source.ArrayPosition.second;
            PieceColor op = GetOpponentColor(source);
            BitBoard bboard = new BitBoard();
            bool bLoop = false;

            //left up
            for (i = 1; !bLoop; i++)
            {
                // Each diagonal step changes row and column by one. The "up" rays decrease the row
                // index, toward row 0.
                if (CanBeMoved(row - i, col - i, op))
                {
                    bboard[row - i, col - i] = true;
                    bLoop = !IsCellEmpty(row - i, col - i);
                }
                else
                    bLoop = true;
            }

            //right up
            bLoop = false;
            for (i = 1; !bLoop; i++)
            {
                if (CanBeMoved(row - i, col + i, op))
                {
                    bboard[row - i, col + i] = true;
                    bLoop = !IsCellEmpty(row - i, col + i);
                }
                else
                    bLoop = true;
            }
            //left down
            bLoop = false;
            for (i = 1; !bLoop; i++)
            {
                if (CanBeMoved(row + i, col - i, op))
                {
                    bboard[row + i, col - i] = true;
                    bLoop = !IsCellEmpty(row + i, col - i);
                }
                else
                    bLoop = true;
            }

            //right down
            bLoop = false;
            for (i = 1; !bLoop; i++)
            {
                if (CanBeMoved(row + i, col + i, op))
                {
                    bboard[row + i, col + i] = true;
                    bLoop = !IsCellEmpty(row + i, col + i);
                }
                else
                    bLoop = true;
            }

            // Marks from all four diagonals come back together in row-major order, not grouped by
            // direction.
            return bboard.GetMarkedPositions();
        }

        /// <summary>
        /// Reads the piece's Type directly, so the coordinates must be on the board and the cell
        /// must be non-null.
        /// </summary>
        public bool IsCellEmpty(int row, int col)
        {
            return (this.board[row, col].Type == PieceType.EMPTY);
        }

        public bool IsCellEmpty(BoardPosition pos)
        {
            return IsCellEmpty(pos.ArrayPosition.first, pos.ArrayPosition.second);
        }

        /// <summary>
        /// Destination test for sliding and knight moves: the square must be on the board and
        /// either empty or holding an opponent piece. The bounds check comes first, because
        /// IsCellEmpty would otherwise index outside the array.
        /// </summary>
        public bool CanBeMoved(int row, int col, PieceColor opponent)
        {
            if (row < 0 || row > 7 || col < 0 || col > 7)
                return false;
            if (!IsCellEmpty(row, col) && board[row, col].Color != opponent)
                return false;
            // Only empty squares and opponent pieces reach this check, so it keeps an opponent
            // king from ever being a destination.
            if (board[row, col].Type == PieceType.King)
                return false;
            return true;
        }

        /// <summary>
        /// Stricter test used for pawn forward steps: the square must be on the board and empty, so
        /// captures are never allowed.
        /// </summary>
        public bool CanBeMoved(int row, int col)
        {
            if (row < 0 || row > 7 || col < 0 || col > 7)
                return false;

            return IsCellEmpty(row, col);
        }

        public bool CanBeCaptured(int row, int col, PieceColor opponent)
        {
            if (row < 0 || row > 7 || col < 0 || col > 7)
                return false;

            // The EMPTY check is needed because a vacant square's Piece still carries a Color
            // value, which could equal opponent.
            return this[row, col].Color == opponent && 
                this[row, col].Type != PieceType.EMPTY && 
                this[row, col].Type != PieceType.King;
        }

        /// <summary>
        /// Scans the rows strictly between the two, so neither end square, the mover's or the
        /// target's, is checked.
        /// </summary>
        public bool IsColumnBlocked(BoardPosition pos, int row)
        {
            //here we look for column row is row of destination and pos.ArrayPosition.first is the row of source
            int min = Math.Min(row, pos.ArrayPosition.first);
            // Example: source row 6 and target row 3 checks rows 4 and 5. Adjacent or equal rows
            // check nothing and return false.
            int max = Math.Max(row, pos.ArrayPosition.first);
            int col = pos.ArrayPosition.second;
            for (int i = min + 1; i < max; ++i)
            {
                if (!IsCellEmpty(i, col))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same scan between the two ends as IsColumnBlocked, along a row.
        /// </summary>
        public bool IsRowBlocked(BoardPosition pos, int col)
        {
            int min = Math.Min(col, pos.ArrayPosition.second);
            int max = Math.Max(col, pos.ArrayPosition.second);
            int row = pos.ArrayPosition.first;
            // Example: columns 0 and 3 check columns 1 and 2 on the source's row.
            for (int i = min + 1; i < max; ++i)
            {
                if (!IsCellEmpty(row, i))
                    return true;
            }
            return false;
        }

        public bool IsDiagonallyBlocked(BoardPosition source, int destRow, int destCol)
        {
            // Building dest throws for coordinates outside 0..7, before any direction is computed.
            BoardPosition dest = new BoardPosition(destRow, destCol);

            Direction d = PGNCore.FindDirection(source, dest);
            int rowIncr=0, colIncr=0;

            // The row distance doubles as the number of diagonal steps between the two squares.
            int min_row = Math.Min(source.ArrayPosition.first, dest.ArrayPosition.first);
            int max_row = Math.Max(source.ArrayPosition.first, dest.ArrayPosition.first);

            if (d == Direction.NONE)
                return false;

            // NORTH means a decreasing row index, toward black's side; without it the walk goes
            // toward higher rows. The column increases only when EAST is set.
            if ((d & Direction.NORTH) == Direction.NORTH)
            {
                rowIncr = -1;
            }
            else
            {
                rowIncr = 1;
            }
            if ((d & Direction.EAST) == Direction.EAST)
            {
                colIncr = 1;
            }
            else
            {
                colIncr = -1;
            }

            // Walks the diagonal from the source toward dest, over the squares between the two.
            for (int i = 1; i < max_row - min_row; i++) 
            {
                // Example: from (7,2) to (4,5), if reported as NORTH and EAST, the row distance is
                // 3 and the squares checked are (6,3) and (5,4).
                if (!IsCellEmpty(source.ArrayPosition.first + i * rowIncr, source.ArrayPosition.second + i * colIncr))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Fills every square with an EMPTY piece first so no cell is null. Then places the
        /// standard setup: black on rows 0–1 and white on rows 6–7, with queens on column 3 and
        /// kings on column 4. Also clears the last-move record.
        /// </summary>
        public void InitializeTable()
        {
            for (int i = 0; i < 8; ++i)
            {
                for (int j = 0; j < 8; ++j)
                {
                    SetPiece(new BoardPosition(i, j), new Piece(PieceType.EMPTY));
                }
            }

            SetPiece(new BoardPosition(7, 4), new Piece(PieceType.King, PieceColor.White));
            SetPiece(new BoardPosition(0, 4), new Piece(PieceType.King, PieceColor.Black));

            SetPiece(new BoardPosition(7, 3), new Piece(PieceType.Queen, PieceColor.White));
            SetPiece(new BoardPosition(0, 3), new Piece(PieceType.Queen, PieceColor.Black));

            SetPiece(new BoardPosition(0, 0), new Piece(PieceType.Rook, PieceColor.Black));
            SetPiece(new BoardPosition(0, 7), new Piece(PieceType.Rook, PieceColor.Black));
            SetPiece(new BoardPosition(7, 0), new Piece(PieceType.Rook, PieceColor.White));
            SetPiece(new BoardPosition(7, 7), new Piece(PieceType.Rook, PieceColor.White));

            SetPiece(new BoardPosition(0, 1), new Piece(PieceType.Knight, PieceColor.Black));
            SetPiece(new BoardPosition(0, 6), new Piece(PieceType.Knight, PieceColor.Black));
            SetPiece(new BoardPosition(7, 1), new Piece(PieceType.Knight, PieceColor.White));
            SetPiece(new BoardPosition(7, 6), new Piece(PieceType.Knight, PieceColor.White));

            SetPiece(new BoardPosition(0, 2), new Piece(PieceType.Bishop, PieceColor.Black));
            SetPiece(new BoardPosition(0, 5), new Piece(PieceType.Bishop, PieceColor.Black));
            SetPiece(new BoardPosition(7, 2), new Piece(PieceType.Bishop, PieceColor.White));
            SetPiece(new BoardPosition(7, 5), new Piece(PieceType.Bishop, PieceColor.White));

            for (int i = 0; i < 8; ++i)
            {
                SetPiece(new BoardPosition(1, i), new Piece(PieceType.Pawn, PieceColor.Black));
                SetPiece(new BoardPosition(6, i), new Piece(PieceType.Pawn, PieceColor.White));
            }
            lastSource = lastDestination = null;
        }

        /// <summary>
        /// Writes the cell directly, with no legality check and no update of the last-move record.
        /// </summary>
        public void SetPiece(BoardPosition pos, Piece piece)
        {
            board[pos.ArrayPosition.first, pos.ArrayPosition.second] = piece;
        }

        public PieceColor GetOpponentColor(BoardPosition source)
        {
            // Any color other than White yields White, including whatever color an empty square
            // carries.
            if (this[source].Color == PieceColor.White)
                return PieceColor.Black;
            else
                return PieceColor.White;
        }

        /// <summary>
        /// Decides by the starting row alone, 6 for white and 1 for black, so any pawn standing
        /// there counts as not yet moved.
        /// </summary>
        public static bool IsFirstPawnMove(BoardPosition source, PieceColor mover)
        {
            if ((mover == PieceColor.White && source.ArrayPosition.first == 6)
                    || (mover == PieceColor.Black && source.ArrayPosition.first == 1))
                return true;
            return false;
        }

    }

}
