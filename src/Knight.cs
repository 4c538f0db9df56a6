/*
 * Knight piece that tests the eight L-shaped jumps from its square and keeps each target that is
 * on the board and not held by its own side. It can also be created from a promoted pawn.
 */
using System.Collections.Generic;

namespace Chessticles
{
    public class Knight : Piece
    {
        public Knight(GameModel model, EPlayer owner, Position pos)
            : base(model, EPieceType.Knight, owner, pos)
        {
        }

        public Knight(Knight piece)
            : base(piece)
        {
        }

        public Knight(Pawn piece)
            : base(piece)
        {
            m_eType = EPieceType.Knight;
        }

        public override Piece Clone()
        {
            return new Knight(this);
        }

        public override void FindValidMoves(List<SMove> moves, int iDir)
        {
            // Each offset moves two rows and one column, or one row and two columns. For example,
            // from (0,1) only (2,0), (2,2) and (1,3) lie on the board.
            Position[] targets = {
								  new Position(m_position.row + 2 * iDir, m_position.col - iDir),
								  new Position(m_position.row + 2 * iDir, m_position.col + iDir),
								  new Position(m_position.row - 2 * iDir, m_position.col - iDir),
								  new Position(m_position.row - 2 * iDir, m_position.col + iDir),
								  new Position(m_position.row - iDir, m_position.col + 2 * iDir),
								  new Position(m_position.row + iDir, m_position.col + 2 * iDir),
								  new Position(m_position.row - iDir, m_position.col - 2 * iDir),
								  new Position(m_position.row + iDir, m_position.col - 2 * iDir),
							  };

            foreach (Position pos in targets)
            {
                // Jumps ignore pieces in between, so only the target square is checked.
                if (pos.IsValid() && m_model.GetPositionOwner(pos) != m_eOwner)
                {
                    moves.Add(new SMove(this, new Position(pos.row, pos.col)));
                }
            }
        }
    }
}
