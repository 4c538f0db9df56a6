/*
 * Contract for a computer player that makes one move when asked.
 */
namespace Chessticles
{
    public interface IAIPlayer
    {
        void DoMove();
    }
}
