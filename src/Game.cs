/*
 * Wraps a GameModel with turn, player and session state, forwarding board queries and moves to the
 * model. Call SetPlayerType before Start, because Start is the only place that creates an
 * AIPlayerRandom for each AI slot. A loop then calls UpdateGame repeatedly. While a move is
 * awaited, an AI side gets a DoMove call first, and then any pending request stored by RequestMove
 * is handed to the model. A move the model accepts bumps the count, flips the turn and sets the
 * winner, which decides whether play continues or finishes.
 */
using System.Collections.Generic;
using System.Linq;

namespace Chessticles
{
    public class Game
    {
        /// <summary>
        /// Owns the board and the rules; most public queries here pass straight through to it.
        /// </summary>
        private GameModel m_model;
        public EState State
        {
            get { return m_state; }
        }

        private EState m_state;
        private EWinner m_winner;
        private EPlayer m_playerTurn;
        private SPlayer[] m_players;
        /// <summary>
        /// The single pending move request; a type of Invalid means nothing is waiting to be
        /// processed.
        /// </summary>
        private SMove m_moveRequest;
        public EPlayer CurrentPlayer
        {
            get { return m_playerTurn; }
        }
        public EWinner Winner
        {
            get { return m_winner; }
        }

        /// <summary>
        /// Counts only moves the model accepted, and is cleared by ResetGame.
        /// </summary>
        private int m_iMoveCount;
        public int MoveCount
        {
            get { return m_iMoveCount; }
        }

