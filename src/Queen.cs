/*
 * Queen piece that collects moves along all eight straight and diagonal lines with the base
 * class's line-walking helper. It can also be built from a promoted pawn by copying the pawn and
 * setting its type to Queen.
 */
using System.Collections.Generic;

namespace Chessticles
{
    public class Queen : Piece
    {
        public Queen(GameModel model, EPlayer owner, Position pos)
            : base(model, EPieceType.Queen, owner, pos)
        {
        }

        public Queen(Queen piece)
            : base(piece)
        {
        }

        // constructor used for pawn promotion
        public Queen(Pawn piece)
            : base(piece)
        {
            m_eType = EPieceType.Queen;
        }

        public override Piece Clone()
        {
            return new Queen(this);
        }

        /// <summary>
        /// When iDir is 1 or -1, the eight offsets form the same set and only their order changes.
        /// </summary>
        public override void FindValidMoves(List<SMove> moves, int iDir)
        {
            FindStraightLineMoves(new Position(0, iDir), moves);
            FindStraightLineMoves(new Position(0, -iDir), moves);
            FindStraightLineMoves(new Position(iDir, 0), moves);
            FindStraightLineMoves(new Position(-iDir, 0), moves);
            FindStraightLineMoves(new Position(iDir, iDir), moves);
            FindStraightLineMoves(new Position(iDir, -iDir), moves);
            FindStraightLineMoves(new Position(-iDir, iDir), moves);
            FindStraightLineMoves(new Position(-iDir, -iDir), moves);
        }
    }
}
