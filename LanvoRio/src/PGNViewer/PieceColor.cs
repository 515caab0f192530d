/*
 * Piece side where, unlike ChessColor, Black is 0 and White is 1.
 */
namespace LanvoRio.PGNViewer
{
	public enum PieceColor
	{
		Black,
		White
	}
}
