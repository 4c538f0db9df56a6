/*
 * Tests of the jobs the program does, each played through Game with GameModel and the pieces as
 * MainForm joins them: a move is taken with GetMove, handed on with RequestMove and applied by
 * UpdateGame. Moves are written "rcrc": the row and column of the piece, then of its new square.
 */
using System.Linq;
using Xunit;

namespace Chessticles.Tests
{
    /// <summary>
    /// Every test builds its own Game, so no board or turn carries over from one test to the next.
    /// </summary>
    public class GameTests
    {
        static Position P(int row, int col)
        {
            return new Position(row, col);
        }

        /// <summary>
        /// With both sides human, a piece moves only when a test requests the move; AI sides move
        /// by themselves in UpdateGame, as AIAgainstAI_PlaysLegalMovesByItself shows.
        /// </summary>
        static Game NewGame()
        {
            Game game = new Game();
            game.SetPlayerType(EPlayer.White, Game.EPlayerType.Human);
            game.SetPlayerType(EPlayer.Black, Game.EPlayerType.Human);
            game.Start();
            return game;
        }

        /// <summary>
        /// Each move must be four digits, and subtracting '0' turns each digit into a row or
        /// column: "6444" moves the piece on (6,4) to (4,4). A missing piece there throws instead
        /// of failing the assert, and the move text is the assert message, so a failing step names
        /// itself.
        /// </summary>
        static void Play(Game game, string moves, EPieceType promotion = EPieceType.Queen)
        {
            foreach (string m in moves.Split(' '))
            {
                SMove move;
                Assert.True(game.GetPiece(P(m[0] - '0', m[1] - '0')).GetMove(P(m[2] - '0', m[3] - '0'), out move), m);
                if (move.type == EMoveType.PawnPromotion)
                {
                    move.promotionType = promotion;
                }
                // Requiring MoveCount to rise by exactly one after a single UpdateGame shows that
                // each request is applied by the update that follows it.
                int count = game.MoveCount;
                game.RequestMove(move);
                game.UpdateGame();
                Assert.Equal(count + 1, game.MoveCount);
            }
        }

        static int PieceCount(Game game, EPlayer player)
        {
            return game.GetCurrentPieces(player).Count;
        }

        [Fact]
        public void NewGame_SetsUp32PiecesWithWhiteToMove()
        {
            Game game = NewGame();
            Assert.Equal(16, PieceCount(game, EPlayer.White));
            Assert.Equal(16, PieceCount(game, EPlayer.Black));
            Assert.Equal(EPieceType.King, game.GetPieceType(P(7, 4)));
            Assert.Equal(EPlayer.Black, game.GetPositionOwner(P(0, 3)));
            Assert.Equal(EPieceType.Queen, game.GetPieceType(P(0, 3)));
            Assert.Equal(Game.EState.WaitingMove, game.State);
            Assert.Equal(EPlayer.White, game.CurrentPlayer);
        }

        [Fact]
        public void HumanMove_IsAppliedOnce()
        {
            Game game = NewGame();
            Play(game, "6444");
            // The extra update must not apply the request a second time, so MoveCount stays at 1.
            game.UpdateGame();
            IPiece pawn = game.GetPiece(P(4, 4));
            Assert.Equal(EPieceType.Pawn, pawn.Type);
            Assert.True(pawn.OnBoard);
            Assert.Null(game.GetPiece(P(6, 4)));
            Assert.Equal(EPlayer.Black, game.CurrentPlayer);
            Assert.Equal(1, game.MoveCount);
        }

        [Fact]
        public void Requests_ForTheSideNotOnTurnOrOutsideValidMoves_MoveNothing()
        {
            Game game = NewGame();
            SMove move;
            // GetMove accepts Black's own double step here, but the request is made on White's
            // turn and UpdateGame must ignore it.
            Assert.True(game.GetPiece(P(1, 4)).GetMove(P(3, 4), out move));
            game.RequestMove(move);
            game.UpdateGame();
            // Three rows is past the white pawn's reach, so GetMove returns false before any
            // request is made.
            Assert.False(game.GetPiece(P(6, 4)).GetMove(P(3, 4), out move));
            Assert.Equal(EPieceType.Pawn, game.GetPieceType(P(1, 4)));
            Assert.Null(game.GetPiece(P(3, 4)));
            Assert.Equal(0, game.MoveCount);
            Assert.Equal(EPlayer.White, game.CurrentPlayer);
        }

