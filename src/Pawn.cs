/*
 * Builds a pawn's candidate moves: one square forward, two on its first move if both squares are
 * empty, diagonal captures, and en passant. A forward move or capture that reaches the far row is
 * entered as a promotion to a queen. The en passant test reads the model's last move, and the
 * caller later removes moves that would leave the own king in check.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Chessticles
{
    /**
     * @brief pawn
     */
    public class Pawn : Piece
    {
        public Pawn(GameModel model, EPlayer owner, Position pos) :
            base(model, EPieceType.Pawn, owner, pos) {}
        public Pawn(Pawn piece) : base(piece) {}

        public override Piece Clone() { return new Pawn(this); }

        /**
         * @brief generate pawn valid move list
         * Use:  directly from outside class
         * @param out moves  vector of SMove structures to contain result
         * @param iDir  direction of movement (down = +1, up = -1)
         */
        public override void FindValidMoves(List<SMove> moves, int iDir)
        {
            Position testPos = new Position(m_position);
            testPos.row += iDir;
            if (testPos.IsValid() && m_model.GetPositionOwner(testPos) == EPlayer.None)
            {
                // promotion if possible
                if ( ((m_eOwner == EPlayer.White)&&(testPos.row == 0)) ||
                     ((m_eOwner == EPlayer.Black)&&(testPos.row == 7)) )
                {
                    moves.Add(new SMove(this, new Position(testPos.row, testPos.col), EPieceType.Queen));
                }
                else
                {
                    moves.Add(new SMove(this, new Position(testPos.row, testPos.col)));
                }
            }

            // testPos is now two rows ahead, e.g. a white pawn at (6,3) tests (4,3); the extra
            // condition blocks the jump when (5,3) is occupied.
            testPos.row += iDir;
            if (m_iMoveCount == 0 && testPos.IsValid() && m_model.GetPositionOwner(testPos) == EPlayer.None &&
                m_model.GetPositionOwner(new Position(m_position.row + iDir, m_position.col)) == EPlayer.None)
            {
                moves.Add(new SMove(this, new Position(testPos.row, testPos.col)));
            }

            EPlayer opponent = (m_eOwner == EPlayer.White) ? EPlayer.Black : EPlayer.White;
            Position[] captureSquares = { new Position(m_position.row + iDir, m_position.col - 1),
                                          new Position(m_position.row + iDir, m_position.col + 1) };
            // A capture needs an enemy on the diagonal; off-board columns such as -1 fail IsValid.
            foreach (Position capturePos in captureSquares)
            {
                if (capturePos.IsValid() && m_model.GetPositionOwner(capturePos) == opponent)
                {
                    // promotion if possible
                    if ( ((m_eOwner == EPlayer.White) && (capturePos.row == 0)) ||
                         ((m_eOwner == EPlayer.Black) && (capturePos.row == 7)) )
                    {
                        moves.Add(new SMove(this, new Position(capturePos.row, capturePos.col), EPieceType.Queen));
                    }
                    else
                    {
                        moves.Add(new SMove(this, new Position(capturePos.row, capturePos.col)));
                    }
                }
            }

            // see if opponent just moved a pawn two squares (en passant)
            var lastMove = m_model.LastMove;
            // At game start LastMove.type is Invalid, so the test stops before it reads a null
            // piece. MoveCount 1 and the same row mean the pawn that just moved stands beside this
            // one after its first move.
            if (lastMove.type == EMoveType.Standard && lastMove.piece.Type == EPieceType.Pawn &&
                lastMove.piece.MoveCount == 1 && m_position.row == lastMove.piece.Position.row)
            {
                // Row 3 is where a black pawn lands after a double step and where a white pawn
                // must stand to take it, e.g. white (3,4) takes black (3,5) by moving to (2,5);
                // row 4 is the same with colours swapped.
                if (m_position.row == 3 || m_position.row == 4)
                {
                    // only applies if we are also in row 4 for black or row 5 for white
                    if (Math.Abs(m_position.col - lastMove.piece.Position.col) == 1)
                    {
                        // the last move was made by a pawn in an adjacent col
                        moves.Add(new SMove(this, new Position(m_position.row + iDir, lastMove.piece.Position.col), lastMove.piece));
                    }
                }
            }
        }
    }
}
