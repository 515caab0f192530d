using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.OS;
using LanvoRio;
using PelviVo.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

// The app and Xamarin.Forms' Device are process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelviVo.Droid.Tests
{
    /// <summary>
    /// Launches the head on the stand-in, as Android does, and works and reads its pages as a
    /// user would. What the stand-in prints is kept in Output.
    /// </summary>
    static class Phone
    {
        static readonly StringWriter output = new StringWriter();

        static Phone()
        {
            Console.SetOut(TextWriter.Synchronized(output));
        }

        public static string Output
        {
            get { lock (output) return output.ToString(); }
        }

        public static Page Top
        {
            get { return ((NavigationPage)Application.Current.MainPage).CurrentPage; }
        }

        /// <summary>
        /// Starts PelviVo's MainActivity, which loads the Basic edition.
        /// </summary>
        public static Page Launch()
        {
            return Start(new MainActivity());
        }

        /// <summary>
        /// Starts an activity that loads the given edition, as a head of that edition would.
        /// </summary>
        public static Page Launch(string edition)
        {
            return Start(new EditionActivity(edition));
        }

        /// <summary>
        /// Runs an activity's create, start and resume, as Android does at the app's start.
        /// </summary>
        public static Page Start(global::Android.App.Activity activity)
        {
            activity.PerformCreate(null);
            activity.PerformStart();
            activity.PerformResume();
            return Top;
        }

        public static void Tap(View view)
        {
            ((TapGestureRecognizer)view.GestureRecognizers[0]).SendTapped(view);
        }

        /// <summary>
        /// Does what a user does and waits until it shows a page of type T, as a user waits for
        /// the next screen.
        /// </summary>
        public static T Open<T>(Action action) where T : Page
        {
            var line = "[screen] " + typeof(T).FullName;
            Func<int> shown = () => Output.Split('\n').Count(l => l.StartsWith(line));
            var before = shown();
            action();
            return Until(() => shown() > before ? (T)Top : null, typeof(T).Name);
        }

        public static T Until<T>(Func<T> found, string what) where T : class
        {
            for (int i = 0; i < 200; i++)
            {
                var result = found();
                if (result != null)
                    return result;
                Thread.Sleep(100);
            }
            throw new TimeoutException("No " + what + " after 20 s. Printed:\n" + Output);
        }

        public static IEnumerable<T> All<T>(Element element) where T : Element
        {
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                if (child is T)
                    yield return (T)child;
                foreach (var descendant in All<T>(child))
                    yield return descendant;
            }
        }

        /// <summary>
        /// The board as 8 rows from Black's side: a glyph letter in upper case for a white piece,
        /// in lower case for a black one, '.' for an empty square.
        /// </summary>
        public static string Board(Func<int, int, Label> cell)
        {
            var rows = new List<string>();
            for (int r = 0; r < 8; r++)
            {
                var row = "";
                for (int c = 0; c < 8; c++)
                {
                    var label = cell(r, c);
                    var text = string.IsNullOrEmpty(label.Text) ? "." : label.Text;
                    row += label.TextColor == Color.White ? text.ToUpper() : text;
                }
                rows.Add(row);
            }
            return string.Join("/", rows);
        }

        /// <summary>
        /// The board of a Game page, whose squares each sit in a layout on the board's grid.
        /// </summary>
        public static string Board(Page game)
        {
            var labels = All<LanvoRio.Controls.CustomLabel>(game).ToList();
            return Board((r, c) => labels.Single(l => Grid.GetRow((View)l.Parent) == r && Grid.GetColumn((View)l.Parent) == c));
        }

        public const string StartPosition = "tmvwlvmt/oooooooo/......../......../......../......../OOOOOOOO/TMVWLVMT";

        /// <summary>
        /// A record of the game file that the head ships, by its number.
        /// </summary>
        public static string Record(int number)
        {
            return File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Assets", "Content", "1game.pgn"))[number];
        }
    }

    class EditionActivity : FormsApplicationActivity
    {
        readonly string edition;

        public EditionActivity(string edition)
        {
            this.edition = edition;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Forms.Init(this, bundle);
            LoadApplication(new App(edition));
        }
    }
}
