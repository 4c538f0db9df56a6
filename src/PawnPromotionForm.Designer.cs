namespace Chessticles
{
    partial class PawnPromotionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupPiece = new System.Windows.Forms.GroupBox();
            this.promoteBishop = new System.Windows.Forms.RadioButton();
            this.promoteKnight = new System.Windows.Forms.RadioButton();
            this.promoteQueen = new System.Windows.Forms.RadioButton();
            this.promoteRook = new System.Windows.Forms.RadioButton();
            this.buttonPromote = new System.Windows.Forms.Button();
            this.groupPiece.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupPiece
            // 
            this.groupPiece.BackColor = System.Drawing.SystemColors.Control;
            this.groupPiece.Controls.Add(this.promoteRook);
            this.groupPiece.Controls.Add(this.promoteQueen);
            this.groupPiece.Controls.Add(this.promoteKnight);
            this.groupPiece.Controls.Add(this.promoteBishop);
            this.groupPiece.Location = new System.Drawing.Point(13, 13);
            this.groupPiece.Name = "groupPiece";
            this.groupPiece.Size = new System.Drawing.Size(145, 134);
            this.groupPiece.TabIndex = 0;
            this.groupPiece.TabStop = false;
            this.groupPiece.Text = "Promote to:";
            // 
            // promoteBishop
            // 
            this.promoteBishop.AutoSize = true;
            this.promoteBishop.BackColor = System.Drawing.SystemColors.Control;
            this.promoteBishop.Location = new System.Drawing.Point(42, 28);
            this.promoteBishop.Name = "promoteBishop";
            this.promoteBishop.Size = new System.Drawing.Size(57, 17);
            this.promoteBishop.TabIndex = 0;
            this.promoteBishop.Text = "Bishop";
            this.promoteBishop.UseVisualStyleBackColor = false;
            // 
            // promoteKnight
            // 
            this.promoteKnight.AutoSize = true;
            this.promoteKnight.BackColor = System.Drawing.SystemColors.Control;
            this.promoteKnight.Location = new System.Drawing.Point(42, 51);
            this.promoteKnight.Name = "promoteKnight";
            this.promoteKnight.Size = new System.Drawing.Size(55, 17);
            this.promoteKnight.TabIndex = 1;
            this.promoteKnight.Text = "Knight";
            this.promoteKnight.UseVisualStyleBackColor = false;
            // 
            // promoteQueen
            // 
            this.promoteQueen.AutoSize = true;
            this.promoteQueen.BackColor = System.Drawing.SystemColors.Control;
            this.promoteQueen.Checked = true;
            this.promoteQueen.Location = new System.Drawing.Point(42, 74);
            this.promoteQueen.Name = "promoteQueen";
            this.promoteQueen.Size = new System.Drawing.Size(57, 17);
            this.promoteQueen.TabIndex = 2;
            this.promoteQueen.TabStop = true;
            this.promoteQueen.Text = "Queen";
            this.promoteQueen.UseVisualStyleBackColor = false;
            // 
            // promoteRook
            // 
            this.promoteRook.AutoSize = true;
            this.promoteRook.BackColor = System.Drawing.SystemColors.Control;
            this.promoteRook.Location = new System.Drawing.Point(42, 97);
            this.promoteRook.Name = "promoteRook";
            this.promoteRook.Size = new System.Drawing.Size(51, 17);
            this.promoteRook.TabIndex = 3;
            this.promoteRook.Text = "Rook";
            this.promoteRook.UseVisualStyleBackColor = false;
            // 
            // buttonPromote
            // 
            this.buttonPromote.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPromote.Location = new System.Drawing.Point(46, 153);
            this.buttonPromote.Name = "buttonPromote";
            this.buttonPromote.Size = new System.Drawing.Size(75, 23);
            this.buttonPromote.TabIndex = 1;
            this.buttonPromote.Text = "Promote";
            this.buttonPromote.UseVisualStyleBackColor = false;
            this.buttonPromote.Click += new System.EventHandler(this.buttonPromote_Click);
            // 
            // PawnPromotionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(173, 185);
            this.Controls.Add(this.buttonPromote);
            this.Controls.Add(this.groupPiece);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PawnPromotion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PawnPromotion";
            this.groupPiece.ResumeLayout(false);
            this.groupPiece.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupPiece;
        private System.Windows.Forms.RadioButton promoteBishop;
        private System.Windows.Forms.RadioButton promoteRook;
        private System.Windows.Forms.RadioButton promoteQueen;
        private System.Windows.Forms.RadioButton promoteKnight;
        private System.Windows.Forms.Button buttonPromote;
    }
}
