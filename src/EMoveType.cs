/*
 * Kinds of move, with Invalid as the zero default value.
 */
namespace Chessticles
{
    public enum EMoveType
    {
        Invalid = 0,
        Standard,
        EnPassant,
        PawnPromotion,
        Castling
    }
}
