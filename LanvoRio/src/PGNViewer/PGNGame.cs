/*
 * Holds one parsed game: its tag dictionary, its raw move tokens and a read cursor for replaying
 * moves in order. Tag lookups go through the string indexer, which answers "-" for absent tags,
 * and most display properties build their text from it. Year and the Elo properties parse once and
 * cache the result in fields that start at -1. MoveList formats the moves as numbered lines, and
 * GameMoves renders up to MaxGameMove moves through PGNCore.ConvertMoveToLang. The label
 * properties read AppResources and the running App's AppInfo.
 */
using System.Collections.Generic;
using LanvoRio.Resx;
using System;
using Xamarin.Forms;

namespace LanvoRio.PGNViewer
{
    /// <summary>
    /// It holds a single game instance. It allows getting the next move from the move list a pgn game has.
    /// </summary>
    public class PGNGame
    {
        /// <summary>
        /// The dictionary constructor assigns this directly without tag validation, while GameTable
        /// requires all nine tags.
        /// </summary>
        Dictionary<string, string> gameHashTable;
        /// <summary>
        /// Raw move tokens, one per half move; GetNextMove reads them at moveIndex.
        /// </summary>
        public List<string> moveList;
        int moveIndex;
        public int MoveIndex 
        {
            get { return moveIndex; }
            set { moveIndex = value; }
        }
        /// <summary>
        /// Write-only. It throws when a required tag key is missing, leaving the earlier table in
        /// place.
        /// </summary>
        public Dictionary<string, string> GameTable
        {
            set 
            {
                string[] parts = new string[value.Keys.Count];
                value.Keys.CopyTo(parts,0);
                if (PGNFixer.AreTagsValid(parts))
                    this.gameHashTable = value;
                else
                    throw new Exception("Invalid PGN Game Format!");
            }
        }
        /// <summary>
        /// Cache filled on the first read of MoveList. Setting MoveList afterwards does not clear
        /// it.
        /// </summary>
        List<string> tempList = new List<string>();
        public string this[string tag]
        {
            get
            {
                if (gameHashTable.ContainsKey(tag))
                    return gameHashTable[tag];
                else
                    return "-";
            }  
        }
        /// <summary>
        /// Get returns formatted lines built from moveList, while set replaces the raw moveList and
        /// rejects an empty list. Each line is the move number left-aligned in three characters,
        /// then '. ', then each move padded to ten characters: moves e4, e5, Nf3 give '1  . e4
        /// e5        ' and '2  . Nf3       '. An empty moveList leaves the cache empty, so it is
        /// rebuilt on every read.
        /// </summary>
        public List<string> MoveList 
        {
            get 
            {
                if (tempList.Count == 0)
                {
                    int i = 0;
                    for (; i < moveList.Count - 1; i = i + 2)
                    {
                        string move =String.Format("{0,-3}",(i / 2) + 1)+ ". ";
                        move += moveList[i].Trim().PadRight(10);
                        move += moveList[i + 1].Trim().PadRight(10);
                        tempList.Add(move);
                    }
                    // Adds the lone last move when the count is odd; for three moves the loop
                    // stops at i = 2, which equals Count - 1.
                    if (i == moveList.Count - 1)
                    {
                        string move = String.Format("{0,-3}", (i / 2) + 1) + ". ";
                        move += moveList[i].Trim().PadRight(10);
                        tempList.Add(move);
                    }
                    
                }
                return tempList;
            }
            set 
            {
                if (value.Count == 0)
                    throw new Exception("Invalid Move List");
                else
                    moveList = value;
            }
        }
            
        /// <summary>
        /// Returns the current move and then advances the cursor. Reading past the end makes the
        /// List indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public string GetNextMove()
        {
            return moveList[moveIndex++]; 
        }

        public bool IsFinished() { return moveIndex >= moveList.Count; }

        #region stuff
        /// <summary>
        /// A value of -1 marks a cached value that has not been computed yet.
        /// </summary>
        int _year=-1;
        int _welo = -1;
        int _belo = -1;
        public PGNGame() 
        { 
            moveIndex = 0; 
        }
        public PGNGame(Dictionary<string, string> hashTable) 
        { 
            this.gameHashTable = hashTable; 
            moveIndex = 0; 
        }
        public override string ToString()
        {
            return this["White"] + " vs " + this["Black"] + ";  Round:" + this["Round"] + "  Result:" + this["Result"];
        }
        /// <summary>
        /// Anything other than 1-0 or 0-1, including a missing tag shown as "-", is reported as a
        /// draw.
        /// </summary>
        public string GetResultPrompt()
        {
            string result = this["Result"].Trim();
            if (result.Equals("1-0"))
                return "White Won!";
            else if (result.Equals("0-1"))
                return "Black Won!";
            else
                return "Draw Game!";
        }
        /// <summary>
        /// Parses the Date tag's text before the first '.'. A missing tag or non-numeric text gives
        /// 0, which is cached as well.
        /// </summary>
        public int Year
        {
            get
            {
                if (_year == -1)
                {
                    int result = 0;
                    try
                    {
                        result = Int32.Parse(this["Date"].Split('.')[0]);
                    }
                    catch
                    {

                    }
                    _year = result;
                }
                
                return _year;
            }
        }
        public string Event
        {
            get { return this["Event"].ToUpper(); }
        }
        
