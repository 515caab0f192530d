/*
 * Holds one line's start and end numbers for three levels; nothing checks that an end follows its
 * start.
 */
namespace LanvoRio.Config
{
    public class LevelRange
    {
        public int Line { get; set; }
        public int Level1Initnumber { get; set; }
        public int Level1Endnumber { get; set; }
        public int Level2Initnumber { get; set; }
        public int Level2Endnumber { get; set; }
        public int Level3Initnumber { get; set; }
        public int Level3Endnumber { get; set; }
    }
}
