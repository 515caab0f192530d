/*
 * Reads PGN chess text through the platform ISaveAndLoad service and turns it into PGNGame
 * objects, each with a tag dictionary and a move list. ParseApp or ParseLines fetch the raw lines.
 * ParseWin regroups them with PGNFixer.FixlineOrder, runs ParseTags and ParseMoves on each block,
 * and collects the results in Games. PGNFixer.RemoveInvalidGames then filters that list. GetTag
 * and GetLineValue split a single tag line on its quote marks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using LanvoRio.Dependency;
using Xamarin.Forms;

namespace LanvoRio.PGNViewer
{
    public class PGNParser
    {
        /// <summary>
        /// Source path that ReadFile and ParseLines hand to ISaveAndLoad.
        /// </summary>
        string filePath;
        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }
        /// <summary>
        /// ParseWin fills this list and nothing here clears it, so repeated calls append to the
        /// same list.
        /// </summary>
        List<PGNGame> games;
        public List<PGNGame> Games
        {
            get { return games; }
        }

        public PGNParser(string _path)
        {
            this.filePath = _path;
            this.games = new List<PGNGame>();
        }

        #region PGNParsingFunctions

        public static Dictionary<string, string> ParseTags(String part)
        {
            // Lines are split on "\r\n" or "\n", as FixlineOrder joins them with the platform's
            // line break.
            string[] lines = Regex.Split(part, "\r?\n");
            Dictionary<string, string> tagValue = new Dictionary<string, string>();
            foreach (string s in lines)
            {
                // Lines without both brackets are skipped, and a repeated tag keeps its first
                // value. A trimmed line starting with a quote makes GetTag throw, and the catch
                // drops only that line. A line with any quote count other than two yields an empty
                // tag, and only the first such line is stored.
                if (s.Contains("[") && s.Contains("]"))
                {
                    try
                    {
                        if (!(tagValue.ContainsKey(GetTag(s.Trim()))))
                            tagValue.Add(GetTag(s.Trim()), GetLineValue(s.Trim()));
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return tagValue;
        }
        public static List<string> ParseMoves(String part)
        {
            // Keeps the text after the last ']', which drops the tag section; with no ']' the
            // index is -1, so the whole string is kept. Splitting on '.' turns "1. e4 e5 2. Nf3"
            // into "1", " e4 e5 2" and " Nf3" before ReOrderMoves.
            part = part.Substring(part.LastIndexOf("]") + 1);
            part = part.Replace(Environment.NewLine, " ");
            List<string> moveList = PGNFixer.ReOrderMoves(part.Split(new Char[] { '.' }, StringSplitOptions.RemoveEmptyEntries));
            return moveList;
        }
        public static List<string> ParseMovesNormal(String part)
        {
            // Drops only the first character, so an empty string throws here.
            part = part.Substring(1);
            part = part.Replace(Environment.NewLine, " ");
            List<string> moveList = PGNFixer.ReOrderMoves(part.Split(new Char[] { '.' }, StringSplitOptions.RemoveEmptyEntries));
            return moveList;
        }
        public static string RemoveComments(string content)
        {
            while (true)
            {
                // Brace comments are removed first, so a ';' inside braces never starts a line
                // comment. A '{' with no matching '}' removes everything to the end, and "e4
                // {good} e5" becomes "e4  e5".
                int commentStart = content.IndexOf('{');
                if (commentStart < 0) break;
                int commentEnd = content.IndexOf('}', commentStart);
                if (commentEnd < 0) commentEnd = content.Length - 1;
                content = content.Remove(commentStart, commentEnd - commentStart + 1);
            }
            while (true)
            {
                int commentStart = content.IndexOf(';');
                if (commentStart < 0) break;
                // The '\n' is removed too, which joins the next line onto the text before the ';'.
                int commentEnd = content.IndexOf('\n', commentStart);
                if (commentEnd < 0) commentEnd = content.Length - 1;
                content = content.Remove(commentStart, commentEnd - commentStart + 1);
            }
            return content;
        }
        public async Task<IList<String>> ParseApp()
        {
            var fileContent = await ReadFile();
            // Unlike ParseTags, this splits only on "\r\n", so text using bare "\n" comes back as
            // one element.
            string[] splits = Regex.Split(fileContent, "\r\n");
            return splits;
        }
        public async Task<List<string>> ParseLines(List<int> numeros)
        {
            var lines = await DependencyService.Get<ISaveAndLoad>().LoadRandomLinesAsync(this.filePath, numeros);
            return lines;
        }
        public async void ParseWin(List<string> fileContent)
        {
            var newsplits = PGNFixer.FixlineOrder(fileContent);

            //Clear the initial Splits Variable!
            fileContent = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();

            // At most the first 150000 entries are parsed, and later ones are ignored.
            int max = newsplits.Count;
            if (max > 150000) max = 150000;
            for (int i = 0; i < max; ++i)
            {
                String s = newsplits[i].Trim();
                if (!s.Equals(string.Empty))
                {
                    PGNGame game = new PGNGame(ParseTags(s));
                    try
                    {
                        game.MoveList = ParseMoves(s);
                        games.Add(game);
                    }
                    catch (Exception)
                    { }

                    s = null;
                    game = null;
                    // Forces a full collection at these fixed indices during long runs.
                    switch (i)
                    {
                        case 50000:
                        case 100000:
                        case 150000:
                            GC.Collect();
                            GC.WaitForPendingFinalizers();
                            break;
                    }
                }
            }

            // Runs once, after all blocks have been added, on the shared games list.
            PGNFixer.RemoveInvalidGames(games);
        }
        #endregion
        #region FileReading

        public async Task<string> ReadFile()
        {
            var fileContent = await DependencyService.Get<ISaveAndLoad>().LoadTextAsync(filePath);

            return fileContent;
        }

        #endregion
        #region GettingValues

        public static string GetLineValue(string line)
        {
            String[] linex = line.Split(new Char[] { '"' });
            // A line such as [Event "Casual"] splits into "[Event ", "Casual" and "]", which gives
            // the value Casual; any other quote count returns an empty string.
            if (linex.Length != 3) return string.Empty;
            return linex[1].Trim();
        }
        public static string GetTag(string line)
        {
            String[] linex = line.Split(new Char[] { '"' });
            if (linex.Length != 3) return string.Empty;
            // Remove(0, 1) drops the leading '[', so the same example yields Event.
            return linex[0].Remove(0, 1).Trim();
        }

        #endregion
    }
}
