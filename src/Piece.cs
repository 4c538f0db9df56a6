/*
 * Base for all pieces. It holds a piece's type, owner, square, live flag, move count and two move
 * lists, and turns a subclass's raw moves into legal ones. UpdateMoves asks the subclass to fill a
 * list, removes moves that would leave the own king attacked by calling back into the model, and
 * reports whether the result reaches the enemy king. Test mode fills a separate list without
 * pruning; the model uses it while probing a hypothetical move, and its TestingForCheck flag stops
 * the setters from counting moves or clearing lists during such probes.
 */
using System;
using System.Collections.Generic;

namespace Chessticles
{
    //============================================================================
    /**
     * @brief base class for all chess pieces
     */
    public abstract class Piece : IPiece
    {
        protected GameModel m_model;
        protected EPieceType m_eType;       // piece type
        protected EPlayer m_eOwner;         // player who controls this piece
        protected Position m_position;      // current position on board
        protected bool m_bOnBoard;          // true if currently active (not captured)
        protected int m_iMoveCount;         // number of moves this piece has made
        protected List<SMove> m_validMoves; // moves this piece may currently make
        protected List<SMove> m_testMoves;  // used to get move list when we are testing a move

        public EPieceType Type { get { return m_eType; } }
        public EPlayer Owner { get { return m_eOwner; } }
        public bool OnBoard { get { return m_bOnBoard; }
            set
            {
                m_bOnBoard = value;
                // Outside probes a captured piece's list is emptied, so GetMove, which does not
                // test OnBoard, finds nothing for it; during a probe the list is kept because the
                // piece is put back.
                if (!m_bOnBoard && !m_model.TestingForCheck)
                {
                    // clear move list
                    m_validMoves.Clear();
                }
            }
        }
        public Position Position 
        { 
            get { return m_position; }
            // Each real assignment counts as one move, so a pawn that has advanced twice has
            // MoveCount 2 and gets no double step.
            set { m_position = value; if(!m_model.TestingForCheck) m_iMoveCount++; }
        }
        public int MoveCount { get { return m_iMoveCount; } }
        public List<SMove> ValidMoves { get { return m_validMoves; } }
        public List<SMove> TestMoves { get { return m_testMoves; } }

        public Piece(GameModel model, EPieceType type, EPlayer owner, Position pos)
        {
            m_model = model;
            m_eType = type;
            m_eOwner = owner;
            m_position = new Position(pos);
            m_bOnBoard = true;
            m_iMoveCount = 0;
            m_validMoves = new List<SMove>();
            m_testMoves = new List<SMove>();
        }
        /// <summary>
        /// The move lists are new lists holding the same SMove values, so later changes to one
        /// piece's lists leave the other's alone; Clone and promotion use this.
        /// </summary>
        public Piece(Piece piece)
        {
            m_model = piece.m_model;
            m_eType = piece.m_eType;
            m_eOwner = piece.m_eOwner;
            m_position = new Position(piece.m_position);
            m_bOnBoard = piece.m_bOnBoard;
            m_iMoveCount = piece.m_iMoveCount;
            m_validMoves = new List<SMove>();
            foreach (SMove move in piece.m_validMoves)
            {
                m_validMoves.Add(move);
            }
            m_testMoves = new List<SMove>();
            foreach (SMove move in piece.m_testMoves)
            {
                m_testMoves.Add(move);
            }
        }

        // returns a copy of this piece
        public abstract Piece Clone();

