using System.Collections.Generic;

namespace LanvoRio.Engine
{
  /// <summary>
  /// A piece of one colour with the movement rules its subclass adds in InitializeRules.
  /// </summary>
  public abstract class Piece
  {
    protected Piece(ChessColor color)
    {
      this.Color = color;
      this.Rules = new List<Rule>();
      this.InitializeRules();
    }

    public ChessColor Color { get; private set; }

    /// <summary>
    /// A move is valid for the piece when any one of these rules validates it.
    /// </summary>
    public List<Rule> Rules { get; private set; }

    public abstract void InitializeRules();

    public abstract string ToStrPiece();
  }
}
