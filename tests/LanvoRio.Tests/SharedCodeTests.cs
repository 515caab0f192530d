/*
 * Calls the shared code directly: PGN parsing and SAN replay on a Chess board, the Chess blocking
 * checks, BindablePicker selection, the engine's piece rules, file access through
 * DependencyService, and the chess font on shown labels. Tests that need the platform or assets
 * call Phone.Launch first, so that Forms.Init has run. Boards are built either by replaying move
 * text from the start or by emptying every square and placing pieces.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ChessApp.Droid.src.Renders;
using LanvoRio.Controls;
using LanvoRio.Dependency;
using LanvoRio.Engine;
using LanvoRio.Extensions;
using LanvoRio.Pages;
using LanvoRio.PGNViewer;
using PelviVo.Droid.src.Renders;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using Piece = LanvoRio.PGNViewer.Piece;

namespace PelviVo.Droid.Tests
{
    /// <summary>
    /// What the shared code offers its callers: PGN files, board replay, movement rules, the
    /// platform's file access and the chess font.
    /// </summary>
    public class SharedCodeTests
    {
        /// <summary>
        /// Converts each SAN move against the board as it stands, so moves must be made one at a
        /// time. The side flips its number between 0 and 1, starting at White.
        /// </summary>
        static Chess Replay(string moveText)
        {
            var chess = new Chess();
            var color = PieceColor.White;
            foreach (var move in PGNParser.ParseMovesNormal(" " + moveText))
            {
                chess.MakeMove(Converter.ConvertNotationToMove(move, ref chess, color));
                color = (PieceColor)(((int)color + 1) % 2);
            }
            return chess;
        }

        /// <summary>
        /// Every square is emptied so that a test places only the pieces it needs.
        /// </summary>
        static Chess EmptyBoard()
        {
            var chess = new Chess();
            for (int row = 0; row < 8; row++)
                for (int col = 0; col < 8; col++)
                    chess[row, col] = new Piece(PieceType.EMPTY);
            return chess;
        }

        /// <summary>
        /// Reads a square such as "d6" as rank 6 and file 'd', giving "" when empty, otherwise
        /// colour and type, e.g. "Black Queen".
        /// </summary>
        static string At(Chess chess, string square)
        {
            var piece = chess[new BoardPosition((int)char.GetNumericValue(square[1]), square[0])];
            return piece.Type == PieceType.EMPTY ? "" : piece.Color + " " + piece.Type;
        }

        [Fact]
        public async Task PgnFile_GivesItsGamesWithTagsAndMoves_AndDropsOneThatDoesNotReplay()
        {
            Phone.Launch();
            var parser = new PGNParser("Content/games.pgn");

            // The records come from ParseApp and are handed to ParseWin; Games is read after that
            // call.
            parser.ParseWin((await parser.ParseApp()).ToList());

            Assert.Equal(new[] { "Ana", "Eva" }, parser.Games.Select(g => g["White"]));
            Assert.Equal("Two comments", parser.Games[0]["Event"]);
            // Moves come back bare, without numbers or the comments the game's event name refers
            // to.
            Assert.Equal(new[] { "e4", "e5", "Nf3", "Nc6", "Bb5", "a6" }, parser.Games[0].moveList);
            Assert.Equal(new[] { "d4", "d5", "c4", "e6" }, parser.Games[1].moveList);
        }

        [Fact]
        public void SanMoves_ReplayCastlingCapturesEnPassantPromotionAndWrittenOrigins()
        {
            // 3.exd6 takes en passant, so d5 is empty, and the queen then retakes on d6. 6.O-O
            // puts White's king on g1 and rook on f1; O-O-O puts Black's on c8 and d8.
            var castled = Replay("1.e4 Nf6 2.e5 d5 3.exd6 Qxd6 4.Nf3 Nc6 5.Bc4 Bg4 6.O-O O-O-O");
            Assert.Equal("", At(castled, "d5"));
            Assert.Equal("Black Queen", At(castled, "d6"));
            Assert.Equal("White King", At(castled, "g1"));
            Assert.Equal("White Rook", At(castled, "f1"));
            Assert.Equal("Black King", At(castled, "c8"));
            Assert.Equal("Black Rook", At(castled, "d8"));

            // In 4.Nbd2 both knights reach d2, and the file b picks the one on b1. In 6.N2f3 the
            // knights on d2 and d4 both reach f3, and the rank 2 picks d2.
            var origins = Replay("1.e4 e5 2.Nf3 Nc6 3.d3 d6 4.Nbd2 Nf6 5.Nd4 Be7 6.N2f3");
            Assert.Equal("", At(origins, "b1"));
            Assert.Equal("", At(origins, "d2"));
            Assert.Equal("White Knight", At(origins, "d4"));
            Assert.Equal("White Knight", At(origins, "f3"));

            // The h-pawn takes on g5 and then h6, advances to h7, and takes the rook on g8,
            // promoting to a queen.
            var promoted = Replay("1.h4 g5 2.hxg5 h6 3.gxh6 Nf6 4.h7 Rg8 5.hxg8=Q");
            Assert.Equal("White Queen", At(promoted, "g8"));
            Assert.Equal("", At(promoted, "h7"));
        }

        [Fact]
        public void Rays_StopAtTheFirstPieceTheyMeet()
        {
            var chess = EmptyBoard();
            chess[new BoardPosition(1, 'a')] = new Piece(PieceType.Rook, PieceColor.White);
            chess[new BoardPosition(1, 'h')] = new Piece(PieceType.Rook, PieceColor.White);
            chess[new BoardPosition(1, 'd')] = new Piece(PieceType.Knight, PieceColor.Black);
            chess[new BoardPosition(8, 'f')] = new Piece(PieceType.Bishop, PieceColor.White);
            chess[new BoardPosition(7, 'e')] = new Piece(PieceType.Pawn, PieceColor.Black);
            chess[new BoardPosition(3, 'a')] = new Piece(PieceType.Bishop, PieceColor.White);

            // The rook on a1 is cut off from e1 by the knight on d1, so only the one on h1 can
            // move there.
            Assert.Equal("h1", Converter.ConvertNotationToMove("Re1", ref chess, PieceColor.White).Source.ToString());
            // The bishop on f8 is cut off from c5 by the pawn on e7, so the source is a3.
            Assert.Equal("a3", Converter.ConvertNotationToMove("Bc5", ref chess, PieceColor.White).Source.ToString());
        }

        [Fact]
        public void BlockedChecks_LookOnlyAtTheSquaresBetweenTheTwoEnds()
        {
            var chess = EmptyBoard();
            // Chained assignment puts one Piece object on two squares, one for the column check
            // and one for the row check.
            chess[2, 0] = chess[0, 2] = new Piece(PieceType.Rook, PieceColor.White);
            chess[5, 0] = chess[0, 5] = new Piece(PieceType.Knight, PieceColor.Black);
            chess[2, 2] = chess[5, 5] = new Piece(PieceType.Bishop, PieceColor.White);

            // The pieces at both ends, including the enemy knight, are not counted as blockers, in
            // either direction.
            Assert.False(chess.IsColumnBlocked(new BoardPosition(2, 0), 5));
            Assert.False(chess.IsColumnBlocked(new BoardPosition(5, 0), 2));
            Assert.False(chess.IsRowBlocked(new BoardPosition(0, 2), 5));
            Assert.False(chess.IsRowBlocked(new BoardPosition(0, 5), 2));
            Assert.False(chess.IsDiagonallyBlocked(new BoardPosition(2, 2), 5, 5));
            Assert.False(chess.IsDiagonallyBlocked(new BoardPosition(5, 5), 2, 2));

            // A single piece on an index-4 square between the ends blocks each line.
            chess[4, 0] = chess[0, 4] = chess[4, 4] = new Piece(PieceType.Pawn, PieceColor.Black);
            Assert.True(chess.IsColumnBlocked(new BoardPosition(2, 0), 5));
            Assert.True(chess.IsRowBlocked(new BoardPosition(0, 2), 5));
            Assert.True(chess.IsDiagonallyBlocked(new BoardPosition(5, 5), 2, 2));
        }

        [Fact]
        public void Picker_SelectsByTextAndByIndex_InASourceThatIsNoList()
        {
            var texts = new[] { "Deep 1 sec", "Deep 2 sec" };
            // The source is a LINQ query, not a list, so selection must work by enumerating it.
            var picker = new BindablePicker { ItemsSource = texts.Select(t => t) };

            picker.SelectedItem = "Deep 2 sec";
            Assert.Equal(1, picker.SelectedIndex);
            picker.SelectedIndex = 0;
            Assert.Equal("Deep 1 sec", picker.SelectedItem);
            // IndexOf from the extensions works on any sequence, giving the item's position.
            Assert.Equal(1, texts.Select(t => t).IndexOf(texts[1]));
        }

        [Fact]
        public void PieceRules_ValidateItsOwnMovesOnly()
        {
            var knight = new Knight(ChessColor.White);
            var pawn = new Pawn(ChessColor.Black);
            // A move counts as valid when any of the piece's rules accepts it.
            Func<LanvoRio.Engine.Piece, Movement, bool> valid = (piece, move) => piece.Rules.Any(rule => rule.Validate(move));

            // From (1,0) to (2,2) is a knight's one-by-two jump. Straight to (1,2) is not.
            Assert.True(valid(knight, new Movement { StartX = 1, StartY = 0, EndX = 2, EndY = 2 }));
            Assert.False(valid(knight, new Movement { StartX = 1, StartY = 0, EndX = 1, EndY = 2 }));
            // The black pawn may advance two squares from (4,6), but may step diagonally to (5,5)
            // only when the move takes a piece.
            Assert.True(valid(pawn, new Movement { StartX = 4, StartY = 6, EndX = 4, EndY = 4 }));
            Assert.False(valid(pawn, new Movement { StartX = 4, StartY = 6, EndX = 5, EndY = 5 }));
            Assert.True(valid(pawn, new Movement { StartX = 4, StartY = 6, EndX = 5, EndY = 5, WithEat = true }));
            Assert.Equal("N", knight.ToStrPiece());
        }

        [Fact]
        public async Task FileAccess_SavesToPersonal_LoadsAssets_AndReadsGameRecordsByNumber()
        {
            Phone.Launch();
            var files = DependencyService.Get<ISaveAndLoad>();
            var home = Environment.GetEnvironmentVariable("HOME");
            var personal = Directory.CreateTempSubdirectory().CreateSubdirectory("Documents").FullName;
            // HOME is pointed at the parent of a fresh Documents folder so the save lands there,
            // and is restored in the finally block whatever happens.
            Environment.SetEnvironmentVariable("HOME", Path.GetDirectoryName(personal));
            try
            {
                files.SaveText("notes.txt", "1.e4");
                Assert.Equal(personal, Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                Assert.Equal("1.e4", File.ReadAllText(Path.Combine(personal, "notes.txt")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("HOME", home);
            }

            // The asset is read whole, with its CRLF line endings kept.
            Assert.StartsWith("[Event \"Two comments\"]\r\n", await files.LoadTextAsync("Content/games.pgn"));
            // Lines come back in the order the numbers were asked, 499 before 0, and use the same
            // zero-based index as Phone.Record.
            Assert.Equal(new[] { Phone.Record(499), Phone.Record(0) },
                await files.LoadRandomLinesAsync("Content/1game.pgn", new List<int> { 499, 0 }));
        }

        [Fact]
        public void ChessFont_IsLoadedOnceAndSetOnEveryBoardLabelOfAShownPage()
        {
            var main = Phone.Launch();
            // With one board, the tap opens the Game page directly.
            main.FindByName<Stepper>("stepperboards").Value = 1;
            var game = Phone.Open<Game>(() => Phone.Tap(main.FindByName<Image>("imgbtn")));

            var labels = Phone.All<CustomLabel>(game).ToList();
            // One label for each of the 64 squares.
            Assert.Equal(64, labels.Count);
            Assert.NotNull(LabelFont.instance);
            // The label renderer must set one shared typeface on every label, which shows the font
            // was loaded once.
            Assert.All(labels, label => Assert.Same(LabelFont.instance,
                Assert.IsType<CustomLabelRenderer>(Platform.GetRenderer(label)).Control.Typeface));
        }
    }
}
