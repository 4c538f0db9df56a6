/*
 * Sides of the board; None (-1) marks no owner, as for an empty square.
 */
namespace Chessticles
{
    public enum EPlayer
    {
        None = -1,
        White = 0,
        Black = 1,
    }
}
