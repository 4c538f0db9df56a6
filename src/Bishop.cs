/*
 * Bishop piece that collects moves along the four diagonals through the base class's straight-line
 * walker. It can also be built from a promoted pawn by copying it and setting its type to Bishop.
 */
using System.Collections.Generic;

namespace Chessticles
{
    public class Bishop : Piece{
        public Bishop(GameModel model, EPlayer owner, Position pos)
            : base(model, EPieceType.Bishop, owner, pos)
        {
        }

        public Bishop(Bishop piece)
            : base(piece)
        {
        }

        // constructor used for pawn promotion
        public Bishop(Pawn piece)
            : base(piece)
        {
            m_eType = EPieceType.Bishop;
        }

        public override Piece Clone()
        {
            return new Bishop(this);
        }

        /// <summary>
        /// Each offset changes row and column by the same amount, so only diagonal squares are
        /// reached.
        /// </summary>
        public override void FindValidMoves(List<SMove> moves, int iDir)
        {
            FindStraightLineMoves(new Position(iDir, iDir), moves);
            FindStraightLineMoves(new Position(iDir, -iDir), moves);
            FindStraightLineMoves(new Position(-iDir, iDir), moves);
            FindStraightLineMoves(new Position(-iDir, -iDir), moves);
        }
    }
}
