/*
 * Starts the editions other than Basic through EditionActivity, which loads App with the given
 * edition name. The Club test presses play, polls with Phone.Until while the game is dealt and
 * stepped, then resumes the same activity and lays the page out in landscape. The levelled test
 * (null edition) deals positions of a chosen level through the boards list.
 */
using System.Linq;
using System.Text.RegularExpressions;
using LanvoRio.Controls;
using LanvoRio.Pages;
using Xamarin.Forms;
using Xunit;

namespace PelviVo.Droid.Tests
{
    /// <summary>
    /// The Club edition and the levelled edition (no edition), loaded through the stand-in.
    /// </summary>
    public class EditionTests
    {
        [Fact]
        public void Club_PlayDealsAGame_StepsItsBoard_ResumeSetsTheBoardBack_AndTurningLaysItOutAgain()
        {
            // The activity is kept so that it can be resumed later in the test.
            var activity = new EditionActivity("Club");
            var club = Assert.IsType<ClubGame>(Phone.Start(activity));
            var button = club.FindByName<Button>("btnplay");
            var stepper = club.FindByName<Stepper>("stepper");
            // Squares are found by name, e.g. "Cell07" for row 0, column 7.
            System.Func<string> board = () => Phone.Board((r, c) => club.FindByName<CustomLabel>("Cell" + r + c));
            Assert.Equal("Chessclub worldsite", button.Text);

            button.SendClicked();

            var moves = club.FindByName<Label>("lblmoves");
            // The game is dealt and played off the test's thread, so each state is polled for up
            // to 20 s.
            Phone.Until(() => moves.Text.StartsWith("#") ? "" : null, "dealt game");
            Assert.Matches(@"^#\d+   1\.  ", moves.Text);
            Phone.Until(() => stepper.Value == 6 ? "" : null, "sixth half-move");
            Assert.NotEqual(Phone.StartPosition, board());
            // While the game plays, the button reports thinking and stays disabled until it is
            // restored.
            Assert.StartsWith("AI Thinking..  ", button.Text);
            Phone.Until(() => button.IsEnabled ? "" : null, "play button back");
            Assert.Equal("Chessclub worldsite", button.Text);

            // Resuming sets the moves label back to its title and the board back to the start
            // position.
            activity.PerformResume();

            Assert.Equal("IxreVex Club", moves.Text);
            Assert.Equal(Phone.StartPosition, board());

            // A landscape 640 x 360 layout gives the content the whole new rectangle.
            club.Layout(new Rectangle(0, 0, 640, 360));
            Assert.Equal(new Rectangle(0, 0, 640, 360), club.Content.Bounds);
        }

        [Fact]
        public void Levels_DealPositionsOfTheChosenLevel_ThroughTheBoardsList()
        {
            var main = Phone.Launch(null);
            var levels = main.FindByName<BindablePicker>("levelPicker");
            Assert.True(levels.IsVisible);
            levels.SelectedIndex = 0;
            main.FindByName<Stepper>("stepperboards").Value = 2;

            var list = Phone.Open<Boards>(() => Phone.Tap(main.FindByName<Image>("imgbtn"))).FindByName<ListView>("BoardsLv");
            var games = list.ItemsSource.Cast<LanvoRio.PGNViewer.PGNGame>().ToList();
            Assert.Equal(2, games.Count);
            // Level editions label their list items by type of board rather than by game number.
            Assert.Matches(@"^Board 1 - Type of Board # \d+$", games[0].ListNumberStrNew);
            Assert.Equal(games[0].ListNumberStrNew, Phone.Open<Game>(() => list.SelectedItem = games[0]).Title);
        }
    }
}