        public string White
        {
            get { return this["White"].ToUpper(); }
        }

        public string Black
        {
            get { return this["Black"].ToUpper(); }
        }

        public string Result
        {
            get { return this["Result"].ToUpper(); }
        }

        public string EventYear
        {
            // With no Date tag this appends "-".
            get { return this["Event"].ToUpper() + " " + this["Date"].Split('.')[0]; }
        }

        public string GameDetail
        {
            get { return this["White"] + " vs " + this["Black"]; }
        }

        public string GameDetailElo
        {
            get { return this["White"] +" ("+ this["WhiteElo"] + ") - " + this["Black"] +" ("+this["BlackElo"]+")"; }
        }
       
        public string GameElo
        {
            get { return "White ELO "+this["WhiteElo"]+" Black ELO "+this["BlackElo"]; }
        }
        public double MaxGameMove { get; set; }
        
        public double RealMaxGameMove
        {
            // Twice MaxGameMove; the setter discards whatever is assigned.
            get { return MaxGameMove * 2; }
            set { }
        }

	    public string Lang { get; set; }
        
		/// <summary>
		/// halfMoves is MaxGameMove doubled and truncated, and each step i covers one full move
		/// starting at moveList[i]. The second move is passed as empty when i is the last half move
		/// of an odd count or when no entry follows i. Example: MaxGameMove 2.5 with six listed
		/// moves gives halfMoves 5 and steps at 0, 2 and 4, and the third call passes only
		/// moveList[4]. Steps past the list's end add nothing, but index still increments.
		/// </summary>
		public string GameMoves
		{
            get 
            { 
			    string line = "";

                int iListCount = moveList.Count;//real move list
				int index = 1;

                int halfMoves = (int)(MaxGameMove * 2);

                bool oddHalfMoves = (halfMoves % 2 != 0);
			   
			    for (int i = 0; i < halfMoves; i += 2)
			    {
			    	if (i < iListCount)
			    	{
						if (((i == halfMoves - 1) & oddHalfMoves) || i + 1 >= iListCount)
						{
							line += PGNCore.ConvertMoveToLang(moveList[i].Trim(), "", Lang, index, false);
						}
						else
						{
							line += PGNCore.ConvertMoveToLang(moveList[i].Trim(), moveList[i + 1].Trim(), Lang, index, false);
						}
					}
					 
					index++;
				}

				return line;
            }
            

		}
        #endregion

        /// <summary>
        /// A "-" (missing tag) or empty WhiteElo gives 0 without parsing, and text that fails to
        /// parse also gives 0. The result is cached in _welo.
        /// </summary>
        public int W_elo
        {
            get
            {
                if (_welo == -1)
                {
                    int result = 0;
                    try
                    {
                        String w = this["WhiteElo"];
                        if ((w != "") && (w != "-"))
                            result = Int32.Parse(w);
                    }
                    catch
                    {

                    }
                    _welo = result;
                }

                return _welo;
            }
        }
        /// <summary>
        /// Same as W_elo, but it reads the BlackElo tag and caches into _belo.
        /// </summary>
        public int B_elo
        {
            get
            {
                if (_belo == -1)
                {
                    int result = 0;
                    try
                    {
                        String w = this["BlackElo"];
                        if ((w != "") && (w != "-"))
                            result = Int32.Parse(w);
                    }
                    catch
                    {

                    }
                    _belo = result;
                }

                return _belo;
            }
        }

        public int ListNumber       { get; set; }
        public int GameNumber       { get; set; }
        public string ListNumberStr { get { return AppResources.Board + " " + ListNumber + " - " + AppResources.Game + " # " + GameNumber; } }
        public string GameNumberStr { get { return AppResources.Game + " # " + GameNumber; } }


        public int UseLevel         { get; set; }
        public int PositionNumber   { get; set; }

        /// <summary>
        /// When AppInfo is null, the label shows the board and a one-based position number
        /// (PositionNumber + 1), adding the game number when UseLevel is 2 or more. Otherwise it
        /// falls back to ListNumberStr. Application.Current must be an App, or the cast throws.
        /// </summary>
        public string ListNumberStrNew
        { 
            get {
                if (((App)Xamarin.Forms.Application.Current).AppInfo == null)
                {
                    if (UseLevel >= 2)
                        return AppResources.Board + " " + ListNumber + " - " + AppResources.Game + " # " + GameNumber + "  " + AppResources.Position + " # " + (PositionNumber + 1).ToString();
                    return AppResources.Board + " " + ListNumber + " - " + AppResources.Position + " # " + (PositionNumber + 1).ToString();
                }
                else
                    return ListNumberStr;
            }
        }

        /// <summary>
        /// True only when AppInfo compares equal to "Suite".
        /// </summary>
        public bool IsSuite
        {
            get
            {
                if (((App)Xamarin.Forms.Application.Current).AppInfo != "Suite")
                    return false;
                return true;
            }
                
        }
    }
}
