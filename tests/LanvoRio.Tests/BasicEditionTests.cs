/*
 * Drives the Basic edition through Phone as a user would. Each test launches the head, sets the
 * main page's stepper and pickers, taps or clicks, and then reads the page that Phone.Open waited
 * for. Choices saved by one launch are read back by the next, so the tests share the saved
 * settings and set what they depend on. The last test checks the figurine conversions of the PGN
 * code once the platform is initialised.
 */
using System.Linq;
using System.Text.RegularExpressions;
using LanvoRio.Controls;
using LanvoRio.Pages;
using LanvoRio.PGNViewer;
using Xamarin.Forms;
using Xunit;

namespace PelviVo.Droid.Tests
{
    /// <summary>
    /// PelviVo, the head that loads the Basic edition, worked from its main page.
    /// </summary>
    public class BasicEditionTests
    {
        /// <summary>
        /// Piece and deep are picker indexes. With the launch items, piece 2 is "Español" (after
        /// "Pieces" and "English") and deep 4 is "Deep 1 sec".
        /// </summary>
        static void Choose(Page main, int boards, int piece, int deep)
        {
            main.FindByName<Stepper>("stepperboards").Value = boards;
            main.FindByName<BindablePicker>("piecePicker").SelectedIndex = piece;
            main.FindByName<BindablePicker>("deepPicker").SelectedIndex = deep;
        }

        [Fact]
        public void Launch_ShowsMainPageWithPickersFilledFromResources()
        {
            var main = Phone.Launch();

            Assert.Contains("[screen] LanvoRio.Pages.MainPage", Phone.Output);
            Assert.IsType<MainPage>(main);
            Assert.Equal("Choose your Board", main.FindByName<Label>("labelboards0").Text);
            var pieces = main.FindByName<BindablePicker>("piecePicker").Items;
            Assert.Equal(15, pieces.Count);
            Assert.Equal(new[] { "Pieces", "English", "Español" }, pieces.Take(3));
            Assert.Equal(new[] { "Deep 3 sec", "Deep 2.5 sec", "Deep 2 sec", "Deep 1.5 sec", "Deep 1 sec", "Deep 0.5 sec" },
                main.FindByName<BindablePicker>("deepPicker").Items);
            // In the Basic edition the level choice stays hidden; the levelled edition shows it.
            Assert.False(main.FindByName<BindablePicker>("levelPicker").IsVisible);
            Assert.False(main.FindByName<Label>("labellevelPicker").IsVisible);
        }

        [Fact]
        public void Choices_AreShownAgainAtTheNextStart()
        {
            // These choices are made on the first launch's page only. The second Launch builds a
            // new activity and app, so the values checked below can only come from what was saved.
            Choose(Phone.Launch(), boards: 4, piece: 2, deep: 4);

            var main = Phone.Launch();

            Assert.Equal(4, main.FindByName<Stepper>("stepperboards").Value);
            // The label shows the stepper's value after a leading space.
            Assert.Equal(" 4", main.FindByName<Label>("labelboards").Text);
            Assert.Equal("Español", main.FindByName<BindablePicker>("piecePicker").SelectedItem);
            Assert.Equal("Deep 1 sec", main.FindByName<BindablePicker>("deepPicker").SelectedItem);
        }

        [Fact]
        public void Start_WithSeveralBoards_ListsDistinctGames_AndChoosingOneOpensIt()
        {
            var main = Phone.Launch();
            // Three boards, English pieces and "Deep 3 sec".
            Choose(main, boards: 3, piece: 1, deep: 0);

            // With more than one board, the tap opens the Boards list. With one board it opens a
            // Game page at once.
            var boards = Phone.Open<Boards>(() => Phone.Tap(main.FindByName<Image>("imgbtn")));
            var list = boards.FindByName<ListView>("BoardsLv");
            var games = list.ItemsSource.Cast<LanvoRio.PGNViewer.PGNGame>().ToList();
            Assert.Equal(3, games.Select(g => g.GameNumber).Distinct().Count());
            // Board numbers in the list start at 1, so the second item is "Board 2".
            Assert.Matches(@"^Board 2 - Game # \d+$", games[1].ListNumberStrNew);
            // Selecting an item opens a Game page whose title is that item's list text.
            Assert.Equal(games[1].ListNumberStrNew, Phone.Open<Game>(() => list.SelectedItem = games[1]).Title);
        }

