/*
 * Turns one algebraic move token from a PGN game into a Move. It reads the check, mate, castling,
 * promotion, capture and disambiguation markers, then asks the current Chess position which piece
 * of the mover's colour fills the source square. ConvertNotationToMove does the parsing and hands
 * the source lookup to the GetPawnSource and GetNonPawnSource overloads, which query
 * chess.GetPiecePositions and chess.CanMakeMove. The Chess object must already hold the position
 * before this move, so callers convert a move, apply it, then alternate colour for the next one.
 * The lookup helpers return null when no candidate fits.
 */
using System;
using LanvoRio.Resx;
using System.Collections.Generic;
using Xamarin.Forms;

namespace LanvoRio.PGNViewer
{
    public class Converter
    {
        /// <summary>
        /// After PGNCore.Reverse the code reads the string from index 0 as an optional '#' or '+',
        /// then the destination row digit, then its column letter, then whatever is left. For
        /// example, a string reading '3fN' at that point gives destination row 3, column f, leaves
        /// 'N', and resolves the source through GetNonPawnSource by destination. An empty token
        /// throws on moveStr[0].
        /// </summary>
        public static Move ConvertNotationToMove(string moveStr, ref Chess chess, PieceColor color)
        {
            Move resultMove = new Move();
            resultMove.Color = color;
            // Later flags are combined into this starting value with |=, so one Movetype can carry
            // check or mate together with a capture kind, castling or promotion.
            resultMove.Movetype = MoveType.Normal;
            moveStr = moveStr.Trim();
            //Reverse algebraic notation
            moveStr = PGNCore.Reverse(moveStr);
            // The suffix is removed so that index 0 becomes the destination row digit for the
            // branches below.
            if (moveStr[0].Equals('#'))
            {
                resultMove.Movetype = MoveType.Mate;
                moveStr = moveStr.Remove(0, 1);
            }
            else if (moveStr[0].Equals('+'))
            {
                resultMove.Movetype = MoveType.Check;
                moveStr = moveStr.Remove(0, 1);
            }
            //Check for en-passant!
            if (PGNCore.CheckEnPassant(ref moveStr))
                resultMove.Movetype |= MoveType.EnPassant;
            
			// Castling sets only the flag, so Source and Destination stay unset for these moves.
			// ToUpper also accepts a lowercase letter o.
			if (moveStr.ToUpper().Equals("O-O"))
            {
                resultMove.Movetype |= MoveType.KingSideCastling;
            }
            else if (moveStr.ToUpper().Equals("O-O-O"))
            {
                resultMove.Movetype |= MoveType.QueenSideCastling;
            }
            else if (moveStr.Contains("="))
            {
                resultMove.Movetype |= MoveType.Promotion;
                // Here moveStr[0] is the promotion piece and moveStr[1] is '='. Example: 'Q=8e'
                // for White gives PromType from 'Q', destination row 8, column e and an empty
                // remainder, so the source is row 7, column e. For Black the source is one row
                // higher. A remainder such as 'xd' takes the source column from its last
                // character.
                resultMove.PromType = PGNCore.ConvertToPieceType(moveStr[0]);
                //remove promotion sign!
                moveStr = moveStr.Remove(0, 2);
                int destRow = Convert.ToInt32(Char.GetNumericValue(moveStr[0]));
                char destCol = moveStr[1];
                resultMove.Destination = new BoardPosition(destRow, destCol);
                moveStr = moveStr.Remove(0, 2);
                //there is no place for hitting!
                if (moveStr.Equals(System.String.Empty) && color == PieceColor.Black)
                    resultMove.Source = new BoardPosition(destRow + 1, destCol);
                else if (moveStr.Equals(System.String.Empty) && color == PieceColor.White)
                    resultMove.Source = new BoardPosition(destRow - 1, destCol);
                //there is a place for hitting
                else if (!moveStr.Equals(System.String.Empty) && color == PieceColor.Black)
                    resultMove.Source = new BoardPosition(destRow + 1, moveStr[moveStr.Length - 1]);
                else
                    resultMove.Source = new BoardPosition(destRow - 1, moveStr[moveStr.Length - 1]);
            }
			else
			{
				// Once the destination is removed, the length and shape of the remainder pick one
				// of the cases below. A remainder of any other length leaves Source unset.
				int destinationRow = Convert.ToInt32(Char.GetNumericValue(moveStr[0]));
				char destinationColumn = moveStr[1];
				resultMove.Destination = new BoardPosition(destinationRow, destinationColumn);
				//remove destination position.
				moveStr = moveStr.Remove(0, 2);
				//Need Only Position, Pawn Move
				if (moveStr.Length == 0)
				{
					// An empty remainder means a plain pawn advance on the destination's column.
					resultMove.Source = GetPawnSource(resultMove.Destination, color, ref chess);
				}
				else if (moveStr.Length == 1)
				{
					// A single remaining character is the piece letter, and any piece of that type
					// that can reach the destination is taken.
					resultMove.Source = GetNonPawnSource(ref chess, color, PGNCore.ConvertToPieceType(moveStr[0]), resultMove.Destination);
				}
				else if (moveStr.Length == 2 && moveStr[0] == 'x')
				{
				    // A lowercase letter after 'x' is the capturing pawn's file. En passant is
				    // decided by asking chess, because the destination square alone does not show
				    // it.
				    if (!Char.IsUpper(moveStr[1]))
				    {
				        resultMove.Source = GetPawnSource(color, ref chess, moveStr[1], resultMove.Destination);
				        if (chess.CheckEnPassant(resultMove))
				            resultMove.Movetype |= MoveType.EnPassant;
				    }
				    else
				    {
				        resultMove.Source = GetNonPawnSource(ref chess, color, PGNCore.ConvertToPieceType(moveStr[1]), resultMove.Destination);
				    }
				}
				else if (moveStr.Length == 2 && moveStr[0] != 'x' && !Char.IsDigit(moveStr[0]))
				{
					// File disambiguation: '7dbN' leaves 'bN', which means the knight standing on
					// column b.
					resultMove.Source = GetNonPawnSource(ref chess, color, PGNCore.ConvertToPieceType(moveStr[1]),
						moveStr[0]);
				}
				else if (moveStr.Length == 2 && moveStr[0] != 'x' && Char.IsDigit(moveStr[0]))
				{
					// Rank disambiguation: a remainder like '1R' means the rook standing on row 1.
					resultMove.Source = GetNonPawnSource(ref chess, color, PGNCore.ConvertToPieceType(moveStr[1]),
						Convert.ToInt32(Char.GetNumericValue(moveStr[0])));
				}
				else if (moveStr.Length == 3)
				{
					// Three characters, for example 'xbN': index 1 gives the origin file or row
					// and index 2 the piece letter. Index 0 is not inspected.
					if (!Char.IsDigit(moveStr[1]))
						resultMove.Source = GetNonPawnSource(ref chess, color, PGNCore.ConvertToPieceType(moveStr[2]),
							moveStr[1]);
					else
						resultMove.Source = GetNonPawnSource(ref chess, color, PGNCore.ConvertToPieceType(moveStr[2]),
							Convert.ToInt32(Char.GetNumericValue(moveStr[1])));
				}
			}
            return resultMove;
        }

