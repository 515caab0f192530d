/*
 * Pawn moves are eight rules, four for White and four for Black, each starting with a colour check
 * so only one colour's half can pass for a given pawn. White advances towards higher Y and Black
 * towards lower Y, and WithEat chooses between straight advances and one-square diagonal captures.
 */
using LanvoRio.Engine;

namespace LanvoRio.Engine
{
  public class Pawn : Piece
  {
    public Pawn(ChessColor color) : base(color)
    {
    }

    public override void InitializeRules()
    {
      this.Rules.Add(new Rule(
        m1 => this.Color == ChessColor.White,
        m2 => m2.WithEat == false,
        m3 => m3.EndX == m3.StartX,
        m4 => m4.EndY == m4.StartY + 1
        ));
      this.Rules.Add(new Rule(
        m5 => this.Color == ChessColor.White,
        m6 => m6.WithEat == false,
        m7 => m7.StartY == 1,
        m8 => m8.EndX == m8.StartX,
        m9 => m9.EndY == m9.StartY + 2
        ));
      this.Rules.Add(new Rule(
        m10 => this.Color == ChessColor.White,
        m11 => m11.WithEat == true,
        m12 => m12.EndX == m12.StartX + 1,
        m13 => m13.EndY == m13.StartY + 1
      ));
      this.Rules.Add(new Rule(
        m14 => this.Color == ChessColor.White,
        m15 => m15.WithEat == true,
        m16 => m16.EndX == m16.StartX - 1,
        m17 => m17.EndY == m17.StartY + 1
      ));
      this.Rules.Add(new Rule(
        m18 => this.Color == ChessColor.Black,
        m19 => m19.WithEat == false,
        m20 => m20.EndX == m20.StartX,
        m21 => m21.EndY == m21.StartY - 1));
      this.Rules.Add(new Rule(
        m22 => this.Color == ChessColor.Black,
        m23 => m23.WithEat == false,
        m24 => m24.StartY == 6,
        m25 => m25.EndX == m25.StartX,
        m26 => m26.EndY == m26.StartY - 2
        ));
      this.Rules.Add(new Rule(
        m27 => this.Color == ChessColor.Black,
        m28 => m28.WithEat == true,
        m29 => m29.EndX == m29.StartX + 1,
        m30 => m30.EndY == m30.StartY - 1
        ));
      this.Rules.Add(new Rule(
        m31 => this.Color == ChessColor.Black,
        m32 => m32.WithEat == true,
        m33 => m33.EndX == m33.StartX - 1,
        m34 => m34.EndY == m34.StartY - 1
      ));
    }

    public override string ToStrPiece()
    {
      return "";
    }
  }
}
