/*
 * The program's one window. It owns a Game, asks for the players through NewGameForm when it opens
 * and from the New Game menu, and drives the game from a timer that calls UpdateGame and repaints.
 * The board is painted below the menu with row 0 at the top; a human on turn selects a piece of
 * their side by a click and moves it by a click on one of the marked squares of its ValidMoves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Chessticles
{
    public partial class MainForm : Form
    {
        private const int SQUARE_SIZE = 64;
        private const int PIECE_MARGIN = 8;

        private Game m_game;
        /// <summary>
        /// The human's selected piece, or null; its valid moves are marked on the board.
        /// </summary>
        private IPiece m_selected;

        public MainForm()
        {
            m_game = new Game();
            InitializeComponent();
            UpdateStatus();
        }

        /// <summary>
        /// Shows the New Game dialog preselected with the current player types, and starts a game
        /// only when the dialog's Start button was pressed.
        /// </summary>
        private void NewGame()
        {
            using (NewGameForm form = new NewGameForm())
            {
                form.Player1Type = m_game.GetPlayerType(EPlayer.White);
                form.Player2Type = m_game.GetPlayerType(EPlayer.Black);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // The types must be set before Start, which creates the AI players.
                    m_game.SetPlayerType(EPlayer.White, form.Player1Type);
                    m_game.SetPlayerType(EPlayer.Black, form.Player2Type);
                    m_game.Start();
                    m_selected = null;
                }
            }
            UpdateStatus();
            Invalidate();
        }

        private void UpdateStatus()
        {
            string status = "";
            if (m_game.State == Game.EState.Finished)
            {
                status = (m_game.Winner == EWinner.Draw) ? "Draw" : m_game.Winner + " wins";
            }
            else if (m_game.State == Game.EState.WaitingMove)
            {
                status = m_game.CurrentPlayer + " to move";
                if (m_game.InCheck(m_game.CurrentPlayer))
                {
                    status += " - check";
                }
            }
            labelStatus.Text = status + "    Moves: " + m_game.MoveCount;
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            NewGame();
        }

        private void newGameMenuItem_Click(object sender, EventArgs e)
        {
            NewGame();
        }

        private void timerGame_Tick(object sender, EventArgs e)
        {
            m_game.UpdateGame();
            UpdateStatus();
            Invalidate();
        }

        private void MainForm_Paint(object sender, PaintEventArgs e)
        {
            int top = menuStrip.Height;
            for (int row = 0; row < m_game.NumRows; row++)
            {
                for (int col = 0; col < m_game.NumCols; col++)
                {
                    Position pos = new Position(row, col);
                    Rectangle square = new Rectangle(col * SQUARE_SIZE, top + row * SQUARE_SIZE, SQUARE_SIZE, SQUARE_SIZE);
                    Brush brush = ((row + col) % 2 == 0) ? Brushes.BurlyWood : Brushes.SaddleBrown;
                    if (m_selected != null && (m_selected.Position.Equals(pos) || m_selected.IsValidMove(pos)))
                    {
                        brush = Brushes.YellowGreen;
                    }
                    e.Graphics.FillRectangle(brush, square);

                    EPlayer owner = m_game.GetPositionOwner(pos);
                    if (owner != EPlayer.None)
                    {
                        // The resource names are the owner and the piece type, e.g. white_king.
                        string name = owner.ToString().ToLower() + "_" + m_game.GetPieceType(pos).ToString().ToLower();
                        Bitmap bitmap = (Bitmap)Properties.Resources.ResourceManager.GetObject(name, Properties.Resources.Culture);
                        square.Inflate(-PIECE_MARGIN, -PIECE_MARGIN);
                        e.Graphics.DrawImage(bitmap, square);
                    }
                }
            }
        }

        private void MainForm_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_game.State != Game.EState.WaitingMove || m_game.IsPlayerAI(m_game.CurrentPlayer))
            {
                return;
            }

            Position pos = new Position(Utils.Clamp((e.Y - menuStrip.Height) / SQUARE_SIZE, m_game.NumRows - 1, 0),
                                        Utils.Clamp(e.X / SQUARE_SIZE, m_game.NumCols - 1, 0));
            SMove move;
            if (m_selected != null && m_selected.GetMove(pos, out move))
            {
                if (move.type == EMoveType.PawnPromotion)
                {
                    using (PawnPromotionForm form = new PawnPromotionForm())
                    {
                        form.ShowDialog(this);
                        move.promotionType = form.PieceType;
                    }
                }
                m_game.RequestMove(move);
                m_selected = null;
            }
            else
            {
                // Any other click only changes or clears the selection.
                IPiece piece = m_game.GetPiece(pos);
                m_selected = (piece != null && piece.Owner == m_game.CurrentPlayer) ? piece : null;
            }
            Invalidate();
        }
    }
}
