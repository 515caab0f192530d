/*
 * Holds app-wide settings in static members: two compile-time flags, four mutable game totals, a
 * notation-language enum and a table of chapter rows. The table is built by a private method that
 * fills a cached list of LevelRange objects on its first call. The public Ranges field captures
 * that list while the class initializes. In every column after row 0, each row starts at the value
 * where the row before it ended, so neighbouring rows share a boundary number. The last end value
 * of each column equals the matching total field, but nothing in the code links them, so editing
 * one means editing the other by hand.
 */
using System.Collections.Generic;

namespace LanvoRio.Config
{
    /// <summary>
    /// Static configuration shared across the app: build flags, total game counts per level and the
    /// table of game-number ranges for each chapter row.
    /// </summary>
    public class ConfigGames
    {
        /// <summary>
        /// Compile-time constants, so any code that branches on them is fixed at build time;
        /// changing them requires a rebuild of every assembly that reads them.
        /// </summary>
        public const bool SuiteVersion = true;
        public const bool IsBasic = true;
        
        #region Variables of levels
       /// <summary>
       /// Each level total is the last number of that level's column in Ranges, and the normal total
       /// is the number of records in the game file, 500. All are mutable statics, so any caller
       /// can overwrite them at runtime for the rest of the process.
       /// </summary>
       public static int totalgameslevel1 =150;
        /// <summary>
        /// 520 is the Level2Endnumber of row 37 and of every row after it. The level 2 spans along
        /// the way are 30 per row up to 120, then 20 (120 to 140), then 10 per row up to 200. After
        /// that come 30 (200 to 230), 20 per row up to 290, and 10 per row from 290 to 520.
        /// </summary>
        public static int totalgameslevel2 =520;
        /// <summary>
        /// 90671 is the Level3Endnumber of row 82, the last row. Level 3 spans vary from row to
        /// row: row 0 covers 1 to 7062, a width of 7061, and row 82 covers 90433 to 90671, a width
        /// of 238.
        /// </summary>
        public static int totalgameslevel3 = 90671;
        /// <summary>
        /// Unlike the three level totals, 500 is not the final end value of any column in Ranges.
        /// It only appears inside the table, as row 35's Level2Endnumber, so changing the table
        /// does not move this value.
        /// </summary>
        public static int totalgamesnormal = 500;
        #endregion

       

        /// <summary>
        /// Notation languages for piece letters. Values start at 1, so default(Pieces), which is 0,
        /// matches no named language. Persisted or compared numbers must keep these exact values;
        /// renumbering changes what a stored choice means.
        /// </summary>
        public enum Pieces
        {
            /// <summary>
            /// Members run from 1 to 15 with no gaps. Casting any int in that range gives a named
            /// member; casting any other int, 0 included, gives an unnamed value without an error,
            /// so use Enum.IsDefined to check a stored number before trusting it.
            /// </summary>
            Figurine=1,
            English=2,
            Spanish=3,
            French=4,
            German=5,
            Basque=6,
            Catalan=7,
            Galician=8,
            Italian=9,
            Chinese=10,
            Czech=11,
            Hindi=12,
            Polish=13,
            Romanian=14,
            /// <summary>
            /// This is the highest value, 15. Adding a new language at 16 or above leaves every
            /// existing number, and so every stored choice, unchanged.
            /// </summary>
            Ukranian=15
        }

     
        /// <summary>
        /// Cache for the range table; stays null until LoadLevels first runs.
        /// </summary>
        private static List<LevelRange> res;