        /// <summary>
        /// Filters this colour's pawns to the destination's column. A sole candidate is returned
        /// without a legality check. Otherwise the last candidate that passes CanMakeMove with
        /// Normal wins, and the result is null when none does, including when there are no pawns.
        /// </summary>
        public static BoardPosition GetPawnSource(BoardPosition dest, PieceColor color, ref Chess chess)
        {
            //there is only a position!
            List<BoardPosition> source = chess.GetPiecePositions(color, PieceType.Pawn);
            source = PGNCore.FindByColumn(source, dest.NotationPosition.second);
            if (source.Count == 1)
                return source[0];
            BoardPosition correctMove = null;
            foreach (BoardPosition item in source)
            {
                if (chess.CanMakeMove(item, dest, MoveType.Normal))
                    correctMove = item;
            }
            return correctMove;
        }

        /// <summary>
        /// Same search as the advance overload, but it filters pawns by their origin file and tests
        /// each one with MoveType.Capture.
        /// </summary>
        public static BoardPosition GetPawnSource(PieceColor color, ref Chess chess, char col, BoardPosition dest)
        {
            //bxc6  b pawn on c6
            //only the column symbol is defined.

            List<BoardPosition> source = chess.GetPiecePositions(color, PieceType.Pawn);
            source = PGNCore.FindByColumn(source, col);
            if (source.Count == 1)
                return source[0];
            BoardPosition correctMove = null;
            foreach (BoardPosition item in source)
            {
                if (chess.CanMakeMove(item, dest, MoveType.Capture))
                    correctMove = item;
            }
            return correctMove;
        }

        /// <summary>
        /// A sole piece of the type is returned unchecked. Otherwise the first one that CanMakeMove
        /// accepts with Normal is returned, so captures written with 'x' are also tested with
        /// Normal here.
        /// </summary>
        public static BoardPosition GetNonPawnSource(ref Chess chess, PieceColor color, PieceType type, BoardPosition destination)
        {
            List<BoardPosition> source = chess.GetPiecePositions(color, type);
            if (source.Count == 1)
                return source[0];
            foreach (var item in source)
            {
                if (chess.CanMakeMove(item, destination, MoveType.Normal))
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Returns the first piece whose column matches, without any reachability check. A sole
        /// piece is returned even if its column differs.
        /// </summary>
        public static BoardPosition GetNonPawnSource(ref Chess chess, PieceColor color, PieceType type, char col)
        {
            List<BoardPosition> source = chess.GetPiecePositions(color, type);
            if (source.Count == 1)
                return source[0];
            foreach (var item in source)
            {
                if (item.NotationPosition.second == col)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Same as the column overload, but it matches NotationPosition.first against the given
        /// row.
        /// </summary>
        public static BoardPosition GetNonPawnSource(ref Chess chess, PieceColor color, PieceType type, int row)
        {
            List<BoardPosition> source = chess.GetPiecePositions(color, type);
            if (source.Count == 1)
                return source[0];
            foreach (var item in source)
            {
                if (item.NotationPosition.first == row)
                    return item;
            }
            return null;
        }
    }
}
