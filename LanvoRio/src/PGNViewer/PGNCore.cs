/*
 * Provides static helpers for a PGN move viewer. They convert between board array coordinates and
 * algebraic squares, map piece letters to PieceType, and format move-list rows with localized
 * piece letters or figurine symbols. ConvertMoveToFigurine and PieceToString both use
 * ConvertToPieceType to classify the first character of a move, so pawn moves and castling fall
 * through as EMPTY and keep their text. ConvertMoveToLang builds one numbered row on top of
 * PieceToString. The other helpers filter positions by column, compute a compass Direction between
 * two squares, choose a check or mate prompt, and strip an en passant marker.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using LanvoRio.Resx;
using System;

namespace LanvoRio.PGNViewer
{
    /// <summary>
    /// Has no fields, so its static methods share no state and need no call order.
    /// </summary>
    public class PGNCore
    {
        /// <summary>
        /// Creates a notational position on chessboard from an array position
        /// </summary>
        public static Pair<int, char> ConvertToNotationPosition(Pair<int, int> _pos)
        {
            // Array columns 0 to 7 pick the files 'a' to 'h'. A column outside that range throws
            // IndexOutOfRangeException.
            char[] alphabetical = { 'a', 'b', 'c', 'd', 'e', 'f', 'g', 'h' };
            // Array row 0 is rank 8, so the rank is 8 minus the row. (0,4) gives rank 8 and file
            // 'e', which is e8, and (7,0) gives rank 1 and file 'a'.
            return new Pair<int, char>()
            {
                second = alphabetical[_pos.second],
                first = 8 - _pos.first
            };
        }

        /// <summary>
        /// This is the inverse of ConvertToNotationPosition. For example, e8 gives (0,4) and a1
        /// gives (7,0).
        /// </summary>
        public static Pair<int, int> ConvertToArrayPosition(Pair<int, char> _pos)
        {
            // The column is the letter's code minus the code of 'a', so 'e' gives 4. The row is
            // the absolute value of 8 minus the rank, so rank 8 gives 0 and rank 1 gives 7.
            // Neither value is range-checked here.
            return new Pair<int, int>()
            {
                second = Convert.ToInt32(_pos.second) - Convert.ToInt32('a'),
                first = System.Math.Abs(8 - _pos.first)
            };
        }

        public static void SortArray(string[] array, OrderStatus status)
        {
            // Sorts in place with the default string comparer. The ascending order is then
            // reversed only for DESC, so any other status leaves the array ascending.
            Array.Sort(array);
            if (status == OrderStatus.DESC)
                Array.Reverse(array);
        }

        /// <summary>
        /// Convert a character to PieceType enum.
        /// </summary>
        public static PieceType ConvertToPieceType(char ch)
        {
            PieceType type;
            // Only the five uppercase piece letters are recognized. Lowercase pawn file letters,
            // the 'O' of castling and every other character map to EMPTY, so this method never
            // returns Pawn.
            switch (ch)
            {
                case 'B':
                    type = PieceType.Bishop;
                    break;
                case 'N':
                    type = PieceType.Knight;
                    break;
                case 'Q':
                    type = PieceType.Queen;
                    break;
                case 'K':
                    type = PieceType.King;
                    break;
                case 'R':
                    type = PieceType.Rook;
                    break;
                default:
                    type = PieceType.EMPTY;
                    break;
            }
            return type;
        }



        /// <summary>
        /// Input is one numbered line such as "12. Nf3 Nc6". The output keeps the "12." prefix and
        /// replaces each leading piece letter with a figurine symbol.
        /// </summary>
        public static string ConvertMoveToFigurine(string moveparser)
        {
            try
            {
                string move = "";
                // Everything after the first '.' is split on spaces, and empty entries are dropped
                // because the moves can be separated by several spaces.
                string[] words = moveparser.Trim().Substring(moveparser.IndexOf(".") + 1).Trim().Split(' ');

                // Keeping only non-empty words makes words[0] White's move and words[1] Black's
                // move, however many spaces separate them.
                var listMove = new List<string>();
                foreach (var mv in words)
                {
                    if (mv.Length > 0)
                        listMove.Add(mv);
                }
    
                words = listMove.ToArray();
                // The line is expected to hold both moves. With fewer than two, the index throws
                // and the catch returns the input unchanged.
                char ch = words[0].ToCharArray()[0];
                char ch1 = words[1].ToCharArray()[0];
                // Only the first character of each move decides its type. For example, 'N' in
                // "Nf3" gives Knight and 'e' in "e4" gives EMPTY.
                PieceType prev = ConvertToPieceType(ch);
                PieceType curr = ConvertToPieceType(ch1);

                List<string> string_list = new List<string>();
                // A word is copied whole only when it equals one of these entries exactly, because
                // List.Contains compares whole strings.
                string_list.Add("#");
                string_list.Add("O-O");
                string_list.Add("O-O-O");


                // A pawn move, which starts with its file letter, gets a leading space, so the later
                // Substring(1) drops that space and not the file letter.
                if (char.IsLower(ch))
                    words[0] = " " + words[0];
                // Keeps the move number and its dot, so "12. Nf3 Nc6" starts the result as "12.".
                move = moveparser.Trim().Substring(0, moveparser.IndexOf(".") + 1);//the first part

                // Castling and "#" are copied whole, because Substring(1) would otherwise cut
                // their first character.
                if (!string_list.Contains(words[0]))
                {
					// EMPTY covers pawn moves and other unmapped first characters, and it adds a
					// blank where a piece symbol would go.
					switch (prev)
					{
						case PieceType.Bishop:
							move += "♗";
							break;
						case PieceType.EMPTY:
							move += " ";
							break;
						case PieceType.King:
							move += "♔";
							break;
						case PieceType.Knight:
							move += "♘";
							break;
						case PieceType.Pawn:
							move += " ";
							break;
						case PieceType.Queen:
							move += "♕";
							break;
						case PieceType.Rook:
							move += "♖";
							break;
						default:
							break;
					}
                    // Substring(1) drops either the piece letter or the space added for a pawn.
                    // "Nf3" makes the text "12.♘  f3", and "e4" makes it "12.   e4".
                    move = move + "  " + words[0].Substring(1);
                }
                else
                {
                    move = move + "  " + words[0];
                   
                }
                // Black's pawn move gets the same leading space, so its Substring(1) below also
                // keeps the file letter.
                if (char.IsLower(ch1))
                    words[1] = " " + words[1];

                // Separates White's half of the row from Black's half.
                move = move + "  ";

				if (!string_list.Contains(words[1]))
				{
					switch (curr)
					{
						case PieceType.Bishop:
							move += "♗";
							break;
						case PieceType.EMPTY:
							move += " ";
							break;
						case PieceType.King:
							move += "♔";
							break;
						case PieceType.Knight:
							move += "♘";
							break;
						case PieceType.Pawn:
							move += " ";
							break;
						case PieceType.Queen:
							move += "♕";
							break;
						case PieceType.Rook:
							move += "♖";
							break;
						default:
							break;
					}
					// For "12. Nf3 Nc6", the finished text is "12.♘  f3  ♘  c6".
					move = move + "  " + words[1].Substring(1); 
				       
				}
                else
                   
                {
                   move = move + "  " + words[1];    
                }
				
                return move;
            }
            catch (Exception)
            {
                // Any exception, such as a line holding only one move, returns the line as given,
                // so a malformed line is shown unformatted.
                return moveparser;
            }
        }



        /// <summary>
        /// This builds one numbered row of the move list. An empty move2 means White's move was the
        /// last one, and padding keeps the columns aligned.
        /// </summary>
        public static string ConvertMoveToLang(string move1,string move2,string lang, int index,bool word)
        {
            try
            {
                string line = index + ".  ";
                // A null move2 also passes this test. PieceToString then throws on it, and the
                // catch below builds the row.
                if (move2 != "")
                {
                    // For example, index 5 with "Nf3", "Nc6" and English gives "5.  Nf3   Nc6  ".
                    line = index + ".  " + PieceToString(move1,lang,word) +"   " +PieceToString(move2,lang,word)+ "  ";
                }
                else
                {
                    // Five trailing spaces stand where the reply and its gap would be.
                    line = index + ".  " + PieceToString(move1,lang,word) +"     ";
                }
                                
                return line;
            }
            catch (Exception)
            {
                // On any exception, such as an empty move1 that PieceToString cannot index, the
                // moves are joined untranslated with the same spacing. A null move is concatenated
                // as empty text.
                return index + ".  " + move1 + "   " + move2 + "  ";
            }

        }       

        /// <summary>
        /// Only the first character is replaced by the piece letter of the chosen language or by a
        /// figurine symbol, and the rest of the move is kept. An unrecognized lang leaves the
        /// result empty for piece moves, while pawn moves and castling are returned unchanged.
        /// </summary>
        public static string PieceToString(string move,string lang,bool word)
        {
            string newMove ="";

            // findWord is used only by the Figurine cases. With word set, "Nf3" becomes "♘   f3"
            // with three spaces, and otherwise it becomes "♘f3".
            string findWord = "";
            if(word)
             findWord = "   ";


            // An empty or whitespace-only move makes the [0] index throw IndexOutOfRangeException,
            // and a null move throws NullReferenceException. ConvertMoveToLang catches both.
            PieceType type = ConvertToPieceType(move.Trim().ToCharArray()[0]);

            switch (type)
            {
                case PieceType.Bishop:
                    { 
                        // Language names are matched exactly and case-sensitively. Several
                        // languages share a letter, so Spanish and Italian both turn "Bb5" into
                        // "Ab5".
                        switch (lang)
                        {
                            case "Figurine":
                                newMove = "♗" + findWord + move.Substring(1);
                                break;
                            case "Chinese":
                            case "English":
                                newMove = "B" + move.Substring(1);
                                break;
                            case "Basque":
                            case "Catalan":
                            case "Galician":
                            case "Greek":
                            case "Italian":
                            case "Spanish":
                                newMove = "A" + move.Substring(1);
                                break;
                            case "Czech":
                                newMove = "S" + move.Substring(1);
                                break;
                            case "Hindi":
                                newMove = "O" + move.Substring(1);
                                break;
                            case "Polish":
                                newMove = "G" + move.Substring(1);
                                break;
                            case "Romanian":
                                newMove = "N" + move.Substring(1);
                                break;
                            case "Ukranian":
                                newMove = "C" + move.Substring(1);
                                break;
                            case "French":
                                newMove = "F" + move.Substring(1);
                                break;
                            case "German":
                                newMove = "L" + move.Substring(1);
                                break;

                        }
                        break;
                    }
    
                // Pawn moves such as "e4" and castling such as "O-O" land here because they map to
                // EMPTY. They are returned unchanged for every lang.
                case PieceType.EMPTY:
                    newMove = move;
                        break;
                    
                case PieceType.King:
                    {
                        switch (lang)
                        {
                            case "Figurine":
                                // Device.OnPlatform receives the same string for iOS, Android and
                                // Windows Phone, so every platform shows the same king text.
                                newMove = Device.OnPlatform("♔" + findWord + move.Substring(1), "♔" + findWord + move.Substring(1), "♔" + findWord + move.Substring(1));
                                break;
                            case "Chinese":
                            case "English":
                                newMove = "K" + move.Substring(1);
                                break;
                            case "Basque":
                                newMove = "E" + move.Substring(1);
                                break;
                            case "Catalan":
                            case "Galician":
                            case "Greek":
                            case "Italian":
                            case "Spanish":
                                newMove = "R" + move.Substring(1);
                                break;
                            case "Czech":
                                newMove = "K" + move.Substring(1);
                                break;
                            case "Hindi":
                                newMove = "R" + move.Substring(1);
                                break;
                            case "Polish":
                                newMove = "K" + move.Substring(1);
                                break;
                            case "Romanian":
                                newMove = "R" + move.Substring(1);
                                break;
                            case "Ukranian":
                                // The Ukranian king takes two letters, so "Ke1" becomes "Kpe1" and
                                // the move grows by one character.
                                newMove = "Kp" + move.Substring(1);
                                break;
                            case "French":
                                newMove = "R" + move.Substring(1);
                                break;
                            case "German":
                                newMove = "K" + move.Substring(1);
                                break;

                        }
                    
                        break;
                    }

                case PieceType.Knight:
                    {
                        switch (lang)
                        {
                            case "Figurine":
                                newMove = "♘" + findWord + move.Substring(1);
                                break;
                            case "Chinese":
                            case "English":
                                newMove = "N" + move.Substring(1);
                                break;
                            case "Basque":
                                newMove = "Z" + move.Substring(1);
                                break;
                            case "Catalan":
                            case "Galician":
                            case "Greek":
                            case "Italian":
                            case "Spanish":
                                newMove = "C" + move.Substring(1);
                                break;
                            case "Czech":
                                newMove = "J" + move.Substring(1);
                                break;
                            case "Hindi":
                                newMove = "G" + move.Substring(1);
                                break;
                            case "Polish":
                                newMove = "S" + move.Substring(1);
                                break;
                            case "Romanian":
                                newMove = "C" + move.Substring(1);
                                break;
                            case "Ukranian":
                                newMove = "K" + move.Substring(1);
                                break;
                            case "French":
                                newMove = "C" + move.Substring(1);
                                break;
                            case "German":
                                // German uses 'S' for the knight, so "Nf3" becomes "Sf3".
                                newMove = "S" + move.Substring(1);
                                break;

                        }
                        break;
                    
                    }
           
                case PieceType.Pawn:
                   
                    newMove = move;
             
                        break;
                    
                case PieceType.Queen:
                    {
                        switch (lang)
                        {
                            case "Figurine":
                                newMove = Device.OnPlatform("♕" + findWord + move.Substring(1), "♕" + findWord + move.Substring(1), "♕" + findWord + move.Substring(1));
                                break;
                            case "Chinese":
                            case "English":
                                newMove = "Q" + move.Substring(1);
                                break;
                            case "Basque":
                            case "Catalan":
                            case "Galician":
                            case "Greek":
                            case "Italian":
                            case "Spanish":
                                // Many languages share 'D' for the queen. For example, "Qd1"
                                // becomes "Dd1" in German or French.
                                newMove = "D" + move.Substring(1);
                                break;
                            case "Czech":
                                newMove = "D" + move.Substring(1);
                                break;
                            case "Hindi":
                                newMove = "V" + move.Substring(1);
                                break;
                            case "Polish":
                                newMove = "H" + move.Substring(1);
                                break;
                            case "Romanian":
                                newMove = "D" + move.Substring(1);
                                break;
                            case "Ukranian":
                                newMove = "D" + move.Substring(1);
                                break;
                            case "French":
                                newMove = "D" + move.Substring(1);
                                break;
                            case "German":
                                newMove = "D" + move.Substring(1);
                                break;

                        }
                        break;
                    }

                case PieceType.Rook:
                    {
                        switch (lang)
                        {
                            case "Figurine":
                                newMove = "♖" + findWord + move.Substring(1);
                                break;
                            case "Chinese":
                            case "English":
                                newMove = "R" + move.Substring(1);
                                break;
                            case "Basque":
                                newMove = "G" + move.Substring(1);
                                break;
                            case "Catalan":
                            case "Galician":
                            case "Greek":
                            case "Italian":
                            case "Spanish":
                                newMove = "T" + move.Substring(1);
                                break;
                            case "Czech":
                                newMove = "V" + move.Substring(1);
                                break;
                            case "Hindi":
                                newMove = "H" + move.Substring(1);
                                break;
                            case "Polish":
                                newMove = "W" + move.Substring(1);
                                break;
                            case "Romanian":
                                newMove = "T" + move.Substring(1);
                                break;
                            case "Ukranian":
                                newMove = "T" + move.Substring(1);
                                break;
                            case "French":
                                newMove = "T" + move.Substring(1);
                                break;
                            case "German":
                                newMove = "T" + move.Substring(1);
                                break;
                        }
                        break;
                    }

               
            }

            return newMove;
        }

        public static string Reverse(string str)
        {
            // Reverses the text character by character, so "abc" becomes "cba". A null str throws
            // at ToCharArray.
            char[] newmove = str.ToCharArray();
            Array.Reverse(newmove);
            return new string(newmove);
        }

        public static List<BoardPosition> FindByColumn(List<BoardPosition> positions, char col)
        {
            // Builds a new list in input order, or an empty list if nothing matches. The input
            // list is not changed.
            List<BoardPosition> list = new List<BoardPosition>();
            foreach (var item in positions)
            {
                // Compares the notation file letter, such as 'e'. The int overload below compares
                // the array column, where the e-file is 4.
                if (item.NotationPosition.second == col)
                    list.Add(item);
            }
            return list;
        }

        public static List<BoardPosition> FindByColumn(List<BoardPosition> positions, int col)
        {
            List<BoardPosition> list = new List<BoardPosition>();
            foreach (var item in positions)
            {
                if (item.ArrayPosition.second == col)
                    list.Add(item);
            }
            return list;
        }
        /// <summary>
        /// Array rows grow toward White's side, so a larger row is SOUTH and a larger column is
        /// EAST. A diagonal move sets two flags, and an unchanged square gives NONE.
        /// </summary>
        public static Direction FindDirection(BoardPosition source, BoardPosition dest)
        {
            // Parts are combined with bitwise OR, so Direction is used as a set of flags.
            Direction dir = Direction.NONE;
            //south - north
            if (dest.ArrayPosition.first > source.ArrayPosition.first)
                dir |= Direction.SOUTH;
            else if (dest.ArrayPosition.first < source.ArrayPosition.first)
                dir |= Direction.NORTH;
            //east - west
            if (dest.ArrayPosition.second > source.ArrayPosition.second)
                dir |= Direction.EAST;
            else if (dest.ArrayPosition.second < source.ArrayPosition.second)
                dir |= Direction.WEST;
            // Moving e2 at (6,4) to e4 at (4,4) gives NORTH. Moving b1 at (7,1) to c3 at (5,2)
            // gives NORTH with EAST, the same as a diagonal, because only the signs of the row and
            // column changes are tested.
            return dir;
        }

        public static string GetMovePrompt(MoveType type, PieceColor mover)
        {
            // Check is tested before Mate, so a type carrying both flags reports only "Check".
            if ((type & MoveType.Check) == MoveType.Check)
                return "Check";
            else if ((type & MoveType.Mate) == MoveType.Mate)
            {
                // mover is the side that made the move, so a mating move by White reports Black as
                // mated.
                if (mover == PieceColor.White)
                    return "Black is checkMated!";
                else
                    return "White is checkMated!";
            }
            // A move with neither Check nor Mate set gives an empty prompt.
            return string.Empty;
        }

        /// <summary>
        /// This strips dots and any "pe" pair, so a reversed "e.p." suffix ("p.e") becomes "pe" and
        /// is removed. Both the search for "pe" and the replace ignore case.
        /// </summary>
        public static bool CheckEnPassant(ref string moveStr)
        {
            // The caller's string loses its dots through the ref parameter even when false is
            // returned. For the reversed text ".p.e6dxe", dropping the dots gives "pe6dxe", the
            // test is true, and the result is "6dxe".
            moveStr = moveStr.Replace(".", String.Empty);
            bool containsEP = moveStr.ToLower().Trim().Contains("pe");
            if (containsEP)
                moveStr = System.Text.RegularExpressions.Regex.Replace(moveStr.Trim(), "pe", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return containsEP;
        }
    }
}