        [Fact]
        public void Capture_TakesThePieceOffTheBoard()
        {
            Game game = NewGame();
            // The moves are e4, d5 and the capture exd5, which leaves Black one piece short of 16.
            Play(game, "6444 1333 4433");
            Assert.Equal(EPlayer.White, game.GetPositionOwner(P(3, 3)));
            Assert.Equal(15, PieceCount(game, EPlayer.Black));
        }

        [Fact]
        public void Castling_MovesKingAndRookOnBothSides()
        {
            // White clears both sides of its back rank while Black moves its edge pawns.
            const string clear = "6444 1020 7655 2030 7542 1727 6343 2737 7152 1121 7254 2131 7363 3141";
            // Each triple holds the king's target column, the rook's target column and the rook's
            // starting column, so {6, 5, 7} traces the king e1 to g1 with the h1 rook landing on
            // f1. The digit is appended to "747" to build the king's move.
            foreach (int[] side in new[] { new[] { 6, 5, 7 }, new[] { 2, 3, 0 } })
            {
                Game game = NewGame();
                Play(game, clear);
                Play(game, "747" + side[0]);
                Assert.Equal(EPieceType.King, game.GetPieceType(P(7, side[0])));
                Assert.Equal(EPieceType.Rook, game.GetPieceType(P(7, side[1])));
                Assert.Null(game.GetPiece(P(7, side[2])));
            }
        }

        [Fact]
        public void Castling_IsRefusedThroughAnAttackedSquareAndAfterTheKingMoved()
        {
            // Black's bishop on a6 attacks f1, the square the king would cross.
            Game game = NewGame();
            // With e3 played, e2 is empty, which opens the diagonal from a6 through b5, c4, d3 and
            // e2 to f1.
            Play(game, "6454 1121 6656 0220 7566 1727 7655 2737");
            Assert.DoesNotContain(game.GetPiece(P(7, 4)).ValidMoves, m => m.type == EMoveType.Castling);

            // The king steps away and back, so the cleared rank no longer lets it castle.
            game = NewGame();
            Play(game, "6444 1020 7655 2030 7542 1727 7464 2737 6474 1121");
            Assert.DoesNotContain(game.GetPiece(P(7, 4)).ValidMoves, m => m.type == EMoveType.Castling);
        }

        [Fact]
        public void EnPassant_TakesThePawnThatJustDoubleStepped()
        {
            Game game = NewGame();
            // After e4 a6 e5, Black's d7-d5 double step passes d6, and exd6 lands on that empty
            // square while taking the pawn beside it on (3,3).
            Play(game, "6444 1020 4434 1333 3423");
            Assert.Equal(EPlayer.White, game.GetPositionOwner(P(2, 3)));
            Assert.Null(game.GetPiece(P(3, 3)));
            Assert.Equal(15, PieceCount(game, EPlayer.Black));
        }

        [Fact]
        public void Promotion_MakesThePieceChosen()
        {
            Game game = NewGame();
            // The white e-pawn captures its way to b7, and 1102 takes the bishop on c8, so the
            // promotion piece comes from the Knight argument rather than Play's default queen.
            Play(game, "6444 1333 4433 1222 3322 1020 2211 2030 1102", EPieceType.Knight);
            Assert.Equal(EPieceType.Knight, game.GetPieceType(P(0, 2)));
            Assert.Equal(EPlayer.White, game.GetPositionOwner(P(0, 2)));
        }

        [Fact]
        public void Check_IsReportedForTheSideOnTurn()
        {
            Game game = NewGame();
            // e4 f6 Qh5 empties f7, so the queen checks along h5, g6, f7 and e8; g6 can still
            // block, so the game stays in WaitingMove.
            Play(game, "6444 1525 7337");
            Assert.Equal(EPlayer.Black, game.CurrentPlayer);
            Assert.True(game.InCheck(EPlayer.Black));
            Assert.False(game.InCheck(EPlayer.White));
            Assert.Equal(Game.EState.WaitingMove, game.State);
        }

        [Fact]
        public void Checkmate_FinishesWithTheRightWinner()
        {
            Game game = NewGame();
            // f3 e5 g4 Qh4 is a mate in two moves for each side, so Black wins after four plies.
            Play(game, "6555 1434 6646 0347");
            Assert.Equal(Game.EState.Finished, game.State);
            Assert.Equal(EWinner.Black, game.Winner);
        }

