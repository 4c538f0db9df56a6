/*
 * Holds the chess position and applies the check rules. Pieces are kept both in per-player lists,
 * where captured ones remain but are marked off the board, and in an 8x8 board of live pieces
 * indexed [row, col], with Black starting on rows 0-1 and White on rows 6-7. After ResetGame,
 * StartGame fills every move list; each successful ProcessMove updates the board, records the move
 * for en passant and recomputes both sides' legal moves and check flags, which TestForWinCondition
 * reads. Legality comes from TestIfMoveCausesSelfCheck, which applies a move temporarily and then
 * undoes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Chessticles
{
    /// <summary>
    /// A candidate or played move. type records which constructor built it and so which extra
    /// fields carry meaning: target is the captured pawn for en passant and the rook for castling,
    /// rookPos is the rook's destination, and promotionType is the new piece type.
    /// </summary>
    public struct SMove
    {
        public IPiece piece;
        public EMoveType type;
        public Position newPos;
        public IPiece target;       // capturable piece (en passant, castling)
        public Position rookPos;    // castling
        public EPieceType promotionType;

        // standard move
        public SMove(IPiece _piece, Position _newPos)
        {
            type = EMoveType.Standard;
            piece = _piece;
            newPos = _newPos;
            target = null;
            rookPos = null;
            promotionType = EPieceType.None;
        }
        // en passant move
        public SMove(IPiece _piece, Position _newPos, IPiece targetPiece)
        {
            type = EMoveType.EnPassant;
            piece = _piece;
            newPos = _newPos;
            target = targetPiece;
            rookPos = null;
            promotionType = EPieceType.None;
        }
        // pawn promotion
        public SMove(IPiece _piece, Position _newPos, EPieceType _promotionType)
        {
            type = EMoveType.PawnPromotion;
            piece = _piece;
            newPos = _newPos;
            promotionType = _promotionType;
            target = null;
            rookPos = null;
        }
        // castling
        public SMove(IPiece _piece, Position _newPos, IPiece rook, Position newRookPos)
        {
            type = EMoveType.Castling;
            piece = _piece;
            newPos = _newPos;
            target = rook;
            rookPos = newRookPos;
            promotionType = EPieceType.None;
        }
    };

    //============================================================================
    /**
     * @brief game model container -- maintains the check and checkmate rules
     */
    public class GameModel
    {
        public const int NUM_ROWS = 8;
        public const int NUM_COLS = 8;
        public const int NUM_PLAYERS = 2;

        // container for pieces controlled by each player
        Dictionary<EPlayer, List<Piece>> m_pieces;  // contains every piece, alive or dead
        Piece[,] m_board;                           // contains only the alive pieces
        /// <summary>
        /// Set by UpdateValidMoves: a player's flag is true when the other side's current moves
        /// reach that player's king.
        /// </summary>
        Dictionary<EPlayer, bool> m_inCheck;
        SMove m_lastMove;
        /// <summary>
        /// True only inside TestIfMoveCausesSelfCheck; while it is set, pieces neither count moves
        /// nor clear their lists, so a hypothetical move leaves no trace.
        /// </summary>
        bool m_bTestingForCheck;
        /// <summary>
        /// Pieces on the board: 32 after ResetGame and one fewer per capture.
        /// </summary>
        int m_iActivePieces;

        public SMove LastMove { get{ return m_lastMove; } }
        public bool TestingForCheck { get { return m_bTestingForCheck; } }

        public GameModel()
        {
            ResetGame();
        }

        //------------------------------------------------------------------------
        public void ResetGame()
        {
            // Builds a fresh position but no move lists; StartGame must follow, since until then
            // AnyValidMoves finds every list empty.
            m_iActivePieces = 0;
            m_pieces = new Dictionary<EPlayer, List<Piece>>();
            m_pieces[EPlayer.White] = new List<Piece>();
            m_pieces[EPlayer.Black] = new List<Piece>();

            // initialize game pieces
            InitMainPieceRow(0, EPlayer.Black);
            InitPawnRow(1, EPlayer.Black);
            InitMainPieceRow(7, EPlayer.White);
            InitPawnRow(6, EPlayer.White);

            // create the board
            m_board = new Piece[NUM_ROWS, NUM_COLS];
            // The board is filled from the piece lists, with each piece's own Position choosing
            // its square.
            foreach (List<Piece> pieces in m_pieces.Values)
            {
                foreach (Piece piece in pieces)
                {
                    m_board[piece.Position.row, piece.Position.col] = piece;
                }
            }

            m_inCheck = new Dictionary<EPlayer, bool>();
            m_inCheck[EPlayer.White] = false;
            m_inCheck[EPlayer.Black] = false;

            // Invalid here stops the pawn en passant test from reading a move that never happened.
            m_lastMove.type = EMoveType.Invalid;
            m_bTestingForCheck = false;
        }

        //------------------------------------------------------------------------
        public void StartGame()
        {
            // Computes White's moves and then Black's, setting both check flags.
            FullUpdateValidMoves(EPlayer.White);
        }

        //------------------------------------------------------------------------
        public EPlayer GetPositionOwner(Position pos)
        {
            // Off-board positions give None, so move generators can probe past the edge without a
            // bounds test of their own.
            var piece = pos.IsValid() ? m_board[pos.row, pos.col] : null;
            return piece != null ? piece.Owner : EPlayer.None;
        }
        //------------------------------------------------------------------------
        public EPieceType GetPieceType(Position pos)
        {
            var piece = pos.IsValid() ? m_board[pos.row, pos.col] : null;
            return piece != null ? piece.Type : EPieceType.None;
        }
        //------------------------------------------------------------------------
        public IPiece GetPiece(Position pos)
        {
            return pos.IsValid() ? m_board[pos.row, pos.col] : null;
        }

        //------------------------------------------------------------------------
        public List<IPiece> GetCurrentPieces(EPlayer player)
        {
            List<IPiece> pieces = new List<IPiece>(m_pieces[player].Count);
            // Captured pieces stay in m_pieces but are skipped here.
            foreach (Piece piece in m_pieces[player])
            {
                if (piece.Owner == player && piece.OnBoard)
                {
                    pieces.Add(piece);
                }
            }

            return pieces;
        }

        //------------------------------------------------------------------------
        public bool InCheck(EPlayer player)
        {
            return m_inCheck.ContainsKey(player) ? m_inCheck[player] : false;
        }

        //------------------------------------------------------------------------
        public bool ProcessMove(ref SMove move)
        {
            Piece piece = (Piece)move.piece;

            switch (move.type)
            {
                case EMoveType.Standard:
                case EMoveType.PawnPromotion:
                    // pawn has made it to the end of the board.
                    if (move.type == EMoveType.PawnPromotion && piece.Type == EPieceType.Pawn)
                    {
                        // A promotion first swaps the pawn for the new piece on the board and in
                        // the owner's list, then continues through the ordinary move code with the
                        // new piece.
                        piece = DoPawnPromotion((Pawn)piece, move.promotionType);
                    }

                    // move the piece
                    Piece target = move.newPos.IsValid() ? m_board[move.newPos.row, move.newPos.col] : null;
                    
                    // capture any enemy piece
                    if (target != null)
                    {
                        // The captured piece stays in its owner's list, flagged off the board,
                        // which also empties its move list; its square is simply overwritten
                        // below.
                        target.OnBoard = false;
                        --m_iActivePieces;
                    }
                    m_board[piece.Position.row, piece.Position.col] = null;
                    m_board[move.newPos.row, move.newPos.col] = piece;
                    // Outside a check test this assignment also raises the piece's move count,
                    // which pawns use for the double step and for en passant.
                    piece.Position = move.newPos;
                    break;
                case EMoveType.EnPassant:
                    // move the piece
                    Piece targetPiece = (Piece)move.target;
                    // capture target piece
                    m_board[targetPiece.Position.row, targetPiece.Position.col] = null;
                    // The en passant victim is cleared from its own square, which is not the
                    // destination square.
                    targetPiece.OnBoard = false;
                    --m_iActivePieces;

                    // move the piece
                    m_board[piece.Position.row, piece.Position.col] = null;
                    m_board[move.newPos.row, move.newPos.col] = piece;
                    piece.Position = move.newPos;
                    break;
                case EMoveType.Castling:
                    // move the king
                    m_board[piece.Position.row, piece.Position.col] = null;
                    m_board[move.newPos.row, move.newPos.col] = piece;
                    piece.Position = move.newPos;
                    Piece rook = (Piece)move.target;
                    // move the rook
                    m_board[move.target.Position.row, move.target.Position.col] = null;
                    m_board[move.rookPos.row, move.rookPos.col] = rook;
                    // The rook's old square was cleared through move.target.Position before this
                    // assignment replaced it; both king and rook have their move counts raised.
                    rook.Position = move.rookPos;
                    break;
                case EMoveType.Invalid:
                default:
                    // Nothing changes for an invalid move, and the last move stays as it was.
                    System.Console.WriteLine("Invalid move received");
                    return false;
            }

            // Recording the move lets the next side's pawns test en passant. Recomputing from the
            // mover's side sets the opponent's check flag first, then prunes the opponent's moves
            // against the new board.
            m_lastMove = move;
            FullUpdateValidMoves(piece.Owner);
            return true;
        }

        //------------------------------------------------------------------------
        private Piece DoPawnPromotion(Pawn piece, EPieceType type)
        {
            // Only Bishop, Knight, Queen and Rook are built, each from the pawn; any other type
            // returns null.
            Piece newPiece = null;
            switch (type)
            {
                case EPieceType.Bishop:
                    newPiece = new Bishop(piece);
                    break;
                case EPieceType.Knight:
                    newPiece = new Knight(piece);
                    break;
                case EPieceType.Queen:
                    newPiece = new Queen(piece);
                    break;
                case EPieceType.Rook:
                    newPiece = new Rook(piece);
                    break;
                default:
                    System.Console.WriteLine("Got pawn promotion request for type {0}", type);
                    return null;
            }

            // put the new piece in array, not the pawn
            m_board[piece.Position.row, piece.Position.col] = newPiece;

            // remove the pawn from the player's pieces list and put the new piece there
            m_pieces[newPiece.Owner].Remove(piece);
            // The pawn object leaves the list, so later scans of m_pieces see only the promoted
            // piece.
            m_pieces[newPiece.Owner].Add(newPiece);

            return newPiece;
        }

        //------------------------------------------------------------------------
        private void InitMainPieceRow(int row, EPlayer player)
        {
            m_pieces[player].Add(new Rook(this, player, new Position(row, 0)));
            m_pieces[player].Add(new Knight(this, player, new Position(row, 1)));
            m_pieces[player].Add(new Bishop(this, player, new Position(row, 2)));
            m_pieces[player].Add(new Queen(this, player, new Position(row, 3)));
            m_pieces[player].Add(new King(this, player, new Position(row, 4)));
            m_pieces[player].Add(new Bishop(this, player, new Position(row, 5)));
            m_pieces[player].Add(new Knight(this, player, new Position(row, 6)));
            m_pieces[player].Add(new Rook(this, player, new Position(row, 7)));

            m_iActivePieces += NUM_COLS;
        }

        //------------------------------------------------------------------------
        private void InitPawnRow(int row, EPlayer player)
        {
            for (int i = 0; i < NUM_COLS; i++)
            {
                m_pieces[player].Add(new Pawn(this, player, new Position(row, i)));
            }
            m_iActivePieces += NUM_COLS;
        }

        //------------------------------------------------------------------------
        public EWinner TestForWinCondition(EPlayer nextPlayer)
        {
            // Called for the side about to move, after ProcessMove has refreshed moves and flags.
            // E.g. Black to move with no legal moves: White wins if Black is in check, otherwise
            // the game is a draw.
            if (!AnyValidMoves(nextPlayer))
            {
                if (m_inCheck[nextPlayer])
                {
                    return (nextPlayer == EPlayer.Black) ? EWinner.White : EWinner.Black;
                }
                else
                {
                    return EWinner.Draw;
                }
            }
            else if (m_iActivePieces == 2)
            {
                // only two kings remain
                return EWinner.Draw;
            }

            return EWinner.Unfinished;
        }

        //------------------------------------------------------------------------
        public bool AnyValidMoves(EPlayer nextPlayer)
        {
            // ValidMoves have already been pruned of self-check, so any non-empty list on a live
            // piece means a legal move exists.
            foreach (Piece piece in m_pieces[nextPlayer])
            {
                if (piece.OnBoard && piece.ValidMoves.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        //------------------------------------------------------------------------
        public bool TestIfMoveCausesSelfCheck(SMove move)
        {
            // Every change below is undone before returning, and the flag keeps those changes from
            // altering move counts or lists.
            m_bTestingForCheck = true;

            Piece piece = (Piece)move.piece;
            EPlayer opponent = (piece.Owner == EPlayer.White) ? EPlayer.Black : EPlayer.White;
            Position startPos = move.piece.Position;
            // Whatever stands on the destination square is kept so the restore can put it back;
            // it is null when that square is empty.
            Piece newPosPiece = m_board[move.newPos.row, move.newPos.col];
            Piece enPassantPiece = (move.type == EMoveType.EnPassant) ? (Piece)move.target : null;
            // castling
            Piece castlingRook = (move.type == EMoveType.Castling) ? (Piece)move.target : null;
            // The rook's square is saved first because rook.Position is overwritten during the
            // fake move.
            Position oldRookPos = (castlingRook != null) ? move.target.Position : new Position();

            // fake a move
            m_board[piece.Position.row, piece.Position.col] = null;
            m_board[move.newPos.row, move.newPos.col] = piece;
            piece.Position = move.newPos;

            // A captured piece is flagged off the board so UpdateMoves skips it and it cannot give
            // check from the square it has lost.
            if (newPosPiece != null)
            {
                newPosPiece.OnBoard = false;
            }
            else if (enPassantPiece != null)
            {
                // The en passant victim is also lifted from its own square.
                enPassantPiece.OnBoard = false;
                m_board[enPassantPiece.Position.row, enPassantPiece.Position.col] = null;
            }
            else if (castlingRook != null)
            {
                m_board[castlingRook.Position.row, castlingRook.Position.col] = null;
                m_board[move.rookPos.row, move.rookPos.col] = castlingRook;
                castlingRook.Position = move.rookPos;
            }

            // test
            bool bCheck = DoCheckTest(opponent);

            // if not in check, make sure king is not passing through check (castling)
            if (!bCheck && move.type == EMoveType.Castling)
            {
                // Castling is also refused when the square the king crosses is attacked.
                bCheck = CastlingSecondaryCheckTest(move, piece, startPos, opponent);
            }

            // restore move
            m_board[move.newPos.row, move.newPos.col] = newPosPiece;
            m_board[startPos.row, startPos.col] = piece;
            piece.Position = startPos;

            if (newPosPiece != null)
            {
                newPosPiece.OnBoard = true;
            }
            else if (enPassantPiece != null)
            {
                enPassantPiece.OnBoard = true;
                // The victim's Position was never changed, so it returns to the same square.
                m_board[enPassantPiece.Position.row, enPassantPiece.Position.col] = enPassantPiece;
            }
            else if (castlingRook != null)
            {
                m_board[move.rookPos.row, move.rookPos.col] = null;
                m_board[oldRookPos.row, oldRookPos.col] = castlingRook;
                castlingRook.Position = oldRookPos;
            }

            m_bTestingForCheck = false;
            return bCheck;
        }

        //------------------------------------------------------------------------
        private bool CastlingSecondaryCheckTest(SMove move, Piece king, Position startPos, EPlayer opponent)
        {
            // move the king one square in the direction of castling
            Position oldPos = king.Position;
            // Called with the king on its castling destination. The crossed square is the midpoint
            // of the start and destination columns, e.g. (4 + 6) / 2 = 5 or (4 + 2) / 2 = 3. The
            // rook stays on its castled square during this test.
            Position newPos = new Position(startPos.row, (startPos.col + oldPos.col)/2);
            m_board[king.Position.row, king.Position.col] = null;
            m_board[newPos.row, newPos.col] = king;
            king.Position = newPos;

            bool bCheck = DoCheckTest(opponent);

            m_board[newPos.row, newPos.col] = null;
            m_board[oldPos.row, oldPos.col] = king;
            king.Position = oldPos;

            return bCheck;
        }

        //------------------------------------------------------------------------
        private bool DoCheckTest(EPlayer opponent)
        {
            bool bCheck = false;
            // Uses only each opposing piece's unpruned test list, and stops at the first piece
            // whose moves reach the king; captured pieces return false.
            foreach (Piece testPiece in m_pieces[opponent])
            {
                // Returns true when the piece attacks the king of the side opposite its owner,
                // which is the side being tested.
                if (testPiece.UpdateMoves(true))
                {
                    bCheck = true;
                    break;
                }
            }
            return bCheck;
        }

        //------------------------------------------------------------------------
        private void FullUpdateValidMoves(EPlayer currentPlayer)
        {
            // The mover's moves are rebuilt first, which sets the opponent's check flag; the
            // opponent's are rebuilt second, pruned against the new board. Each pruning probe
            // fills only test lists, so the first side's ValidMoves survive.
            if (currentPlayer == EPlayer.White)
            {
                // start with dest cell WHITE, then BLACK
                UpdateValidMoves(EPlayer.White);
                UpdateValidMoves(EPlayer.Black);
            }
            else
            {
                // start with dest cell BLACK, then WHITE
                UpdateValidMoves(EPlayer.Black);
                UpdateValidMoves(EPlayer.White);
            }
        }

        //------------------------------------------------------------------------
        private void UpdateValidMoves(EPlayer player)
        {
            EPlayer opponent = (player == EPlayer.White) ? EPlayer.Black : EPlayer.White;
            bool bCheck = false;
            // The loop never breaks early because every piece's list must be refreshed; the pruned
            // lists decide the opponent's check flag.
            foreach (Piece piece in m_pieces[player])
            {
                if (piece.UpdateMoves(false))
                {
                    bCheck = true;
                }
            }
            m_inCheck[opponent] = bCheck;
        }
    }
}
