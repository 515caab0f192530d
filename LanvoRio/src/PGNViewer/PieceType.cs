/*
 * Six piece kinds numbered from 0, with EMPTY last at 6.
 */
namespace LanvoRio.PGNViewer
{
  public enum PieceType {
    Pawn,
    Bishop,
    Knight,
    Rook,
    Queen,
    King,
    EMPTY
  }
}
