/*
 * Rook moves are two rules: keep X unchanged to move along a file, or keep Y unchanged to move
 * along a rank.
 */
namespace LanvoRio.Engine
{
  public class Rook : Piece
  {
    public Rook(ChessColor color) : base(color)
    {
    }

    public override void InitializeRules()
    {
      this.Rules.Add(new Rule(
        m1 => m1.EndX == m1.StartX
        ));
      this.Rules.Add(new Rule(
        m2 => m2.EndY == m2.StartY
        ));
    }

    public override string ToStrPiece()
    {
        return "R";
    }
  }
}
