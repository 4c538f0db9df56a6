/*
 * Read-only view of a piece: its kind, side, square, move count and valid moves, with queries to
 * test or fetch a move to a given square.
 */
using System;
using System.Collections.Generic;

namespace Chessticles
{
    public interface IPiece
    {
        EPieceType Type { get; }
        EPlayer Owner { get; }
        Position Position { get; }
        bool OnBoard { get; }
        int MoveCount { get; }

        bool IsValidMove(Position newPos);
        bool GetMove(Position pos, out SMove outMove);

        List<SMove> ValidMoves { get; }
    }
}
