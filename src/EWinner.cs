namespace Chessticles
{
    /// <summary>
    /// Game outcome, where Unfinished is the zero default while play continues.
    /// </summary>
    public enum EWinner
    {
        Unfinished = 0,
        Draw,
        White,
        Black,
    }
}