        [Fact]
        public void GamePage_ShowsMovesToTheDepth_AndItsBoardFollowsTheStepper()
        {
            var main = Phone.Launch();
            Choose(main, boards: 1, piece: 0, deep: 0);

            var game = Phone.Open<Game>(() => Phone.Tap(main.FindByName<Image>("imgbtn")));
            // The number in the title is used as the zero-based line of the record file that
            // Phone.Record reads.
            var number = int.Parse(Regex.Match(game.Title, @"^Board 1 - Game # (\d+)$").Groups[1].Value);
            // A token such as "1.e4" becomes "e4". A token without a dot stays whole, because
            // IndexOf gives -1 and Substring(0) keeps everything.
            var moves = Phone.Record(number).Split(' ', System.StringSplitOptions.RemoveEmptyEntries)
                .Select(t => t.Substring(t.IndexOf('.') + 1)).ToList();
            var figurine = new System.Collections.Generic.Dictionary<char, string>
                { { 'K', "♔" }, { 'Q', "♕" }, { 'R', "♖" }, { 'B', "♗" }, { 'N', "♘" } };
            // Only the leading piece letter changes, so "Nf3" shows as "♘f3" while pawn moves such
            // as "e4" stay as they are.
            System.Func<string, string> shown = m => figurine.ContainsKey(m[0]) ? figurine[m[0]] + m.Substring(1) : m;
            // Deep index 0 shows three full moves, each like "1.  e4   e5  " with the figurine
            // applied.
            var expected = string.Concat(Enumerable.Range(0, 3).Select(i => (i + 1) + ".  " + shown(moves[2 * i]) + "   " + shown(moves[2 * i + 1]) + "  "));
            // The moves label is the first Label on the page, ahead of the board.
            Assert.Equal(expected, Phone.All<Label>(game).First().Text);

            var stepper = Phone.All<Stepper>(game).Single();
            // The stepper starts at six half-moves, the three full moves shown.
            Assert.Equal(6, stepper.Value);
            Assert.NotEqual(Phone.StartPosition, Phone.Board(game));
            stepper.Value = 0;
            Assert.Equal(Phone.StartPosition, Phone.Board(game));
            stepper.Value = 1;
            var afterWhite = Phone.Board(game);
            Assert.NotEqual(Phone.StartPosition, afterWhite);
            // Rows are read from Black's side, so the first two rows are still Black's untouched
            // pieces after White's first move.
            Assert.StartsWith("tmvwlvmt/oooooooo/", afterWhite);
        }

        [Fact]
        public void HowTo_ShowsTheBasicText()
        {
            var main = Phone.Launch();

            // The main page has a single Button, and clicking it opens the how-to page.
            var howTo = Phone.Open<HowTo>(() => Phone.All<Button>(main).Single().SendClicked());
            Assert.Equal("How to play", howTo.Title);
            Assert.Equal("How to play chess Basic  move", howTo.FindByName<Label>("lblhow").Text);
        }

        [Fact]
        public void Figurine_ShowsTheKingAndQueenGlyphsOnAndroid()
        {
            // Launch runs Forms.Init, which sets Device's platform to Android before the
            // conversions are checked.
            Phone.Launch();

            Assert.Equal("♔f1", PGNCore.PieceToString("Kf1", "Figurine", false));
            Assert.Equal("♕d1", PGNCore.PieceToString("Qd1", "Figurine", false));
            // Pawn moves keep their letters while the move number and the moves are padded with
            // extra spaces.
            Assert.Equal("12.   exd5     cxd5", PGNCore.ConvertMoveToFigurine("12. exd5 cxd5"));
        }
    }
}
