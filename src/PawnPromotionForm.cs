/*
 * Modal dialog for choosing the piece a promoted pawn becomes. The Promote button reads the
 * checked radio button into PieceType, sets DialogResult to OK and closes. Callers read PieceType
 * after the dialog returns.
 */
using System;
using System.Windows.Forms;

namespace Chessticles
{
    public partial class PawnPromotionForm : Form
    {
        public PawnPromotionForm()
        {
            InitializeComponent();
            // Queen matches the radio button checked at start, so PieceType is Queen even if the
            // dialog closes without Promote.
            m_ePieceType = EPieceType.Queen;
        }

        public EPieceType PieceType
        {
            get { return m_ePieceType; }
        }

        private void buttonPromote_Click(object sender, EventArgs e)
        {
            if (promoteQueen.Checked)
            {
                m_ePieceType = EPieceType.Queen;
            }
            else if (promoteBishop.Checked)
            {
                m_ePieceType = EPieceType.Bishop;
            }
            else if (promoteRook.Checked)
            {
                m_ePieceType = EPieceType.Rook;
            }
            else
            {
                m_ePieceType = EPieceType.Knight;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private EPieceType m_ePieceType;
    }
}
