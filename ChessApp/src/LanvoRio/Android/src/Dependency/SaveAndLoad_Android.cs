using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;
using LanvoRio.Dependency;
using System.Collections.Generic;
using System;
using System.Reflection;

[assembly: Dependency(typeof(LanvoRio.Android.src.Dependency.SaveAndLoad_Android))]

namespace LanvoRio.Android.src.Dependency
{
    public class SaveAndLoad_Android : ISaveAndLoad
    {

        public void SaveText(string filename, string text)
        {
            // Writes to the app's private Personal folder and replaces any file with the same
            // name.
            string documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string filePath = System.IO.Path.Combine(documentsPath, filename);
            System.IO.File.WriteAllText(filePath, text);
        }

        public async Task<string> LoadTextAsync(string filename)
        {
            try
            {
                string content = string.Empty;
                // Reads from the bundled assets, not from the folder that SaveText writes to.
                using (StreamReader sr = new StreamReader(Forms.Context.Assets.Open(filename)))
                {
                    content = sr.ReadToEnd();
                }
                return content;

            }
            catch (Exception e)
            {
                throw e;
            }

        }


        public async Task<List<string>> LoadRandomLinesAsync(string filename, List<int> numbers)
        {
            List<string> lines = new List<string>();
            // The loop adds to its own copy, so the caller's list stays as it was.
            numbers = new List<int>(numbers);

            // The asset is read from its embedded copy, whose stream can seek; "Content/1game.pgn"
            // is the resource "PelviVo.Droid.Assets.Content.1game.pgn".
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("PelviVo.Droid.Assets." + filename.Replace('/', '.')))
            {

                using (StreamReader sr = new StreamReader(stream))
                {
                    for (int i = 0; i < numbers.Count; i++)
                    {
                        int n = numbers[i];
                        char[] line = new char[80];
                        // Each record is taken as 80 characters plus a two-character line break,
                        // so line 3 starts at byte 246.
                        sr.BaseStream.Position = n * 82;
                        await sr.ReadAsync(line, 0, 80);
                        // Clears what the reader buffered so the next read starts at the new
                        // stream position.
                        sr.DiscardBufferedData();
                        string line2 = new string(line).Replace("\r\n", "");
                        // A blank line is not kept; the number before it, if any, is added to the
                        // list, so the loop also reads that earlier line.
                        if (line2.Trim() == "")
                        {

                            // Adding to numbers lengthens the list the loop is walking, so the
                            // loop keeps going until a non-blank line or the file's start is found.
                            if (n > 0)
                                numbers.Add(n - 1);
                            continue;
                        }
                        lines.Add(line2);
                    }
                    sr.Close();
                    sr.Dispose();
                }

                stream.Close();
                stream.Dispose();

            }
            return lines;
        }
    }
}
