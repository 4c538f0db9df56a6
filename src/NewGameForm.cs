/*
 * Modal dialog that lets the user choose Human or AI for White and for Black. The caller can set
 * the type properties before showing it to preselect the radio buttons. Start reads the radios
 * back into the fields, sets DialogResult to OK and closes, after which the caller reads
 * Player1Type for White and Player2Type for Black.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Chessticles
{
    public class NewGameForm : Form
    {
        #region Automatically generated code
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupPlayer1 = new System.Windows.Forms.GroupBox();
            this.player1AI = new System.Windows.Forms.RadioButton();
            this.player1Human = new System.Windows.Forms.RadioButton();
            this.groupPlayer2 = new System.Windows.Forms.GroupBox();
            this.player2AI = new System.Windows.Forms.RadioButton();
            this.player2Human = new System.Windows.Forms.RadioButton();
            this.buttonStart = new System.Windows.Forms.Button();
            this.groupPlayer1.SuspendLayout();
            this.groupPlayer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupPlayer1
            // 
            this.groupPlayer1.BackColor = System.Drawing.SystemColors.Control;
            this.groupPlayer1.Controls.Add(this.player1AI);
            this.groupPlayer1.Controls.Add(this.player1Human);
            this.groupPlayer1.Location = new System.Drawing.Point(12, 12);
            this.groupPlayer1.Name = "groupPlayer1";
            this.groupPlayer1.Size = new System.Drawing.Size(154, 71);
            this.groupPlayer1.TabIndex = 0;
            this.groupPlayer1.TabStop = false;
            this.groupPlayer1.Text = "White";
            // 
            // player1AI
            // 
            this.player1AI.AutoSize = true;
            this.player1AI.BackColor = System.Drawing.SystemColors.Control;
            this.player1AI.Location = new System.Drawing.Point(44, 42);
            this.player1AI.Name = "player1AI";
            this.player1AI.Size = new System.Drawing.Size(35, 17);
            this.player1AI.TabIndex = 1;
            this.player1AI.TabStop = true;
            this.player1AI.Text = "AI";
            this.player1AI.UseVisualStyleBackColor = false;
            // 
            // player1Human
            // 
            this.player1Human.AutoSize = true;
            this.player1Human.BackColor = System.Drawing.SystemColors.Control;
            this.player1Human.Checked = true;
            this.player1Human.Location = new System.Drawing.Point(44, 19);
            this.player1Human.Name = "player1Human";
            this.player1Human.Size = new System.Drawing.Size(59, 17);
            this.player1Human.TabIndex = 0;
            this.player1Human.TabStop = true;
            this.player1Human.Text = "Human";
            this.player1Human.UseVisualStyleBackColor = false;
            // 
            // groupPlayer2
            // 
            this.groupPlayer2.BackColor = System.Drawing.SystemColors.Control;
            this.groupPlayer2.Controls.Add(this.player2AI);
            this.groupPlayer2.Controls.Add(this.player2Human);
            this.groupPlayer2.Location = new System.Drawing.Point(12, 89);
            this.groupPlayer2.Name = "groupPlayer2";
            this.groupPlayer2.Size = new System.Drawing.Size(154, 71);
            this.groupPlayer2.TabIndex = 2;
            this.groupPlayer2.TabStop = false;
            this.groupPlayer2.Text = "Black";
            // 
            // player2AI
            // 
            this.player2AI.AutoSize = true;
            this.player2AI.BackColor = System.Drawing.SystemColors.Control;
            this.player2AI.Location = new System.Drawing.Point(44, 42);
            this.player2AI.Name = "player2AI";
            this.player2AI.Size = new System.Drawing.Size(35, 17);
            this.player2AI.TabIndex = 3;
            this.player2AI.TabStop = true;
            this.player2AI.Text = "AI";
            this.player2AI.UseVisualStyleBackColor = false;
            // 
            // player2Human
            // 
            this.player2Human.AutoSize = true;
            this.player2Human.BackColor = System.Drawing.SystemColors.Control;
            this.player2Human.Checked = true;
            this.player2Human.Location = new System.Drawing.Point(44, 19);
            this.player2Human.Name = "player2Human";
            this.player2Human.Size = new System.Drawing.Size(59, 17);
            this.player2Human.TabIndex = 2;
            this.player2Human.TabStop = true;
            this.player2Human.Text = "Human";
            this.player2Human.UseVisualStyleBackColor = false;
            // 
            // buttonStart
            // 
            this.buttonStart.BackColor = System.Drawing.SystemColors.Control;
            this.buttonStart.Location = new System.Drawing.Point(51, 166);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 23);
            this.buttonStart.TabIndex = 3;
            this.buttonStart.Text = "Start";
            this.buttonStart.UseVisualStyleBackColor = false;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // NewGameForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(178, 196);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.groupPlayer2);
            this.Controls.Add(this.groupPlayer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewGameForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Game";
            this.groupPlayer1.ResumeLayout(false);
            this.groupPlayer1.PerformLayout();
            this.groupPlayer2.ResumeLayout(false);
            this.groupPlayer2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private Game.EPlayerType m_ePlayer1Type;
        private Game.EPlayerType m_ePlayer2Type;
        private System.Windows.Forms.GroupBox groupPlayer1;
        private System.Windows.Forms.RadioButton player1AI;
        private System.Windows.Forms.RadioButton player1Human;
        private System.Windows.Forms.GroupBox groupPlayer2;
        private System.Windows.Forms.RadioButton player2AI;
        private System.Windows.Forms.RadioButton player2Human;
        private System.Windows.Forms.Button buttonStart;

        public Game.EPlayerType Player1Type
        {
            get { return m_ePlayer1Type; }
            set
            {
                m_ePlayer1Type = value;
                // Both buttons are written so the group always shows the stored value.
                player1Human.Checked = (m_ePlayer1Type == Game.EPlayerType.Human);
                player1AI.Checked = (m_ePlayer1Type == Game.EPlayerType.AI);
            }
        }
        public Game.EPlayerType Player2Type
        {
            get { return m_ePlayer2Type; }
            set
            {
                m_ePlayer2Type = value;
                player2Human.Checked = (m_ePlayer2Type == Game.EPlayerType.Human);
                player2AI.Checked = (m_ePlayer2Type == Game.EPlayerType.AI);
            }
        }

        public NewGameForm()
        {
            // The fields are set directly because the radio buttons do not exist until
            // InitializeComponent runs, and the property setters would touch them.
            m_ePlayer1Type = Game.EPlayerType.Human;
            m_ePlayer2Type = Game.EPlayerType.Human;

            InitializeComponent();
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            // Only a checked Human button counts as Human; any other state reads as AI.
            m_ePlayer1Type = player1Human.Checked ? Game.EPlayerType.Human : Game.EPlayerType.AI;
            m_ePlayer2Type = player2Human.Checked ? Game.EPlayerType.Human : Game.EPlayerType.AI;

            // Closing the window without pressing Start leaves both fields unchanged.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
