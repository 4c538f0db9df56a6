/*
 * Generates rook moves: the shared straight-line search scans the four orthogonal rays, stopping
 * at the board edge or the first occupied square, which is kept only if an enemy holds it.
 */
using System.Collections.Generic;

namespace Chessticles
{
    /**
     * @brief rook
     */
    public class Rook : Piece
    {
        public Rook(GameModel model, EPlayer owner, Position pos) :
            base(model, EPieceType.Rook, owner, pos) {}
        public Rook(Rook piece) : base(piece) { }
        /// <summary>
        /// Used for promotion: it copies the pawn's position, owner and move count, then retypes
        /// the piece as a rook.
        /// </summary>
        public Rook(Pawn piece) : base(piece) { m_eType = EPieceType.Rook; }

        public override Piece Clone() { return new Rook(this); }

        public override void FindValidMoves(List<SMove> moves, int iDir)
        {
            FindStraightLineMoves(new Position( 0,  iDir), moves);
            FindStraightLineMoves(new Position( 0, -iDir), moves);
            FindStraightLineMoves(new Position( iDir, 0), moves);
            FindStraightLineMoves(new Position(-iDir, 0), moves);
        }
    }
}
