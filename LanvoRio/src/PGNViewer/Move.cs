/*
 * Carries the result of converting one move token: side, move flags, origin and target squares,
 * and promotion piece, all behind plain properties with no validation.
 */
using LanvoRio.Resx;
namespace LanvoRio.PGNViewer
{
    /// <summary>
    /// Represents a move on chess board.
    /// </summary>
	public class Move
	{
        /// <summary>
        /// Converter starts this at Normal and ORs in check, mate, castling, promotion and
        /// en-passant flags, so it can hold several at once.
        /// </summary>
        MoveType movetype;
		BoardPosition source;
		BoardPosition destination;
        PieceColor color;
        /// <summary>
        /// Only Converter's promotion branch assigns this field.
        /// </summary>
        PieceType promotionType;
        public PieceColor Color 
        {
            get { return color; }
            set { this.color = value; }
        }
        public MoveType Movetype
        {
            get { return movetype; }
            set { movetype = value; }
        }
        public BoardPosition Source
        {
            get { return source; }
            set { source = value; }
        }
        public BoardPosition Destination
        {
            get { return destination; }
            set { destination = value; }
        }
        public PieceType PromType
        {
            get { return promotionType; }
            set { promotionType = value; }
        }
	}
}
