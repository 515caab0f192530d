/*
 * Backs the start screen: Load fills the labels and the piece-language, level and depth pick lists
 * from localized resources, then restores each selection from stored settings. Each selection
 * setter saves the chosen entry's list position, and for depth also a number parsed from its
 * label, back to settings. GetRandomGames and GetRandomGamesNormal read those settings rather than
 * the properties, draw distinct random numbers, fetch the matching lines from the bundled PGN file
 * and turn each line into a PGNGame carrying the level, depth and piece language.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Plugin.Settings;

using LanvoRio.Resx;
using LanvoRio.Config;
using LanvoRio.PGNViewer;
using Xamarin.Forms;

namespace LanvoRio.Model
{
    class MainPageModel : BaseModel
    {


        string lblselectedBoards;
        string lblstartgame, lblpiece;
        /// <summary>
        /// Only langitems is created here; the Pieces setter in Load makes pieces refer to that
        /// same list, and the same holds for levels and deeps below.
        /// </summary>
        List<String> pieces, langitems = new List<string>();
        string selpiece;

        string lbllevel;
        List<String> levels, levelitems = new List<string>();
        string sellevel;
        string lblhow;

        string lbldeep;
        List<String> deeps, deepitems = new List<string>();
        string seldeep;

        public MainPageModel()
        {

        }

        /// <summary>
        /// Must run once per instance: the item lists are fields and are only appended to, so a
        /// second call would list every entry twice.
        /// </summary>
        public void Load()
        {
            
            IsBusy = true;

            // Assigning through the property saves the count back under Boards and refreshes
            // LabelSelectedBoards too.
            int boards = CrossSettings.Current.GetValueOrDefault("Boards", 1);
            SelectedBoards = boards;

            Labelstartgame = AppResources.StartGame;

            LabelPiece = AppResources.PieceLang;

            LabelHow = AppResources.HowToText;

            LabelLevel = AppResources.LabelLevel;

            LabelDeep = AppResources.LabelDeep;

            // Piece is a position in langitems in the order added below, 0 being Figurine; it also
            // selects ConfigGames.Pieces value 1 + index in the game-building methods, so
            // reordering this list changes what a stored choice means.
            int pieceIndex = CrossSettings.Current.GetValueOrDefault("Piece", 0);

            langitems.Add(AppResources.Figurine);

            langitems.Add(AppResources.English);
            langitems.Add(AppResources.Spanish);
            langitems.Add(AppResources.French);
            langitems.Add(AppResources.German);
            langitems.Add(AppResources.Basque);
            langitems.Add(AppResources.Catalan);
            langitems.Add(AppResources.Galician);
            langitems.Add(AppResources.Italian);
            langitems.Add(AppResources.Chinese);
            langitems.Add(AppResources.Czech);
            langitems.Add(AppResources.Hindi);
            langitems.Add(AppResources.Polish);
            langitems.Add(AppResources.Romanian);
            langitems.Add(AppResources.Ukranian);
            

            Pieces = langitems;
            // The setter looks the label up in langitems and saves its position, so this writes
            // back the index just read; a stored index of 15 or more throws here.
            SelectecPieces = langitems[pieceIndex];

            // Level defaults to 1, so without a stored value the second entry is selected;
            // SelectecLevel then saves that index, which GetRandomGames reads to choose the game
            // pool.
            int lev = CrossSettings.Current.GetValueOrDefault("Level", 1);
            levelitems.Add(AppResources.Level1);
            levelitems.Add(AppResources.Level2);
            levelitems.Add(AppResources.Level3);
            Levels = levelitems;
            SelectecLevel = levelitems[lev];


            // Deep2 holds the position of the chosen depth label in this list; the depth value
            // itself is saved separately under Deep by SelectedDeep.
            int deepIndex = CrossSettings.Current.GetValueOrDefault("Deep2", 0);
            deepitems.Add(AppResources.Deep3);
            deepitems.Add(AppResources.Deep25);
            deepitems.Add(AppResources.Deep2);
            deepitems.Add(AppResources.Deep15);
            deepitems.Add(AppResources.Deep1);
            deepitems.Add(AppResources.Deep05);

            // The Suite variant puts an extra entry first, shifting the others down by one, so the
            // same stored Deep2 index selects a different label there: index 0 is Deep35 in Suite
            // and Deep3 otherwise.
            if (((App)App.Current).AppInfo == "Suite")
            {
                deepitems.Insert(0, AppResources.Deep35);
            }

            Deeps = deepitems;
            // Deeps must be assigned before this, because the SelectedDeep setter looks the value
            // up in deeps, which stays null until the Deeps setter runs.
            SelectedDeep = deepitems[deepIndex];

            IsBusy = false;
        }

        #region it
        public int SelectedBoards
        {
            get
            {
                
                    return selectedBoards;

            }
            set
            {
                selectedBoards = value;

                CrossSettings.Current.AddOrUpdateValue("Boards", value);
                

                OnPropertyChanged("SelectedBoards");
                // The label is the count after a leading space, e.g. 4 gives " 4".
                LabelSelectedBoards = " " + value;
            }

        }

        int selectedBoards;
        public string LabelSelectedBoards
        {
            get
            {
                return lblselectedBoards;
            }
            set
            {
                lblselectedBoards = value;
                OnPropertyChanged("LabelSelectedBoards");
            }

        }


        public string Labelstartgame
        {
            get
            {
                
                    return lblstartgame;
            }
            set
            {
                
                    lblstartgame = value;
                OnPropertyChanged("Labelstartgame");
            }
        }

        public string LabelPiece
        {
            get
            {
                
                    return lblpiece;
            }
            set
            {
                
                    lblpiece = value;
                OnPropertyChanged("LabelPiece");
            }
        }
        public List<string> Pieces
        {
            get
            {
                
                    return pieces;
            }
            set
            {
                
                   pieces = value;
                OnPropertyChanged("Pieces");
            }
        }

        /// <summary>
        /// Saves the position of the label in langitems, or -1 if it is not there; Load reads this
        /// index back on the next start.
        /// </summary>
        public string SelectecPieces
        {
            get
            {
                
                    return selpiece;
            }
            set
            {
                
                    selpiece = value;

                CrossSettings.Current.AddOrUpdateValue("Piece", langitems.IndexOf(value));

                OnPropertyChanged("SelectecPieces");
            }
        }

        public string LabelLevel
        {
            get
            {
                
                    return lbllevel;
            }
            set
            {
                
                    lbllevel = value;
                OnPropertyChanged("LabelLevel");
            }
        }
        public List<string> Levels
        {
            get
            {
                
                    return levels;
            }
            set
            {
                
                    levels = value;
                OnPropertyChanged("Levels");
            }
        }

        /// <summary>
        /// Saves the label's position in levelitems; the game-building code compares this stored
        /// index against 0, 1 and 2.
        /// </summary>
        public string SelectecLevel
        {
            get
            {
                
                    return sellevel;
            }
            set
            {
                
                    sellevel = value;
                CrossSettings.Current.AddOrUpdateValue("Level", levelitems.IndexOf(value));
                OnPropertyChanged("SelectecLevel");
            }
        }

        public string LabelHow
        {
            get
            {
                
                    return lblhow;
            }
            set
            {
                
                lblhow = value;
                OnPropertyChanged("LabelHow");
            }
        }

        public string LabelDeep
        {
            get
            {
               
                    return lbldeep;
            }
            set
            {
               
                    lbldeep = value;
                OnPropertyChanged("LabelDeep");
            }
        }
        public List<string> Deeps
        {
            get
            {
                
                    return deeps;
            }
            set
            {
                
                deeps = value;
                OnPropertyChanged("Deeps");
            }
        }

        /// <summary>
        /// Saves two settings per choice: Deep, the number GetDeep parses from the label, which
        /// becomes each game's MaxGameMove, and Deep2, the label's position in deeps, which Load
        /// uses to restore the choice.
        /// </summary>
        public string SelectedDeep
        {
            get
            {
               
                    return seldeep;
            }
            set
            {
                
                seldeep = value;
                CrossSettings.Current.AddOrUpdateValue<double>("Deep", GetDeep(value));
                CrossSettings.Current.AddOrUpdateValue<int>("Deep2", deeps.IndexOf(value));
                OnPropertyChanged("SelectedDeep");
            }
        }

        /// <summary>
        /// Runs every substring check in turn with no else, so when several match, the last one in
        /// ascending order wins; a label that matches none gives 2.5.
        /// </summary>
        private double GetDeep(string val)
        {
            double res = 2.5;
            if (val.Contains("0.5"))
            {
                res = 0.5;
            }
            // The trailing space stops "1.5" or "2.5" matching the whole-number checks; for
            // example "Deep 1.5 sec" matches only the 1.5 check.
            if (val.Contains("1 "))
            {
                res = 1;
            }
            if (val.Contains("1.5"))
            {
                res = 1.5;
            }
            if (val.Contains("2 "))
            {
                res = 2;
            }
            if (val.Contains("2.5"))
            {
                res = 2.5;
            }
            if (val.Contains("3 "))
            {
                res = 3;
            }
            if (val.Contains("3.5"))
            {
                res = 3.5;
            }
            return res;
        }

        /// <summary>
        /// Builds numberofgames games in the level mode: draws distinct game numbers from the
        /// stored level's pool, maps each through that level's column in ConfigGames.Ranges to a
        /// line of the PGN file, parses those lines and wraps each in a PGNGame with placeholder
        /// headers.
        /// </summary>
        public async Task<List<LanvoRio.PGNViewer.PGNGame>> GetRandomGames(int numberofgames)
        {
            try
            {
                var res = new List<PGNViewer.PGNGame>();
                var numeros = new List<int>();

                int totalgames = ConfigGames.totalgameslevel3;
                int level = CrossSettings.Current.GetValueOrDefault("Level", 0);

                // Stored level 0 and 1 pick the first two pool sizes; any other value keeps the
                // third-level total set above.
                if(level == 0)
                {
                    totalgames = ConfigGames.totalgameslevel1;
                }

                if (level == 1)
                {
                    totalgames = ConfigGames.totalgameslevel2;
                }



                // Seeding from a new Guid's hash gives a different sequence on each call, even for
                // instances created in quick succession.
                System.Random r = new System.Random(Guid.NewGuid().GetHashCode());

                // Numbers are unique, so if numberofgames exceeds totalgames this never ends. They
                // run from 1 to the total, as the level's column in Ranges does.
                while (numeros.Count < numberofgames)
                {
                    var now = r.Next(1, totalgames + 1);
                    if (!numeros.Contains(now))
                    {
                        numeros.Add(now);
                    }

                }

                // levelgame decides which Ranges column is searched below and is recorded on every
                // game as UseLevel.
                int levelgame = CrossSettings.Current.GetValueOrDefault("Level", 1);

                // lineNumbers starts as a copy of numeros and is overwritten in place, so
                // lineNumbers[i] is the file line for game number numeros[i] and the two lists
                // stay index-aligned.
                var lineNumbers = numeros.ToList();

                for (int i = 0; i < numeros.Count; i++)
                {
                    var ahora = numeros[i];
                    LevelRange range = null;

                    if (levelgame == 0)
                    {
                        // Bounds are inclusive at both ends; if no range contains the number, or
                        // levelgame is outside 0 to 2, range stays null and reading range.Line
                        // throws.
                        range = ConfigGames.Ranges.Where(u => u.Level1Initnumber <= ahora && u.Level1Endnumber >= ahora).FirstOrDefault();
                    }

                    if (levelgame == 1)
                    {
                        range = ConfigGames.Ranges.Where(u => u.Level2Initnumber <= ahora && u.Level2Endnumber >= ahora).FirstOrDefault();
                    }

                    if (levelgame == 2)
                    {
                        range = ConfigGames.Ranges.Where(u => u.Level3Initnumber <= ahora && u.Level3Endnumber >= ahora).FirstOrDefault();
                    }

                    lineNumbers[i] = range.Line;
                }

                // Deep holds the number saved by SelectedDeep through GetDeep, with 2.5 when none
                // is stored; every game built here gets the same value.
                double maxmoves = CrossSettings.Current.GetValueOrDefault("Deep", 2.5);

                // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order,
                // so only Android reads the file from a Content folder.
                PGNParser parser = new PGNParser(Device.OnPlatform("1game.pgn", "Content/1game.pgn", "1game.pgn"));

                // Each returned entry is paired by position with lineNumbers and numeros below, so
                // the order of positions decides which numbers each game carries.
                List<string> positions = await parser.ParseLines(lineNumbers);

                // i2 counts from 1: it becomes ListNumber as is, and i2 - 1 indexes the number
                // lists.
                int i2 = 1;

                var piece = CrossSettings.Current.GetValueOrDefault("Piece", 0);
                // The stored piece index is shifted by one before the cast, so index 0 maps to the
                // Pieces member whose value is 1, and that member's name becomes Lang.
                var lang = ((ConfigGames.Pieces)(1 + piece)).ToString();

                try
                {
                    foreach (string part in positions)
                    {

                        // Entries in this mode carry no header data, so every tag gets the
                        // placeholder "a".
                        var game = new PGNGame(new Dictionary<string, string>()
                                    {
                                        { "Event", "a" },
                                        { "White", "a" },
                                        { "Black", "a" },
                                        { "Date", "a" },
                                        { "Result","a"},
                                        { "WhiteElo","a"},
                                        { "BlackElo","a"}
                                    });

                        game.UseLevel = levelgame;

                        game.PositionNumber = lineNumbers[i2 - 1];

                        game.GameNumber = numeros[i2 - 1];

                        game.ListNumber = i2;
                        game.MaxGameMove = maxmoves;
                        game.Lang = lang;

                        // This mode reads moves with ParseMoves, while GetRandomGamesNormal uses
                        // ParseMovesNormal.
                        game.MoveList = PGNParser.ParseMoves(part);

                        res.Add(game);

                        i2++;

                    }
                }
                catch (Exception e)
                {
                    throw e;
                }

                return res;
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// Builds up to numberofgames games in the normal mode: the drawn numbers go straight to
        /// ParseLines as line numbers, with no Ranges mapping, and blank lines are dropped, so
        /// fewer games than requested can come back.
        /// </summary>
        public async Task<List<LanvoRio.PGNViewer.PGNGame>> GetRandomGamesNormal(int numberofgames)
        {
            try
            {
                List<PGNGame> res = new List<PGNGame>();
                var numeros = new List<int>();

                int totalgames = ConfigGames.totalgamesnormal;

                System.Random r = new System.Random(Guid.NewGuid().GetHashCode());

                while (numeros.Count < numberofgames)
                {
                    // Unlike the level mode, numbers run from 0 to totalgamesnormal - 1, and
                    // asking for more games than that never ends.
                    var now = r.Next(0, totalgames);
                    if (!numeros.Contains(now))
                    {
                        numeros.Add(now);
                    }

                }

                double maxmoves = CrossSettings.Current.GetValueOrDefault("Deep", 2.5);

                PGNParser parser = new PGNParser(Device.OnPlatform("1game.pgn", "Content/1game.pgn", "1game.pgn"));

                List<string> positions = await parser.ParseLines(numeros);

                int i2 = 1;

                var piece = CrossSettings.Current.GetValueOrDefault("Piece", 0);
                var lang = ((ConfigGames.Pieces)(1 + piece)).ToString();

                var listfilter = new List<string>();

                foreach (var position in positions)
                {
                    if (position != "")
                    {
                        listfilter.Add(position);
                    }

                }

                try
                {
                    foreach (string part in listfilter)
                    {
                        if (part != "")
                        {
                            // Every variant except Basic expects eight pipe-separated fields: the
                            // seven header tags in the order below, then the move text; a line
                            // with fewer fields throws IndexOutOfRangeException.
                            if (((App)App.Current).AppInfo != "Basic")
                            {
                                string[] fields = part.Split('|');

                                var game = new PGNGame(new Dictionary<string, string>()
                                    {
                                        { "Event", fields[0] },
                                        { "White", fields[1] },
                                        { "Black", fields[2] },
                                        { "Date", fields[3] },
                                        { "Result", fields[4] },
                                        { "WhiteElo", fields[5] },
                                        { "BlackElo", fields[6] }
                                    });

                                game.GameNumber = numeros[i2 - 1];

                                game.ListNumber = i2;
                                game.MaxGameMove = maxmoves;
                                game.Lang = lang;
                                game.MoveList = PGNParser.ParseMovesNormal(fields[7]);

                                res.Add(game);

                                i2++;
                            }
                            else
                            {
                                // The Basic variant takes the whole line as move text and leaves
                                // every header tag empty.
                                var game = new PGNGame(new Dictionary<string, string>()
                                    {
                                        { "Event", "" },
                                        { "White", "" },
                                        { "Black", "" },
                                        { "Date", "" },
                                        { "Result","" },
                                        { "WhiteElo","" },
                                        { "BlackElo","" }
                                    });

                                game.GameNumber = numeros[i2 - 1];

                                game.ListNumber = i2;
                                game.MaxGameMove = maxmoves;
                                game.Lang = lang;
                                game.MoveList = PGNParser.ParseMovesNormal(part);

                                res.Add(game);

                                i2++;
                            }
                        }

                    }
                }
                catch (Exception e)
                {
                    throw e;
                }

                return res;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
    }
}
