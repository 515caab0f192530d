/*
 * Queen moves are the bishop's two diagonal rules plus the rook's two straight rules.
 */
namespace LanvoRio.Engine
{
  public class Queen : Piece
  {
    public Queen(ChessColor color) : base(color) { }

    public override void InitializeRules()
    {
      this.Rules.Add(new Rule(
        m1 => (m1.StartX - m1.EndX) == m1.StartY - m1.EndY
        ));

      this.Rules.Add(new Rule(
        m2 => (m2.StartX - m2.EndX) == -(m2.StartY - m2.EndY)
        ));

      // Same file: (3,0) to (3,7) passes here whatever the distance.
      this.Rules.Add(new Rule(
        m3 => m3.EndX == m3.StartX
        ));

      this.Rules.Add(new Rule(
        m4 => m4.EndY == m4.StartY
        ));
    }

    public override string ToStrPiece()
    {
      return "Q";
    }
  }
}
