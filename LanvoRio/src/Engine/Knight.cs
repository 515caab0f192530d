/*
 * Knight moves are eight rules, each pairing an X offset of ±1 or ±2 with a Y offset of the other
 * size.
 */
namespace LanvoRio.Engine
{
  public class Knight : Piece
  {
    public Knight(ChessColor color) : base(color)
    {
    }

    public override void InitializeRules()
    {
      // From (1,0) this rule accepts only (2,2); the first four rules step two along Y, the last
      // four step two along X.
      this.Rules.Add(new Rule(
        m1 => m1.EndX == m1.StartX + 1,
        m2 => m2.EndY == m2.StartY + 2
        ));
      this.Rules.Add(new Rule(
        m3 => m3.EndX == m3.StartX - 1,
        m4 => m4.EndY == m4.StartY + 2
        ));
      this.Rules.Add(new Rule(
        m5 => m5.EndX == m5.StartX - 1,
        m6 => m6.EndY == m6.StartY - 2
        ));
      this.Rules.Add(new Rule(
        m7 => m7.EndX == m7.StartX + 1,
        m8 => m8.EndY == m8.StartY - 2
        ));
      this.Rules.Add(new Rule(
        m9 => m9.EndX == m9.StartX + 2,
        m10 => m10.EndY == m10.StartY + 1
        ));
      this.Rules.Add(new Rule(
        m11 => m11.EndX == m11.StartX + 2,
        m12 => m12.EndY == m12.StartY - 1
        ));
      this.Rules.Add(new Rule(
        m13 => m13.EndX == m13.StartX - 2,
        m14 => m14.EndY == m14.StartY + 1
        ));
      this.Rules.Add(new Rule(
        m15 => m15.EndX == m15.StartX - 2,
        m16 => m16.EndY == m16.StartY - 1
        ));
    }

    public override string ToStrPiece()
    {
      return "N";
    }
  }
}