        //------------------------------------------------------------------------
        /**
         * @brief returns true of piece can move into position newPos
         */
        public bool IsValidMove(Position newPos)
        {
            // Entries typed Invalid are skipped; a captured piece matches nothing.
            if (m_bOnBoard)
            {
                foreach (SMove move in m_validMoves)
                {
                    if (move.type != EMoveType.Invalid)
                    {
                        if (move.newPos.Equals(newPos))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        //------------------------------------------------------------------------
        /**
         * @brief returns true if piece can move into position pos
         */
        public bool GetMove(Position pos, out SMove outMove)
        {
            // Returns the first move to pos; on a miss outMove is a default SMove.
            foreach (SMove move in m_validMoves)
            {
                if (move.newPos.Equals(pos))
                {
                    outMove = move;
                    return true;
                }
            }

            outMove = new SMove();
            return false;
        }

        //------------------------------------------------------------------------
        /**
         * @brief Update movelist based on current game state
         * Use: call when game state has changed (this calls appropriate protected virtual method)
         */
        public bool UpdateMoves(bool bTestOnly)
        {
            if (!m_bOnBoard)
            {
                return false;
            }

            // Test mode uses the separate list, so a probe leaves ValidMoves untouched.
            List<SMove> moves = bTestOnly ? m_testMoves : m_validMoves;
            moves.Clear();

            // White moves toward row 0 and Black toward row 7.
            int iDir = (m_eOwner == EPlayer.White) ? -1 : 1;
            FindValidMoves(moves, iDir);
            
            // Skipping pruning in test mode ends the recursion: pruning calls
            // TestIfMoveCausesSelfCheck, which calls UpdateMoves(true) on the other side's pieces.
            if (!bTestOnly)
            {
                // don't allow move if it causes a self-check condition
                PruneSelfCheckingMoves(moves);
            }

            // In normal mode the check result comes from the pruned list; in test mode it comes
            // from the unpruned one.
            return IsOpponentInCheck(moves);
        }

        //------------------------------------------------------------------------
        public abstract void FindValidMoves(List<SMove> moves, int iDir);
        //-------------------------METHODS ACCESSIBLE ONLY FROM DERIVED CLASSES

        //------------------------------------------------------------------------
        /**
         * @brief search for open cells before reaching end of board or another player
         * Use:  protected to class and derived classes
         * @param delta  position increment during iteration of search
         * @param out moves vector of SMove structures to contain result
         */
        protected void FindStraightLineMoves(Position delta, List<SMove> moves)
        {
            // Example: a rook at (4,4) with delta (0,1) and an enemy at (4,6) adds (4,5) and
            // (4,6), then stops; an own piece at (4,5) would add nothing.
            Position testPos = m_position + delta;
            bool bStop = false;
            EPlayer posOwner = EPlayer.None;
            while (!bStop && testPos.IsValid())
            {
                posOwner = m_model.GetPositionOwner(testPos);
                if (posOwner != m_eOwner)
                {
                    moves.Add(new SMove(this, new Position(testPos.row, testPos.col)));
                    testPos += delta;
                    // An enemy square is added but ends the ray, while an empty square lets it
                    // continue.
                    bStop = (posOwner != EPlayer.None);
                    continue;
                }
                bStop = true;
            }
        }

        //------------------------------------------------------------------------
        /**
         * @brief determines if opponent is currently in check
         */
        protected bool IsOpponentInCheck(List<SMove> moves)
        {
            EPlayer opponent = (m_eOwner == EPlayer.White) ? EPlayer.Black : EPlayer.White;
            foreach (SMove move in moves)
            {
                // A move onto the enemy king's square means the king is attacked, e.g. a white
                // rook with a move to (0,4) while the black king stands there.
                IPiece piece = m_model.GetPiece(move.newPos);
                if (piece != null && piece.Owner == opponent && piece.Type == EPieceType.King)
                {
                    return true;
                }
            }
            return false;
        }

        //------------------------------------------------------------------------
        /**
         * @brief prune moves that result in self-check
         */
        protected void PruneSelfCheckingMoves(List<SMove> moves)
        {
            // Walks backwards so RemoveAt does not shift entries that have not been tested yet.
            for (int i = moves.Count - 1; i >= 0; --i)
            {
                // test adding move to array
                if (m_model.TestIfMoveCausesSelfCheck(moves[i]))
                {
                    // remove move
                    moves.RemoveAt(i);
                }
            }
        }
    }
}
