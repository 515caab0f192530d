namespace LanvoRio.Engine
{
  /// <summary>
  /// A move from (StartX, StartY) to (EndX, EndY); WithEat tells that it takes a piece.
  /// </summary>
  public class Movement
  {
    public int StartX { get; set; }
    public int StartY { get; set; }
    public int EndX { get; set; }
    public int EndY { get; set; }
    public bool WithEat { get; set; }
  }
}