        public int NumRows
        {
            get { return GameModel.NUM_ROWS; }
        }
        public int NumCols
        {
            get { return GameModel.NUM_COLS; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public Game()
        {
            // The model must exist before ResetGame runs below, since ResetGame also resets the
            // model.
            m_model = new GameModel();
            m_players = new SPlayer[GameModel.NUM_PLAYERS];

            // Both sides start as human with no AI object; the slots are indexed by casting
            // EPlayer to int.
            m_players[0] = new SPlayer(EPlayerType.Human, null);
            m_players[1] = new SPlayer(EPlayerType.Human, null);

            ResetGame();
        }

        /// <summary>
        /// Sets the type of player we will be playing against
        /// </summary>
        /// <param name="player">Which player we will assign this type to</param>
        /// <param name="eType">The type of player we will be playing against</param>
        public void SetPlayerType(EPlayer player, EPlayerType eType)
        {
            //can't set AI to NONE
            if(player != EPlayer.None)
                m_players[(int)player].type = eType;
        }
        public EPlayerType GetPlayerType(EPlayer player)
        {
            //player == NONE returns the default value for AI type, ie Human
            if (player == EPlayer.None)
                return EPlayerType.Human;

            return m_players[(int)player].type;
        }
        public bool IsPlayerAI(EPlayer player)
        {
            // The None check short-circuits before the array is indexed, so None never reaches
            // m_players.
            return (player != EPlayer.None && m_players[(int)player].type == EPlayerType.AI);
        }

        /// <summary>
        /// Returns whether all players are being controlled by the AI or not
        /// </summary>
        /// <returns>TRUE if all players are AI, otherwise we have at least one human player and FALSE</returns>
        public bool AllPlayersAI()
        {
            // Returns false as soon as any slot is human, so true means both slots are AI.
            foreach (SPlayer playerInfo in m_players)
            {
                if (playerInfo.type == EPlayerType.Human)
                    return false;
            }

            return true;
        }

        ///////////////////////////////////////////////////////////////////////  
        // Model Interface Functions
        ///////////////////////////////////////////////////////////////////////  
        /// <summary>
        /// Returns whether or not the king is in Check
        /// </summary>
        /// <param name="player"> The player we want to check</param>
        /// <returns> Returns True if the King is in Check and False otherwise</returns>
        public bool InCheck(EPlayer player)
        {
            return m_model.InCheck(player);
        }

        /// <summary>
        /// This function allows for one to start up a game
        /// </summary>
        public void Start()
        {
            // Clears the winner, move count and any stale pending request before the model starts.
            ResetGame();

            m_model.StartGame();

            //setup our players
            for (int i = 0; i < m_players.Length; i++)
            {
                //only setup AI if we're playing with AI
                if (m_players[i].type == EPlayerType.AI)
                    m_players[i].ai = new AIPlayerRandom(this, (EPlayer)i);
            }

            m_state = EState.WaitingMove;
            // White always moves first; the turn was None after the reset.
            m_playerTurn = EPlayer.White;
        }

        /// <summary>
        /// Updates the game state. This function should be used every game loop iteration
        /// </summary>
        public void UpdateGame()
        {
            // Does nothing before Start or after the game finishes.
            if(m_state == EState.WaitingMove)
            {
                if(IsPlayerAI(m_playerTurn))
                {
                    // Runs before ProcessMove, so a move requested during DoMove is handled in
                    // this same update.
                    DoAIMove();
                }
                ProcessMove();
            }
        }

        public EPlayer GetPositionOwner(Position pos)
        {
            return m_model.GetPositionOwner(pos);
        }

        /// <summary>
        /// Returns the chess piece type at the row and column
        /// </summary>
        public EPieceType GetPieceType(Position pos)
        {
            return m_model.GetPieceType(pos);
        }

        /// <summary>
        /// Returns a game piece at the row and column
        /// </summary>
        public IPiece GetPiece(Position pos)
        {
            return m_model.GetPiece(pos);
        }

        /// <summary>
        /// Returns the pieces owned by an individual player
        /// </summary>
        public List<IPiece> GetCurrentPieces(EPlayer player)
        {
            return m_model.GetCurrentPieces(player);
        }

        /// <summary>
        /// Requests that a certain move is done
        /// </summary>
        /// <param name="move">The requested move, accepted only from the player whose turn it is</param>
        public void RequestMove(SMove move)
        {
            // A request for a piece of the side not on turn is silently dropped. A valid request
            // replaces any earlier pending one, and the model may still reject it.
            if (move.piece.Owner == m_playerTurn)
            {
                m_moveRequest = move;
            }
        }

        /// <summary>
        /// Resets the game state
        /// </summary>
        public void ResetGame()
        {
            m_state = EState.NotStarted;
            m_winner = EWinner.Unfinished;
            m_playerTurn = EPlayer.None;
            m_iMoveCount = 0;
            // Marks that no request is pending, so ProcessMove does nothing until RequestMove is
            // called.
            m_moveRequest.type = EMoveType.Invalid;

            m_model.ResetGame();
        }

        /// <summary>
        /// This function attempts to process the current move
        /// </summary>
        private void ProcessMove()
        {
            if(m_moveRequest.type != EMoveType.Invalid)
            {
                // The model receives the request by reference. If it rejects the move, this method
                // leaves the turn, count and state unchanged; an accepted request is cleared so the
                // next update does not hand the same move to the model again.
                if(m_model.ProcessMove(ref m_moveRequest))
                {
                    m_moveRequest.type = EMoveType.Invalid;
                    ++m_iMoveCount;
                    //change player_turn over
                    m_playerTurn = (m_playerTurn == EPlayer.White ? EPlayer.Black : EPlayer.White);

                    // The test uses the side now to move. For example, after White's move the turn
                    // becomes Black and the model checks Black's position.
                    m_winner = m_model.TestForWinCondition(m_playerTurn);

                    switch(m_winner)
                    {
                        case EWinner.Draw:
                        case EWinner.White:
                        case EWinner.Black:
                            // Finished stops UpdateGame from processing moves until Start is
                            // called again.
                            m_state = EState.Finished;
                            break;
                        case EWinner.Unfinished:
                            //game's fine so just wait for the next move
                            m_state = EState.WaitingMove;
                            break;
                    }
                }
            }
        }

        private void DoAIMove()
        {
            // The AI object is null for a slot that was human at Start, even if it was switched to
            // AI later, so that side never moves by itself.
            if(m_players[(int)m_playerTurn].ai != null)
            {
                m_players[(int)m_playerTurn].ai.DoMove();
            }
        }

        /// <summary>
        /// NotStarted after a reset, WaitingMove from Start until the end, and Finished once a win
        /// or draw is found.
        /// </summary>
        public enum EState
        {
            NotStarted = 0,
            WaitingMove = 1,
            Finished = 2,
        }

        public enum EPlayerType
        {
            Human = 0,
            AI = 1,
        }

        //Player info struct
        private struct SPlayer
        {
            public EPlayerType type;
            /// <summary>
            /// Filled in only by Start for slots whose type is AI; otherwise it stays null.
            /// </summary>
            public IAIPlayer ai;

            public SPlayer(EPlayerType _type, IAIPlayer _ai)
            {
                type = _type;
                ai = _ai;
            }
        }
    }
}
