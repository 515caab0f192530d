/*
 * Contract for saving named text files, loading them asynchronously, and loading only the lines
 * chosen by numbers.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoRio.Dependency
{
    public interface ISaveAndLoad
    {
        void SaveText(string filename, string text);
        Task<string> LoadTextAsync(string filename);
        Task<List<string>> LoadRandomLinesAsync(string filename,List<int> numbers);
    }
}
