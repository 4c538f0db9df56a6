/*
 * King piece that offers each adjacent square on the board that its own side does not hold. It
 * adds castling only while the king has not moved and is not in check. Castling scans outward
 * along the rank in each direction to the first occupied square or the board edge. If that square
 * holds an unmoved rook, it adds a two-square king move paired with a rook move to the square
 * beside the king.
 */
using System;
using System.Collections.Generic;

namespace Chessticles
{
    public class King : Piece
    {
        public King(GameModel model, EPlayer owner, Position pos) : base(model, EPieceType.King, owner, pos)
        {
        }

        public King(King piece) : base(piece)
        {
        }

        public override Piece Clone()
        {
            return new King(this);
        }

        public override void FindValidMoves(List<SMove> moves, int iDir)
        {
            Position[] targets = {
								  new Position(m_position.row + iDir, m_position.col),
								  new Position(m_position.row - iDir, m_position.col),
								  new Position(m_position.row, m_position.col + iDir),
								  new Position(m_position.row, m_position.col - iDir),
								  new Position(m_position.row + iDir, m_position.col + iDir),
								  new Position(m_position.row + iDir, m_position.col - iDir),
								  new Position(m_position.row - iDir, m_position.col + iDir),
								  new Position(m_position.row - iDir, m_position.col - iDir)
							  };

            foreach (Position pos in targets)
            {
                // Empty squares and enemy-held squares both pass, so captures are included.
                if (pos.IsValid() && m_model.GetPositionOwner(pos) != m_eOwner)
                {
                    moves.Add(new SMove(this, new Position(pos.row, pos.col)));
                }
            }

            // castling
            if (m_iMoveCount == 0 && !m_model.InCheck(m_eOwner))
            {
                FindValidCastling(1, moves);
                FindValidCastling(-1, moves);
            }
        }

        private void FindValidCastling(int iDir, List<SMove> moves)
        {
            Position rookPos = new Position(m_position.row, m_position.col + iDir);
            // Stops at the first square whose owner is not None, or runs off the board if the rank
            // is empty to the edge.
            while (rookPos.IsValid() && m_model.GetPositionOwner(rookPos) == EPlayer.None)
            {
                rookPos.col += iDir;
            }

            IPiece posEntity = m_model.GetPiece(rookPos);
            if (posEntity != null && posEntity.Type == EPieceType.Rook && posEntity.MoveCount == 0)
            {
                // For example, a king at (0,4) with iDir 1 and an unmoved rook at (0,7) gives the
                // king (0,6) and the rook (0,5).
                moves.Add(new SMove(this, new Position(m_position.row, m_position.col + 2 * iDir), posEntity, new Position(m_position.row, m_position.col + iDir)));
            }
        }
    }
}
