/*
 * Computer player that picks a random piece of its own side. It drops the piece if it has no valid
 * moves, and otherwise requests one of that piece's moves at random through Game.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Chessticles
{
    class AIPlayerRandom : IAIPlayer
    {
        public AIPlayerRandom(Game game, EPlayer player)
        {
            m_game = game;
            m_player = player;
        }

        public void DoMove()
        {
            List<IPiece> pieces = m_game.GetCurrentPieces(m_player);
            // If no piece has a valid move, the loop empties the list and no move is requested.
            while (pieces.Count > 0)
            {
                IPiece piece = pieces[s_rand.Next(pieces.Count)];
                if (piece.ValidMoves.Count > 0)
                {
                    m_game.RequestMove(piece.ValidMoves[s_rand.Next(piece.ValidMoves.Count)]);
                    return;
                }
                else
                {
                    pieces.Remove(piece);
                }
            }
        }

        private Game m_game;
        private EPlayer m_player;
        // One generator for every move of every computer player, so that moves made within one clock tick do not share a seed.
        private static Random s_rand = new Random();
    }
}
