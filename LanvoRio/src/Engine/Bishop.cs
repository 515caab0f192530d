/*
 * Bishop moves are two rules accepting moves whose X and Y offsets are equal or opposite, e.g.
 * (2,0) to (5,3).
 */
namespace LanvoRio.Engine
{
  public class Bishop : Piece
  {
    public Bishop(ChessColor color) : base(color)
    {
    }

    public override void InitializeRules()
    {
      this.Rules.Add(new Rule(
        m1 => (m1.StartX - m1.EndX) == m1.StartY - m1.EndY
        ));

      this.Rules.Add(new Rule(
        m2 => (m2.StartX - m2.EndX) == -(m2.StartY - m2.EndY)
        ));
    }

    public override string ToStrPiece()
    {
        return "B";
    }
  }
}
