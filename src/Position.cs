/*
 * Board square held as a mutable row/column pair with value equality. Adding or subtracting two
 * positions works per component, so a square plus a direction offset gives the next square along a
 * line. IsValid bounds the pair to an 8x8 board.
 */
namespace Chessticles
{
    public class Position : System.IEquatable<Position>
    {
        /// <summary>
        /// Defaults to (-1,-1), which IsValid rejects, so an unset square never counts as on the
        /// board.
        /// </summary>
        public Position()
        {
            row = -1;
            col = -1;
        }

        public Position(int _row, int _col)
        {
            row = _row;
            col = _col;
        }

        public Position(Position pos)
        {
            row = pos.row;
            col = pos.col;
        }

        public bool IsValid()
        {
            return (0 <= row && row < GameModel.NUM_ROWS && 0 <= col && col < GameModel.NUM_COLS);
        }

        public bool Equals(Position other)
        {
            return (row == other.row && col == other.col);
        }

        public override string ToString()
        {
            return "(" + row + "," + col + ")";
        }

        public static Position operator +(Position lhs, Position rhs)
        {
            return new Position(lhs.row + rhs.row, lhs.col + rhs.col);
        }

        public static Position operator -(Position lhs, Position rhs)
        {
            return new Position(lhs.row - rhs.row, lhs.col - rhs.col);
        }

        public int row;
        public int col;
    }
}