        /// <summary>
        /// Builds the table once and returns the same list on every later call. Callers share and
        /// can mutate that single list, so any change made through Ranges is seen everywhere.
        /// </summary>
        private static List<LevelRange> LoadLevels()
        {
            // Only the first call fills the list; later calls skip straight to the return, so rows
            // are never added twice.
            if (res == null)
            {
                // The new list goes into the cache before any row is added, so res is non-null
                // from this point on. The Add calls below fill this same instance in place, and it
                // is the instance that gets returned.
                res = new List<LevelRange>();
                
                           // Each row's Line equals its index in the list, so Ranges[n].Line == n.
                           // Rows must stay in this order and keep that match if rows are inserted
                           // or removed.
                           res.Add(new LevelRange { Line = 0, Level1Initnumber = 1, Level1Endnumber = 20, Level2Initnumber = 1, Level2Endnumber = 30, Level3Initnumber = 1, Level3Endnumber = 7062 });
                           // This row shows the chain: each column starts where row 0 ended (20,
                           // 30, 7062). So row 0's level 1 span is 1 to 20, a width of 19, while
                           // row 1's is 20 to 40, a width of 20. A lookup must decide which row
                           // owns a shared boundary such as 20.
                           res.Add(new LevelRange { Line = 1, Level1Initnumber = 20, Level1Endnumber = 40, Level2Initnumber = 30, Level2Endnumber = 60, Level3Initnumber = 7062, Level3Endnumber = 14058 });
                           // Level 2 advances by 30 per row in rows 0 to 3 (for example 60 to 90
                           // here), while level 1 advances by 20.
                           res.Add(new LevelRange { Line = 2, Level1Initnumber = 40, Level1Endnumber = 60, Level2Initnumber = 60, Level2Endnumber =90, Level3Initnumber = 14058, Level3Endnumber = 19832 });
                           // Last row with the 20-game level 1 step and the 30-game level 2 step;
                           // row 4 narrows both.
                           res.Add(new LevelRange { Line = 3, Level1Initnumber = 60, Level1Endnumber = 80, Level2Initnumber = 90, Level2Endnumber = 120, Level3Initnumber = 19832, Level3Endnumber = 25125 });
                           // From this row the level 1 step drops from 20 to 10 games. Here 80 to
                           // 90 spans 10.
                           res.Add(new LevelRange { Line = 4, Level1Initnumber = 80, Level1Endnumber = 90, Level2Initnumber = 120, Level2Endnumber = 140, Level3Initnumber = 25125, Level3Endnumber = 29031 });
                           // Level 2 narrows to a 10-game step here (140 to 150), one row after
                           // level 1 did. Both columns then move by 10 per row until level 1 stops
                           // at 150 in row 10.
                           res.Add(new LevelRange { Line = 5, Level1Initnumber = 90, Level1Endnumber = 100, Level2Initnumber = 140, Level2Endnumber = 150, Level3Initnumber = 29031, Level3Endnumber = 31538 });
                           // Level 3 widths already vary a lot: this row spans 31538 to 32334, 796
                           // games, against 2507 in row 5 (29031 to 31538).
                           res.Add(new LevelRange { Line = 6, Level1Initnumber = 100, Level1Endnumber = 110, Level2Initnumber = 150, Level2Endnumber =160, Level3Initnumber = 31538, Level3Endnumber = 32334 });
                           res.Add(new LevelRange { Line = 7, Level1Initnumber = 110, Level1Endnumber = 120, Level2Initnumber = 160, Level2Endnumber =170, Level3Initnumber = 32334, Level3Endnumber = 34655 });
                           res.Add(new LevelRange { Line = 8, Level1Initnumber = 120, Level1Endnumber = 130, Level2Initnumber = 170, Level2Endnumber =180, Level3Initnumber = 34655, Level3Endnumber = 35520 });
                           res.Add(new LevelRange { Line = 9, Level1Initnumber = 130, Level1Endnumber = 140, Level2Initnumber = 180, Level2Endnumber =190, Level3Initnumber = 35520, Level3Endnumber = 36099 });
                           // Level 1 reaches 150 here, the value of totalgameslevel1, so this is
                           // the last row with a non-zero level 1 span (140 to 150).
                           res.Add(new LevelRange { Line = 10, Level1Initnumber = 140, Level1Endnumber = 150, Level2Initnumber = 190, Level2Endnumber =200, Level3Initnumber = 36099, Level3Endnumber = 38494 });
                           // From row 11 on, level 1 has Init equal to End, 150 to 150, so these
                           // chapters hold a zero-width level 1 span.
                           res.Add(new LevelRange { Line = 11, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 200, Level2Endnumber =230, Level3Initnumber = 38494, Level3Endnumber = 43580 });
                           // Level 2 runs at 20 per row from here to 290 (230 to 250 here), after
                           // the 30-game jump in row 11.
                           res.Add(new LevelRange { Line = 12, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 230, Level2Endnumber =250, Level3Initnumber = 43580, Level3Endnumber = 47156 });
                           res.Add(new LevelRange { Line = 13, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 250, Level2Endnumber =270, Level3Initnumber = 47156, Level3Endnumber = 50444 });
                           res.Add(new LevelRange { Line = 14, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 270, Level2Endnumber =290, Level3Initnumber = 50444, Level3Endnumber = 53217 });
                           // Level 2 returns to a 10-game step from this row (290 to 300). It
                           // keeps that step through row 37.
                           res.Add(new LevelRange { Line = 15, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 290, Level2Endnumber =300, Level3Initnumber = 53217, Level3Endnumber = 55050 });
                           res.Add(new LevelRange { Line = 16, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 300, Level2Endnumber =310, Level3Initnumber = 55050, Level3Endnumber = 56492 });
                           res.Add(new LevelRange { Line = 17, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 310, Level2Endnumber =320, Level3Initnumber = 56492, Level3Endnumber = 57927 });
                           res.Add(new LevelRange { Line = 18, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 320, Level2Endnumber =330, Level3Initnumber = 57927, Level3Endnumber = 59337 });
                           res.Add(new LevelRange { Line = 19, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 330, Level2Endnumber =340, Level3Initnumber = 59337, Level3Endnumber = 60411 });
                           res.Add(new LevelRange { Line = 20, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 340, Level2Endnumber =350, Level3Initnumber = 60411, Level3Endnumber = 61428 });
                           res.Add(new LevelRange { Line = 21, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 350, Level2Endnumber =360, Level3Initnumber = 61428, Level3Endnumber = 62396 });
                           res.Add(new LevelRange { Line = 22, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 360, Level2Endnumber = 370, Level3Initnumber = 62396, Level3Endnumber = 63298 });
                           res.Add(new LevelRange { Line = 23, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 370, Level2Endnumber =380, Level3Initnumber = 63298, Level3Endnumber = 64074 });
                           res.Add(new LevelRange { Line = 24, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 380, Level2Endnumber = 390, Level3Initnumber = 64074, Level3Endnumber = 64783 });
                           res.Add(new LevelRange { Line = 25, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 390, Level2Endnumber = 400, Level3Initnumber = 64783, Level3Endnumber = 65353 });
                           // Level 3 widths do not always shrink: row 25 spans 570 (64783 to
                           // 65353), this row 895 (65353 to 66248) and row 27 550 (66248 to
                           // 66798). Code that walks the rows should not assume widths decrease.
                           res.Add(new LevelRange { Line = 26, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 400, Level2Endnumber = 410, Level3Initnumber = 65353, Level3Endnumber = 66248 });
                           res.Add(new LevelRange { Line = 27, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 410, Level2Endnumber =420, Level3Initnumber = 66248, Level3Endnumber = 66798 });
                           res.Add(new LevelRange { Line = 28, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 420, Level2Endnumber = 430, Level3Initnumber = 66798, Level3Endnumber = 67135 });
                           res.Add(new LevelRange { Line = 29, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 430, Level2Endnumber =440, Level3Initnumber = 67135, Level3Endnumber = 67666 });
                           res.Add(new LevelRange { Line = 30, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 440, Level2Endnumber =450, Level3Initnumber = 67666, Level3Endnumber = 68109 });
                           // Here level 2 still advances (450 to 460) while level 1 is already
                           // fixed at 150. This shows the columns end at different rows and have
                           // to be read independently.
                           res.Add(new LevelRange { Line = 31, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 450, Level2Endnumber =460, Level3Initnumber = 68109, Level3Endnumber = 68531 });
                           res.Add(new LevelRange { Line = 32, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 460, Level2Endnumber =470, Level3Initnumber = 68531, Level3Endnumber = 68932 });
                           res.Add(new LevelRange { Line = 33, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 470, Level2Endnumber =480, Level3Initnumber = 68932, Level3Endnumber = 69352 });
                           res.Add(new LevelRange { Line = 34, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 480, Level2Endnumber =490, Level3Initnumber = 69352, Level3Endnumber = 69714 });
                           res.Add(new LevelRange { Line = 35, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 490, Level2Endnumber =500, Level3Initnumber = 69714, Level3Endnumber = 70125 });
                           res.Add(new LevelRange { Line = 36, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 500, Level2Endnumber =510, Level3Initnumber = 70125, Level3Endnumber = 70706 });
                           // Level 2 reaches 520 here, the value of totalgameslevel2, so this is
                           // the last row with a non-zero level 2 span (510 to 520).
                           res.Add(new LevelRange { Line = 37, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 510, Level2Endnumber =520, Level3Initnumber = 70706, Level3Endnumber = 71086 });
                           // From row 38 on, level 2 is likewise fixed at 520 to 520, a zero-width
                           // span. Only the third column keeps advancing to the last row.
                           res.Add(new LevelRange { Line = 38, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 71086, Level3Endnumber = 71929 });
                           // In this part of the table only level 3 changes. This row spans 71929
                           // to 72770, 841 games, and the widths keep tapering toward the end of
                           // the table.
                           res.Add(new LevelRange { Line = 39, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 71929, Level3Endnumber = 72770 });
                           res.Add(new LevelRange { Line = 40, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber = 520, Level3Initnumber = 72770, Level3Endnumber = 73570 });
                           res.Add(new LevelRange { Line = 41, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber = 520, Level3Initnumber = 73570, Level3Endnumber = 74342 });
                           res.Add(new LevelRange { Line = 42, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber = 520, Level3Initnumber = 74342, Level3Endnumber = 75050 });
                           res.Add(new LevelRange { Line = 43, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 75050, Level3Endnumber = 75641 });
                           res.Add(new LevelRange { Line = 44, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber = 520, Level3Initnumber = 75641, Level3Endnumber = 76228 });
                           res.Add(new LevelRange { Line = 45, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 76228, Level3Endnumber = 76805 });
                           res.Add(new LevelRange { Line = 46, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber = 520, Level3Initnumber = 76805, Level3Endnumber = 77370 });
                           res.Add(new LevelRange { Line = 47, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber = 520, Level3Initnumber = 77370, Level3Endnumber = 77909 });
                           res.Add(new LevelRange { Line = 48, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 77909, Level3Endnumber = 78436 });
                           res.Add(new LevelRange { Line = 49, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber = 520, Level3Initnumber = 78436, Level3Endnumber = 78960 });
                           res.Add(new LevelRange { Line = 50, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 78960, Level3Endnumber = 79483 });
                           // This row spans 79483 to 80003, a width of 520.
                           res.Add(new LevelRange { Line = 51, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 79483, Level3Endnumber = 80003 });
                           res.Add(new LevelRange { Line = 52, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber = 520, Level3Initnumber = 80003, Level3Endnumber = 80514 });
                           res.Add(new LevelRange { Line = 53, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 80514, Level3Endnumber = 81009 });
                           res.Add(new LevelRange { Line = 54, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 81009, Level3Endnumber = 81458 });
                           res.Add(new LevelRange { Line = 55, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber = 520, Level3Initnumber = 81458, Level3Endnumber = 81890 });
                           res.Add(new LevelRange { Line = 56, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber = 520, Level3Initnumber = 81890, Level3Endnumber = 82302 });
                           res.Add(new LevelRange { Line = 57, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber = 520, Level3Initnumber = 82302, Level3Endnumber = 82708 });
                           res.Add(new LevelRange { Line = 58, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber = 520, Level3Initnumber = 82708, Level3Endnumber = 83098 });
                           res.Add(new LevelRange { Line = 59, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber = 520, Level3Initnumber = 83098, Level3Endnumber = 83476 });
                           res.Add(new LevelRange { Line = 60, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber = 520, Level3Initnumber = 83476, Level3Endnumber = 83852 });
                           res.Add(new LevelRange { Line = 61, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 83852, Level3Endnumber = 84228 });
                           res.Add(new LevelRange { Line = 62, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber = 520, Level3Initnumber = 84228, Level3Endnumber = 84594 });
                           res.Add(new LevelRange { Line = 63, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber = 520, Level3Initnumber = 84594, Level3Endnumber = 84954 });
                           res.Add(new LevelRange { Line = 64, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber = 520, Level3Initnumber = 84954, Level3Endnumber = 85313 });
                           res.Add(new LevelRange { Line = 65, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 85313, Level3Endnumber = 85669 });
                           res.Add(new LevelRange { Line = 66, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber = 520, Level3Initnumber = 85669, Level3Endnumber = 86023 });
                           res.Add(new LevelRange { Line = 67, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber = 520, Level3Initnumber = 86023, Level3Endnumber = 86372 });
                           res.Add(new LevelRange { Line = 68, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 86372, Level3Endnumber = 86718 });
                           res.Add(new LevelRange { Line = 69, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 86718, Level3Endnumber = 87059 });
                           res.Add(new LevelRange { Line = 70, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 87059, Level3Endnumber = 87371 });
                           // Neighbouring rows can share a width: row 70 (87059 to 87371) and this
                           // row (87371 to 87683) both span 312.
                           res.Add(new LevelRange { Line = 71, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 87371, Level3Endnumber = 87683 });
                           res.Add(new LevelRange { Line = 72, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 87683, Level3Endnumber = 87987 });
                           res.Add(new LevelRange { Line = 73, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 87987, Level3Endnumber = 88290 });
                           res.Add(new LevelRange { Line = 74, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 88290, Level3Endnumber = 88579 });
                           res.Add(new LevelRange { Line = 75, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 88579, Level3Endnumber = 88867 });
                           res.Add(new LevelRange { Line = 76, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 88867, Level3Endnumber = 89142 });
                           res.Add(new LevelRange { Line = 77, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 89142, Level3Endnumber = 89414 });
                           res.Add(new LevelRange { Line = 78, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 89414, Level3Endnumber = 89681 });
                           res.Add(new LevelRange { Line = 79, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 89681, Level3Endnumber = 89936 });
                           res.Add(new LevelRange { Line = 80, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 89936, Level3Endnumber = 90191 });
                           // Row 81 spans 242 games (90191 to 90433) and row 82 spans 238, the
                           // smallest level 3 widths in the table.
                           res.Add(new LevelRange { Line = 81, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 90191, Level3Endnumber = 90433 });
                           // The last row ends the third column at 90671. Any new row must start
                           // its third column there to keep the chain unbroken.
                           res.Add(new LevelRange { Line = 82, Level1Initnumber = 150, Level1Endnumber = 150, Level2Initnumber = 520, Level2Endnumber =520, Level3Initnumber = 90433, Level3Endnumber = 90671});
            }
            // Every call returns the same reference held in res. Within this class, LoadLevels is
            // called only by the Ranges initializer. Ranges is a public, writable field, so if a
            // caller assigns a new list to it, res keeps the old list and the two stop matching.
            // res has no initializer of its own, so it is still null when the Ranges initializer
            // runs and the cache is filled there.
            return res;


        }


        /// <summary>
        /// Filled by a static field initializer the first time ConfigGames is touched, so the table
        /// exists before any caller can read Ranges.
        /// </summary>
        public static List<LevelRange> Ranges = LoadLevels();
        
    }
}
