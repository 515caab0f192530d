/*
 * Prepares raw PGN text for parsing and checks the results. FixlineOrder groups trimmed lines into
 * one string per game, each ended by a result token. ReOrderMoves flattens move text into a list
 * of move tokens. The tag and layout predicates test tag sets and part order. RemoveInvalidGames
 * replays every game through Converter and a Chess board and drops any game whose replay throws.
 */
using System.Text;
using System.Collections.Generic;
using System;
using LanvoRio.Resx;
namespace LanvoRio.PGNViewer
{
    internal class PGNFixer
    {
        /// <summary>
        /// Trims each entry of the caller's list in place and skips blank lines. A tag line sets
        /// readingTags, so the first non-tag line after the tags is preceded by a blank line. A
        /// game string is emitted only when a line ends with 1-0, 0-1 or 1/2-1/2, and lines after
        /// the last such line are not returned.
        /// </summary>
        public static List<string> FixlineOrder(List<string> lines)
        {
            StringBuilder sb = new StringBuilder();
            List<string> containerList = new List<string>();
            bool readingTags = false;
            for (int i = 0; i < lines.Count; i++)
            {
                lines[i] = lines[i].Trim();
                if (!lines[i].Equals(String.Empty))
                {
                    if (IsTagLine(lines[i]))
                    {
                        sb.AppendLine(lines[i]);
                        readingTags = true;
                    }
                    else if (!IsTagLine(lines[i]) & readingTags)
                    {
                        sb.AppendLine().AppendLine(lines[i]);
                        readingTags = false;
                    }
                    else
                    {
                        sb.AppendLine(lines[i]);
                    }
                    if (IsEndOfMoveLine(lines[i]))
                    {
                        // Each comment is removed alone, so the moves between two comments stay.
                        containerList.Add(System.Text.RegularExpressions.Regex.Replace(sb.ToString(), "{[^}]*}", System.String.Empty));
                        sb = new StringBuilder();
                    }
                }
                
            }
            sb = null;
            lines = null;
            return containerList;
        }

        /// <summary>
        /// Any exception thrown by PGNParser.ParseTags turns into false.
        /// </summary>
        public static bool IsValidTagContent(string content)
        {
            bool result = true;
            try
            {
                PGNParser.ParseTags(content);
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Needs at least two characters and at least one non-digit: '12' fails while 'e4' passes.
        /// </summary>
        public static bool IsValidMove(string moveNotation)
        {
            if (moveNotation.Length < 2)
                return false;
            bool result = false;
            foreach (var chr in moveNotation)
            {
                if (!Char.IsDigit(chr))
                    result = true;
            }
            return result;
        }

        /// <summary>
        /// Changes the caller's array by removing result tokens from every element. Element 0 is
        /// skipped, and each later element contributes its first one or two space-separated tokens.
        /// Example: {"", "e4 e5 ", "Nf3 1-0"} yields e4, e5, Nf3.
        /// </summary>
        public static List<string> ReOrderMoves(string[] moves)
        {
            string[] moveResults ={"1-0","0-1","1/2-1/2"};
            //move contains result characters 
            for (int i = 0; i < moves.Length; i++)
            {
                foreach (string item in moveResults)
                {
                    if (moves[i].Contains(item))
                    {
                        moves[i] = moves[i].Replace(item, "");
                    }
                }
            }

            List<string> list = new List<string>();
            for (int i = 1; i < moves.Length; i++)
            {
                string[] move = moves[i].Split(new char[]{' '},StringSplitOptions.RemoveEmptyEntries);
                list.Add(move[0]);
                if(move.Length > 1)
                    list.Add(move[1]);
            }
            
            for (int i = 0; i < list.Count; i++)
            {
                // The i-- makes the element that shifts into slot i be checked next instead of
                // skipped.
                if (!IsValidMove(list[i]))
                    list.RemoveAt(i--);
            }

            return list;
        }

        /// <summary>
        /// All nine names must be present, compared case-sensitively, and extra tags are allowed.
        /// </summary>
        public static bool AreTagsValid(List<string> tags)
        {
            List<string> pgn_names = new List<string>(new string[]{"Event","Site","Round", "White", "Black",
                "Date", "Result","WhiteElo", "BlackElo"});
            foreach (var item in pgn_names)
            {
                if (!tags.Contains(item))
                    return false;
            }
            return true;
        }

        public static bool AreTagsValid(string[] tags)
        {
            return AreTagsValid(new List<string>(tags));
        }

        public static bool IsTagLine(string line)
        {
            // The line must end with a quote followed by ']', as in [Event "x"].
            return (line.StartsWith("[") && line.EndsWith("\"]"));
        }

        public static bool IsEndOfMoveLine(string line)
        {
            return (line.EndsWith("0-1") || line.EndsWith("1-0") || line.EndsWith("1/2-1/2"));
        }

        /// <summary>
        /// The array length must be even and non-zero. Even positions must start with '[' and odd
        /// positions must not.
        /// </summary>
        public static bool IsValidOrder(string[] parts)
        {
            if ((parts.Length % 2 == 1) || (parts.Length == 0))
                return false;
            for (int i = 0; i < parts.Length; i += 2)
            {
                if (!IsTagPart(parts[i]) || IsTagPart(parts[i + 1]))
                    return false;
            }
            return true;
        }

        public static bool IsTagPart(string part)
        {
            return part.StartsWith("[");
        }

        /// <summary>
        /// One Chess board is reset with InitializeTable for each game, and replay starts with
        /// White. After each move the colour flips via (value + 1) % 2. Any exception while
        /// converting or applying a move removes that game, and i-- keeps the next game from being
        /// skipped. Kept games are left with MoveIndex past their last move, so IsFinished stays
        /// true until MoveIndex is set back.
        /// </summary>
        public static void RemoveInvalidGames(List<PGNGame> games)
        {
            Chess chess = new Chess();
            PieceColor moveColor;
            for (int i = 0; i < games.Count; i++)
            {
                try
                {
                    PGNGame game = games[i];
                    chess.InitializeTable();
                    moveColor = PieceColor.White;
                    while (!game.IsFinished())
                    {
                        Move move = Converter.ConvertNotationToMove(game.GetNextMove(),ref chess,moveColor);
                        chess.MakeMove(move);
                        moveColor = (PieceColor)(((int)moveColor+1)%2);
                    }
                }
                catch (Exception)
                {
                    games.RemoveAt(i--);
                }

              
            }
            
        }
    }
}
