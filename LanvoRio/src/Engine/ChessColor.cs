/*
 * Names the two sides, with White as 0 and Black as 1.
 */
#define XAMARIN 



namespace LanvoRio.Engine

{
  public enum ChessColor
  {
    White=0,
    Black=1
  }

}
