using LanvoRio.Controls;
using LanvoRio.PGNViewer;
using Xamarin.Forms;

namespace LanvoRio.Pages
{
    /// <summary>
    /// Page of one dealt game: its first moves and its board. The board sits two layouts below
    /// the page, where ChessBoardGrid's error alert looks for the page.
    /// </summary>
    public class Game : ContentPage
    {
        ChessBoardGrid board;

        public Game(PGNGame game)
        {
            Title = game.ListNumberStrNew;
            board = new ChessBoardGrid { TheGame = game };
            board.InitBoard();
            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Children = { new Label { Text = game.GameMoves }, board }
                }
            };
        }

        /// <summary>
        /// Paints the board at the value of its stepper, which starts at the chosen depth.
        /// </summary>
        public void SetStepper()
        {
            board.PaintBoard();
        }
    }
}
