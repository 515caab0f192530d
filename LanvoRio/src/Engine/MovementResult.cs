/*
 * Carries a move's outcome: success with a default message until changed, plus whether a piece was
 * captured and which one.
 */
namespace LanvoRio.Engine
{
    public class MovementResult
    {
        public MovementResult()
        {
            this.IsSuccess = true;
            this.Description = "The movement is correct.";
        }

        public bool IsSuccess { get; set; }

        public string Description { get; set; }

        public bool Ate { get; set; }

        public Piece AtePiece { get; set; }
    }
}
