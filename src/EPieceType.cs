/*
 * Kinds of piece, with None as the zero default value.
 */
namespace Chessticles
{
    public enum EPieceType
    {
        None = 0,
        Pawn,
        Knight,
        Rook,
        Bishop,
        Queen,
        King
    }
}