        [Fact]
        public void Stalemate_IsADraw()
        {
            Game game = NewGame();
            // White's queen clears Black's pieces until Black, on turn after 19 plies, has no
            // legal move and is not in check.
            Play(game, "6454 1030 7337 0020 3730 1737 6747 2027 3012 1525 1213 0415 1311 0353 1101 5317 0102 1526 0224");
            Assert.False(game.InCheck(EPlayer.Black));
            Assert.Equal(Game.EState.Finished, game.State);
            Assert.Equal(EWinner.Draw, game.Winner);
        }

        [Fact]
        public void KingAgainstKing_IsADraw()
        {
            Game game = NewGame();
            Play(game, "6353 1030 6757 1232 7236 3242 5342 0625 3625 1625 7313 0213 6646 1346 5746 1727 7727 0706 2725 " +
                       "0646 2515 4676 1514 0414 6141 7675 7475 3041 6252 4152 7152 0060 7060 0312 6010 1242 1011 1423 " +
                       "1101 4252 0100 5243 0005 4361 0501 6101 6454 0161 5444 6165 7565 2314 6576 1424 4434 2434");
            // Only the two kings are left after the last capture, which ends the game as a draw
            // without a mate.
            Assert.Equal(1, PieceCount(game, EPlayer.White));
            Assert.Equal(1, PieceCount(game, EPlayer.Black));
            Assert.Equal(Game.EState.Finished, game.State);
            Assert.Equal(EWinner.Draw, game.Winner);
        }

        [Fact]
        public void AIAgainstAI_PlaysLegalMovesByItself()
        {
            Game game = new Game();
            game.SetPlayerType(EPlayer.White, Game.EPlayerType.AI);
            game.SetPlayerType(EPlayer.Black, Game.EPlayerType.AI);
            game.Start();
            // The cap of 2000 iterations ends the test even if the AI game never finishes.
            for (int i = 0; i < 2000 && game.State == Game.EState.WaitingMove; i++)
            {
                EPlayer mover = game.CurrentPlayer;
                int count = game.MoveCount;
                game.UpdateGame();
                Assert.Equal(count + 1, game.MoveCount);
                // A move must not leave the side that made it in check, so this checks that the
                // AI's choices exclude self-checks.
                Assert.False(game.InCheck(mover));
            }
            Assert.True(game.MoveCount > 0);
        }

        [Fact]
        public void Start_AfterAFinishedGame_Restarts()
        {
            Game game = NewGame();
            Play(game, "6555 1434 6646 0347");
            game.Start();
            Assert.Equal(Game.EState.WaitingMove, game.State);
            Assert.Equal(EWinner.Unfinished, game.Winner);
            Assert.Equal(EPlayer.White, game.CurrentPlayer);
            Assert.Equal(0, game.MoveCount);
            Assert.Equal(16, PieceCount(game, EPlayer.White));
            // (4,7) is the mate square of the queen from the previous game; Start must put her
            // back on (0,3) and empty it.
            Assert.Null(game.GetPiece(P(4, 7)));
            Assert.Equal(EPieceType.Queen, game.GetPieceType(P(0, 3)));
        }

        [Fact]
        public void SelfCheckingMoves_ArePruned()
        {
            // In check, only moves that answer it remain: g6 blocks, a6 does not.
            Game game = NewGame();
            Play(game, "6444 1525 7337");
            SMove move;
            // g7-g6 puts a pawn on the queen's diagonal from h5 to e8, while a7-a6 leaves the
            // check in place.
            Assert.True(game.GetPiece(P(1, 6)).GetMove(P(2, 6), out move));
            Assert.False(game.GetPiece(P(1, 0)).GetMove(P(2, 0), out move));

            // The d7 pawn is pinned to its king by the bishop on b5 and cannot move.
            game = NewGame();
            // The moves are e4 e5 Bb5, which puts the bishop on the b5 to e8 diagonal with d7
            // between it and the king.
            Play(game, "6444 1434 7531");
            Assert.Empty(game.GetPiece(P(1, 3)).ValidMoves);
        }

        [Fact]
        public void PawnDoubleStep_OnlyFromItsFirstSquare()
        {
            Game game = NewGame();
            SMove move;
            Assert.True(game.GetPiece(P(6, 4)).GetMove(P(4, 4), out move));
            Play(game, "6454 1020");
            // After e3 the pawn has left its first square, so only the single step from (5,4) is
            // offered.
            Assert.False(game.GetPiece(P(5, 4)).GetMove(P(3, 4), out move));
            Assert.True(game.GetPiece(P(5, 4)).GetMove(P(4, 4), out move));
        }
    }
}
