/*
 * Shows an 8x8 chess board with a stepper above it that picks how many half-moves of a game to
 * replay. The constructor builds the grid, the stepper and the turn label. InitBoard fills each
 * cell with a coloured square holding a CustomLabel and stores the labels in labelarray, so it
 * must run before PaintBoard. PaintBoard replays the first stepper-value half-moves of TheGame
 * into a fresh Chess position and writes glyphs and colours into those labels. Each stepper change
 * updates the turn label and repaints.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using LanvoRio.PGNViewer;

namespace LanvoRio.Controls
{
	public class ChessBoardGrid : ContentView
	{
		Grid gr;
		/// <summary>
		/// Indexed [column, row] as InitBoard fills it. PaintBoard reads it as [yy, xx], so the
		/// Board's first index becomes the grid row.
		/// </summary>
		CustomLabel[,] labelarray = new CustomLabel[8, 8];
		Stepper stepper;
		Label turnLabel;
		public PGNGame TheGame { get; set; }

		//Chess board setting
		public ChessBoardGrid()
		{
			gr = new Grid
			{
				BackgroundColor = Color.Black,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				RowSpacing = 0,
				ColumnSpacing = 0,
				ColumnDefinitions = {
					new ColumnDefinition {
						// Device.OnPlatform takes iOS, Android and WinPhone values in that order,
						// giving 35, 35 and 55 units per cell.
						Width = new GridLength (Device.OnPlatform(35, 35, 55))
					},
					new ColumnDefinition {
						Width = new GridLength (Device.OnPlatform(35, 35, 55))
					},
					new ColumnDefinition {
						Width = new GridLength (Device.OnPlatform(35, 35, 55))
					},
					new ColumnDefinition {
						Width = new GridLength (Device.OnPlatform(35, 35, 55))
					},
					new ColumnDefinition {
						Width = new GridLength (Device.OnPlatform(35, 35, 55))
					},
					new ColumnDefinition {
						Width = new GridLength (Device.OnPlatform(35, 35, 55))
					},
					new ColumnDefinition {
						Width = new GridLength (Device.OnPlatform(35, 35, 55))
					},
					new ColumnDefinition {
						Width = new GridLength (Device.OnPlatform(35, 35, 55))
					}
				},
				RowDefinitions = { 
					new RowDefinition
					{
						Height = new GridLength (Device.OnPlatform(35, 35, 55))
					}, 
					new RowDefinition
					{
						Height = new GridLength (Device.OnPlatform(35, 35, 55))
					}, 
					new RowDefinition
					{
						Height = new GridLength (Device.OnPlatform(35, 35, 55))
					}, 
					new RowDefinition
					{
						Height = new GridLength (Device.OnPlatform(35, 35, 55))
					}, 
					new RowDefinition
					{
						Height = new GridLength (Device.OnPlatform(35, 35, 55))
					}, 
					new RowDefinition
					{
						Height = new GridLength (Device.OnPlatform(35, 35, 55))
					}, 
					new RowDefinition
					{
						Height = new GridLength (Device.OnPlatform(35, 35, 55))
					}, 
					new RowDefinition
					{
						Height = new GridLength (Device.OnPlatform(35, 35, 55))
					}     
				}
			};

			// The "Deep" setting is read as full moves and defaults to 2.5 when unset.
			double depth=Plugin.Settings.CrossSettings.Current.GetValueOrDefault<double>("Deep",2.5);//2.5 -> #of full moves=3
			// For example, 2.5 becomes 5, so the stepper runs from 0 to 5 and starts at 5, showing
			// the position after five half-moves.
			depth = depth * 2;//number of half-moves to print in the game scroll (for graphical purpose only)
			stepper = new Stepper
			{
				Minimum = 0,
				Maximum = depth,
				Increment = 1,
				Value = depth,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			stepper.ValueChanged += OnStepperValueChanged;
			turnLabel = new Label
			{
				Text = " " + Resx.AppResources.WhitePlayTxt,//you cannot use @"\r\n"
				FontAttributes = FontAttributes.Bold,
				TextColor = Color.Blue,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			// This repeats the doubling above. An odd half-move count means Black moves next: 2.5
			// gives 5, so the label says Black, while 3.0 gives 6 and keeps White.
			if ((Plugin.Settings.CrossSettings.Current.GetValueOrDefault<double>("Deep", 2.5) * 2)%2 != 0)
			{
				turnLabel.Text = " " + Resx.AppResources.BlackPlayTxt;
			}

			var stack = new StackLayout
			{
				Children = { 
					new StackLayout {Orientation=StackOrientation.Horizontal, 
						BackgroundColor = Device.OnPlatform<Color>(iOS: Color.White , Android: Color.Black , WinPhone: Color.Black)
						,Children={stepper,turnLabel}},
					gr
				},
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			Content = stack;
		}

		public void InitBoard()
		{
			// Seeded dark brown so the first cell, which differs from light gold, turns light
			// gold. Squares then alternate down each column.
			Color tmpcolor = Color.FromRgb(153, 102, 51);
			for (int c = 0; c < 8; c++)
			{
				for (int r = 0; r < 8; r++)
				{
					var stack = new StackLayout
					{
						BackgroundColor = Color.Red
					};
					var Lb1 = new CustomLabel
					{
						TextColor = Color.Black,
						VerticalOptions = LayoutOptions.CenterAndExpand,
						HorizontalOptions = LayoutOptions.CenterAndExpand,
						FontFamily = Device.OnPlatform(
							"Chess Merida", // iPhone font name 
							"Chess Merida", // Android font name 
							"./Assets/Fonts/ChessMerida.ttf#Chess Merida"), // WinPhone font name 
						FontSize = Device.OnPlatform(25, 25, 50)
					};
					stack.Children.Add(Lb1);
					// Each square takes the opposite colour of the previous one, and tmpcolor
					// carries that colour on to the next row.
					if (tmpcolor == Color.FromRgb(255, 199, 28))//light gold
						stack.BackgroundColor = Color.FromRgb(153, 102, 51);//dark brown
					else
						stack.BackgroundColor = Color.FromRgb(255, 199, 28);//light gold
					tmpcolor = stack.BackgroundColor;

					// set initial chess position
					if (r == 1) { Lb1.Text = "o"; }
					if (r == 6) { Lb1.Text = "o"; Lb1.TextColor = Color.White; }

					if (c == 0 || c == 7)
					{
						if (r == 0) { Lb1.Text = "t"; }
					}
					if (c == 0 || c == 7)
					{
						if (r == 7) { Lb1.Text = "t"; Lb1.TextColor = Color.White; }
					}
					if (c == 1 || c == 6)
					{
						if (r == 0) { Lb1.Text = "m"; }
					}
					if (c == 1 || c == 6)
					{
						if (r == 7) { Lb1.Text = "m"; Lb1.TextColor = Color.White; }
					}
					if (c == 2 || c == 5)
					{
						if (r == 0) { Lb1.Text = "v"; }
					}
					if (c == 2 || c == 5)
					{
						if (r == 7) { Lb1.Text = "v"; Lb1.TextColor = Color.White; }
					}
					if (c == 3 && r == 0)
					{
						Lb1.Text = "w";
					}
					if (c == 3 && r == 7)
					{
						Lb1.Text = "w"; Lb1.TextColor = Color.White;
					}
					if (c == 4 && r == 0)
					{
						Lb1.Text = "l";
					}
					if (c == 4 && r == 7)
					{
						Lb1.Text = "l"; Lb1.TextColor = Color.White;
					}
					labelarray[c, r] = Lb1;
					// Grid.Children.Add(view, left, top) puts the square at column c and row r.
					gr.Children.Add(stack, c, r);			
				}
				// A column ends on dark brown after its eight rows, so this flip makes the next
				// column start on dark brown. This keeps the checker pattern offset between
				// columns.
				if (tmpcolor == Color.FromRgb(255, 199, 28))//light gold
					tmpcolor = Color.FromRgb(153, 102, 51);//dark brown
				else
					tmpcolor = Color.FromRgb(255, 199, 28);//light gold
			}
		}

		public async Task<bool> PaintBoard()
		{
			try
			{
				int i = (int)stepper.Value;//move index-number 
				Chess localchess = new Chess();
				PieceColor currentColor = PieceColor.White;
				// Rewinds the game so GetNextMove yields moves from the first one on each repaint.
				TheGame.MoveIndex = 0;

				for (int ii = 0; ii < i; ii++)
				{
					// Each notation is resolved against the current position for the side to move.
					// The colour then toggles as (value + 1) % 2.
					Move move = Converter.ConvertNotationToMove(TheGame.GetNextMove(), ref localchess, currentColor);
					localchess.MakeMove(move);
					//must be placed here, since row 1-2 must fill where black is
					currentColor = (PieceColor)(((int)(currentColor) + 1) % 2);
				}

				//paint the board
				for (int xx = 0; xx < 8; xx++)
				{
					for (int yy = 0; yy < 8; yy++)
					{
						string picchar = "";
						// Board[xx, yy] is shown at grid row xx and column yy.
						Piece pc = localchess.Board[xx, yy];
						// Each piece is painted in its own colour.
						if (pc.Color == PieceColor.Black)
						{
							switch (pc.Type)
							{
								case PieceType.Bishop:
									picchar += "v";
									labelarray[yy, xx].TextColor = Color.Black;
									break;
								case PieceType.EMPTY:
									// An empty square leaves picchar as "", which clears any glyph
									// the label held before.
									picchar = picchar ?? "";
									labelarray[yy, xx].TextColor = Color.Black;
									break;
								case PieceType.King:
									picchar += "l";
									labelarray[yy, xx].TextColor = Color.Black;
									break;
								case PieceType.Knight:
									picchar += "m";
									labelarray[yy, xx].TextColor = Color.Black;
									break;
								case PieceType.Pawn:
									picchar += "o";
									labelarray[yy, xx].TextColor = Color.Black;
									break;
								case PieceType.Queen:
									picchar += "w";
									labelarray[yy, xx].TextColor = Color.Black;
									break;
								case PieceType.Rook:
									picchar += "t";
									labelarray[yy, xx].TextColor = Color.Black;
									break;
							}

						}
						else
						{
							switch (pc.Type)
							{
								case PieceType.Bishop:
									picchar += "v";
									labelarray[yy, xx].TextColor = Color.White;
									break;
								case PieceType.EMPTY:
									picchar = picchar ?? "";
									labelarray[yy, xx].TextColor = Color.White;
									break;
								case PieceType.King:
									picchar += "l";
									labelarray[yy, xx].TextColor = Color.White;
									break;
								case PieceType.Knight:
									picchar += "m";
									labelarray[yy, xx].TextColor = Color.White;
									break;
								case PieceType.Pawn:
									picchar += "o";
									labelarray[yy, xx].TextColor = Color.White;
									break;
								case PieceType.Queen:
									picchar += "w";
									labelarray[yy, xx].TextColor = Color.White;
									break;
								case PieceType.Rook:
									picchar += "t";
									labelarray[yy, xx].TextColor = Color.White;
									break;
							}
						}
						// Assigned for every cell, so pieces from an earlier, longer replay are
						// overwritten.
						labelarray[yy, xx].Text = picchar;
					}
				}
			}
			catch (Exception)
			{
				((ContentPage)Parent.Parent.Parent).DisplayAlert("Error", "Sorry, an error has ocurred", "OK");
			}
			// Returns true even after the error alert, so callers cannot tell failure from success
			// by the result.
			return true;
		}

		void OnStepperValueChanged(object sender, ValueChangedEventArgs e)
		{
			// The stepper's Increment is 1, so the value is a whole half-move count.
			int newValue = (int)e.NewValue;
			double startIndexDyn = 6;

			if (newValue % 2 != 0)
				turnLabel.Text = Resx.AppResources.BlackPlayTxt;
			else
				turnLabel.Text = Resx.AppResources.WhitePlayTxt;

			// The turn label shows only when the stepper sits at 5 or 6 half-moves and is hidden
			// at every other value.
			turnLabel.IsVisible = (startIndexDyn==newValue || startIndexDyn-1==newValue);

			// Repaints the position after the stepper's number of half-moves.
			PaintBoard();
		}
	}
}
