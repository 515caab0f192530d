/*
 * King moves are eight rules, one per neighbouring square; each rule fixes both the X and the Y
 * offset, so it passes only a one-step move in that exact direction.
 */
namespace LanvoRio.Engine
{
  public class King : Piece
  {
    public King(ChessColor color) : base (color)
    {
    }

    public override void InitializeRules()
    {
      // From (4,4) only (5,5) satisfies both predicates; the next three rules cover the other
      // diagonals and the last four the straight steps.
      this.Rules.Add(new Rule(
        m1 => m1.EndX == m1.StartX + 1,
        m2 => m2.EndY == m2.StartY + 1
        ));
      this.Rules.Add(new Rule(
        m3 => m3.EndX == m3.StartX - 1,
        m4 => m4.EndY == m4.StartY - 1
        ));
      this.Rules.Add(new Rule(
        m5 => m5.EndX == m5.StartX - 1,
        m6 => m6.EndY == m6.StartY + 1 
        ));
      this.Rules.Add(new Rule(
        m7 => m7.EndX == m7.StartX + 1,
        m8 => m8.EndY == m8.StartY - 1
        ));
      this.Rules.Add(new Rule(
        m9 => m9.EndX == m9.StartX + 1,
        m10 => m10.EndY == m10.StartY
        ));
      this.Rules.Add(new Rule(
        m11 => m11.EndX == m11.StartX,
        m12 => m12.EndY == m12.StartY + 1
        ));
      this.Rules.Add(new Rule(
        m13 => m13.EndX == m13.StartX - 1,
        m14 => m14.EndY == m14.StartY
        ));
      this.Rules.Add(new Rule(
        m15 => m15.EndX == m15.StartX,
        m16 => m16.EndY == m16.StartY - 1
        ));
    }

    public override string ToStrPiece()
    {
      return "K";
    }
  }
}
