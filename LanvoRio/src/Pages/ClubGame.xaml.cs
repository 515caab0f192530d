/*
 * Loads one game picked at random from a bundled PGN file and replays its opening moves on an 8x8
 * grid of labels. TableroClicked, an event handler, gets the game from GetRandomGamesNormal,
 * stores it as the page's BindingContext and starts MakeMoves. MakeMoves starts the WaitBtn
 * countdown and moves the stepper through positions 0 to 6. OnStepperValueChanged, whose signature
 * fits the stepper's value-change event, sets the side-to-move label and calls PaintBoard.
 * PaintBoard replays the bound game up to the stepper value, so it needs a game in BindingContext
 * before it runs.
 */
using LanvoRio.Config;
using LanvoRio.Controls;
using LanvoRio.PGNViewer;
using LanvoRio.Resx;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoRio.Pages
{
    public partial class ClubGame : ContentPage
    {

        /// <summary>
        /// WaitBtn is not awaited, so the button countdown runs at the same time as the stepping
        /// loop.
        /// </summary>
        public async void MakeMoves()
        {
            WaitBtn();
            // Seven steps, ending at 6, which is the value OnStepperValueChanged treats as the
            // last position; at 150 ms each the replay takes about one second.
            for (int n = 0; n < 7; n++)
            {
                stepper.Value = n;
                await Task.Delay(150);
            }
        }

        /// <summary>
        /// Counts down from 5 to 0 at one-second intervals, showing the wait text and the count, so
        /// the button stays disabled for about six seconds.
        /// </summary>
        public async void WaitBtn()
        {
            for (int n = 5; n >= 0; n--)
            {
                btnplay.Text = AppResources.PlayBtnWait + "  " + n;
                await Task.Delay(1000);
            }
            // TableroClicked disables the button on a successful load, and only this line turns it
            // back on.
            btnplay.IsEnabled = true;
            btnplay.Text = AppResources.ClubBtn;
        }

        /// <summary>
        /// The smaller screen side from the last board sizing; OnSizeAllocated compares against it
        /// to skip resizing when nothing changed.
        /// </summary>
        private double oldsize = 0;
        public ClubGame()
        {
            this.Title = "IxreVex Club";
            InitializeComponent();
            // No game is bound yet, and PaintBoard reads its game from BindingContext, so the
            // stepper stays locked until TableroClicked binds one.
            if (this.BindingContext == null)
            {
                stepper.IsEnabled = false;
            }
            btnplay.Text = AppResources.ClubBtn;
            // The stackwin panel is shown only on Windows.
            if (Device.OS != TargetPlatform.Windows)
                stackwin.IsVisible = false;
        }

        private bool firstsize = true;
        protected override void OnSizeAllocated(double width, double height)
        {
            // The page is laid out on every allocation, but the grid is sized only on the first,
            // so later rotations keep the first board size.
            base.OnSizeAllocated(width, height);
            if (firstsize)
            {
                firstsize = false;
                double smalltoUse = 0;

                // In landscape the height limits the board, minus 250 units for the rest of the
                // page. For 1280x720 that gives 720 - 250 = 470. In portrait the width is used and
                // the board container stacks its contents vertically.
                if (width > height)
                {
                    smalltoUse = height;
                    smalltoUse -= 250;
                }
                else
                {
                    smalltoUse = width;
                    boardcontainer.Orientation = StackOrientation.Vertical;
                }

                if (oldsize != smalltoUse)
                {
                    oldsize = smalltoUse;
                    smalltoUse -= 50;
                    // The cast truncates before the integer division. Landscape 470 becomes 420
                    // and then 52 per row and column; portrait width 720 becomes 670 and then 83,
                    // not 83.75.
                    smalltoUse = (int)smalltoUse / 8;
                    foreach (RowDefinition row in gridboard.RowDefinitions)
                    {
                        row.Height = new GridLength(smalltoUse);
                    }

                    foreach (ColumnDefinition col in gridboard.ColumnDefinitions)
                    {
                        col.Width = new GridLength(smalltoUse);
                    }
                }
            }
        }

        /// <summary>
        /// Puts the title text back and locks the stepper at position 0; BindingContext keeps
        /// whatever game was bound.
        /// </summary>
        public void InitBoard()
        {
            lblmoves.Text = "IxreVex Club";
            stepper.Value = 0;
            stepper.IsEnabled = false;
        }

        public async void TableroClicked(object sender, EventArgs args)
        {
            var error = false;
            // The button is disabled before the fetch so a second tap cannot start another load;
            // it is re-enabled by WaitBtn on success or by the catch on failure.
            btnplay.IsEnabled = false;
            try
            {
                var numbergames = 1;

                List<PGNGame> gamelst = await GetRandomGamesNormal(numbergames);
                // If the list is empty, game is null and the next line throws, which is handled by
                // the catch below.
                PGNGame game = gamelst.FirstOrDefault();
                // Binds the game before any stepping, because PaintBoard casts BindingContext to
                // the game it replays.
                this.BindingContext = game;
              lblmoves.Text = "#" + game.GameNumber + "   " + game.GameMoves;
                stepper.IsEnabled = true;
                MakeMoves();

            }
            catch (Exception ex)
            {
                error = true;
                btnplay.IsEnabled = true;
            }
            // The alert is shown after the try/catch, once the button has been re-enabled.
            if (error) await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Error", "Sorry, an error has ocurred", "OK");
        }

        private async void OnStepperValueChanged(object sender, ValueChangedEventArgs e)
        {
            // The stepper value equals the number of moves played, so an odd value means Black is
            // to move.
            var valuenew = (int)e.NewValue;
            double lastval = 6;
            if (valuenew % 2 != 0)
            {
                lblLiteral.Text = AppResources.BlackPlayTxt;
            }
            else
            {
                lblLiteral.Text = AppResources.WhitePlayTxt;
            }
            // Only values 5 and 6 keep the side-to-move text; for example 3 fails both tests and
            // the label is blanked.
            if (lastval != valuenew && lastval - 1 != valuenew)
            {
                lblLiteral.Text = "              ";
            }

            // Not awaited; PaintBoard catches its own errors and shows an alert.
            PaintBoard();
        }

        /// <summary>
        /// Rebuilds the position from a new Chess board on every call instead of applying a single
        /// move, so stepping backward shows the right position. Always returns true, even after an
        /// error alert.
        /// </summary>
        public async Task<bool> PaintBoard()
        {
            try
            {
                var stepperVal = (int)stepper.Value;
                PGNGame game = (PGNGame)this.BindingContext;
                Chess chess = new Chess(); PieceColor sides = PieceColor.White;
                // Rewinds the game's move cursor so GetNextMove starts again from the first move.
                game.MoveIndex = 0;
                for (int i = 0; i < stepperVal; i++)
                {
                    var currentmove = Converter.ConvertNotationToMove(game.GetNextMove(), ref chess, sides);
                    chess.MakeMove(currentmove);
                    // Takes the colour's numeric value plus one, modulo 2, which switches the side
                    // passed to the converter for the next move.
                    sides = (PieceColor)(((int)sides + 1) % 2);
                }

                for (int x = 0; x < 8; x++) // 0 a 7 fila
                {
                    for (int y = 0; y < 8; y++) // 0 a 7 columna
                    {
                        // Each piece type maps to one letter, and both colours use the same
                        // letter; only the label's TextColor tells them apart. Empty squares get
                        // empty text. The target cell is named "Cell" plus row and column digits,
                        // for example Cell07 for row 0, column 7.
                        string imgsource = "";
                        Piece pc = chess.Board[x, y];
                        // Every square whose piece colour is not Black, including any empty square
                        // not marked Black, goes through the white branch.
                        if (pc.Color == PieceColor.Black)
                        {
                            switch (pc.Type)
                            {
                                case PieceType.Bishop:
                                    imgsource += "v";
                                    ((CustomLabel)gridboard.FindByName("Cell" + x.ToString() + y.ToString())).TextColor = Color.Black;
                                    break;
                                case PieceType.EMPTY:
                                    imgsource += "";
                                    ((CustomLabel)gridboard.FindByName("Cell" + x.ToString() + y.ToString())).TextColor = Color.Black;
                                    break;
                                case PieceType.King:
                                    imgsource += "l";
                                    ((CustomLabel)gridboard.FindByName("Cell" + x.ToString() + y.ToString())).TextColor = Color.Black;
                                    break;
                                case PieceType.Knight:
                                    imgsource += "m";
                                    ((CustomLabel)gridboard.FindByName("Cell" + x.ToString() + y.ToString())).TextColor = Color.Black;
                                    break;
                                case PieceType.Pawn:
                                    imgsource += "o";
                                    ((CustomLabel)gridboard.FindByName("Cell" + x.ToString() + y.ToString())).TextColor = Color.Black;
                                    break;
                                case PieceType.Queen:
                                    imgsource += "w";
                                    ((CustomLabel)gridboard.FindByName("Cell" + x.ToString() + y.ToString())).TextColor = Color.Black;
                                    break;
                                case PieceType.Rook:
                                    imgsource += "t";
                                    ((CustomLabel)gridboard.FindByName("Cell" + x.ToString() + y.ToString())).TextColor = Color.Black;
                                    break;

                            }
                        }
                        else
                        {
                            switch (pc.Type)
                            {
                                case PieceType.Bishop:
                                    imgsource += "v";
                                    ((CustomLabel)gridboard.FindByName("Cell" + x.ToString() + y.ToString())).TextColor = Color.White;
                                    break;
                                case PieceType.EMPTY:
                                    imgsource += "";
                                    ((CustomLabel)gridboard.FindByName("Cell" + x.ToString() + y.ToString())).TextColor = Color.White;
                                    break;
                                case PieceType.King:
                                    imgsource += "l";
                                    ((CustomLabel)gridboard.FindByName("Cell" + x.ToString() + y.ToString())).TextColor = Color.White;
                                    break;
                                case PieceType.Knight:
                                    imgsource += "m";
                                    ((CustomLabel)gridboard.FindByName("Cell" + x.ToString() + y.ToString())).TextColor = Color.White;
                                    break;
                                case PieceType.Pawn:
                                    imgsource += "o";
                                    ((CustomLabel)gridboard.FindByName("Cell" + x.ToString() + y.ToString())).TextColor = Color.White;
                                    break;
                                case PieceType.Queen:
                                    imgsource += "w";
                                    ((CustomLabel)gridboard.FindByName("Cell" + x.ToString() + y.ToString())).TextColor = Color.White;
                                    break;
                                case PieceType.Rook:
                                    imgsource += "t";
                                    ((CustomLabel)gridboard.FindByName("Cell" + x.ToString() + y.ToString())).TextColor = Color.White;
                                    break;

                            }
                        }
                        ((CustomLabel)gridboard.FindByName("Cell" + x.ToString() + y.ToString())).Text = imgsource;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as no bound game or a move the converter cannot read, ends up
                // here.
                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Error", "Sorry, an error has ocurred", "OK");
            }

            return true;
        }

        /// <summary>
        /// Picks numberofgames distinct indices below ConfigGames.totalgamesnormal, reads those
        /// games from the PGN file and wraps each non-empty one in a PGNGame with blank headers.
        /// </summary>
        private async Task<List<PGNGame>> GetRandomGamesNormal(int numberofgames)
        {
            try
            {
                List<PGNGame> games_result = new List<PGNGame>();

                //Random numgames numbers from a file 
                List<int> numeros = new List<int>();
                int totalgames = ConfigGames.totalgamesnormal;
                Random rdm = new Random(Guid.NewGuid().GetHashCode());
                // Duplicate picks are dropped and drawn again, so the loop ends only if
                // numberofgames is at most totalgames.
                while (numeros.Count < numberofgames)
                {
                    int num = rdm.Next(0, totalgames);
                    if (!numeros.Contains(num))
                    {
                        numeros.Add(num);
                    }
                }

                double maxmoves = 3;

                // Device.OnPlatform takes the iOS, Android and WinPhone values in that order, so
                // only Android reads the file from the Content folder.
                PGNParser parser = new PGNParser(Device.OnPlatform<string>("1game.pgn", "Content/1game.pgn", "1game.pgn"));
                List<string> games = await parser.ParseLines(numeros);

                var i = 1;
                // The club board always writes its moves in figurines.
                var lang = ConfigGames.Pieces.Figurine.ToString();
                List<string> lstgamesresult = new List<string>();
                foreach (string g in games)
                {
                    if (g != "")
                        lstgamesresult.Add(g);
                }

                try
                {
                    foreach (string gamemoves in lstgamesresult)
                    {
                        if (gamemoves != "")
                        {
                            Dictionary<string, string> gameheaders = new Dictionary<string, string>();
                            gameheaders.Add("Event", "");
                            gameheaders.Add("White", "");
                            gameheaders.Add("Black", "");
                            gameheaders.Add("Date", "");
                            gameheaders.Add("Result", "");
                            gameheaders.Add("WhiteElo", "");
                            gameheaders.Add("BlackElo", "");

                            PGNGame ngame = new PGNGame(gameheaders);
                            // The i-th non-empty game is paired with the i-th chosen index, which
                            // becomes the number shown in the moves label.
                            ngame.GameNumber = numeros[i - 1];
                            ngame.ListNumber = i;
                            // Every game loaded here gets the same maximum move value of 3.
                            ngame.MaxGameMove = maxmoves;
                            ngame.Lang = lang;
                            ngame.MoveList = PGNParser.ParseMovesNormal(gamemoves);
                            games_result.Add(ngame);

                            i++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Rethrown to TableroClicked, whose catch shows the error alert.
                    throw ex;
                }

                return games_result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
