/*
 * Tests of the main window under Xvfb: its board painting and mouse handling are called as the
 * window's events would call them, on a MainForm that is not shown, so no New Game dialog opens.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Chessticles.Tests
{
    public class MainFormTests
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        static object Field(MainForm form, string name)
        {
            return typeof(MainForm).GetField(name, Private).GetValue(form);
        }

        static void Call(MainForm form, string handler, object args)
        {
            typeof(MainForm).GetMethod(handler, Private).Invoke(form, new object[] { form, args });
        }

        static void Click(MainForm form, int x, int y)
        {
            Call(form, "MainForm_MouseClick", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        [Fact]
        public void Board_PaintsEachPieceBitmapOnItsSquare()
        {
            using (MainForm form = new MainForm())
            using (Bitmap bitmap = new Bitmap(512, 600))
            {
                ((Game)Field(form, "m_game")).Start();
                int top = ((MenuStrip)Field(form, "menuStrip")).Height;
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    Call(form, "MainForm_Paint", new PaintEventArgs(graphics, new Rectangle(0, 0, 512, 600)));
                }
                // The centres of the white king, a black pawn and an empty light square.
                Assert.Equal(Color.FromArgb(0xf0, 0xe8, 0xd8).ToArgb(), bitmap.GetPixel(4 * 64 + 32, top + 7 * 64 + 32).ToArgb());
                Assert.Equal(Color.FromArgb(0x30, 0x28, 0x20).ToArgb(), bitmap.GetPixel(32, top + 64 + 32).ToArgb());
                Assert.Equal(Color.BurlyWood.ToArgb(), bitmap.GetPixel(4 * 64 + 32, top + 4 * 64 + 32).ToArgb());
            }
        }

        [Fact]
        public void Clicks_SelectAPieceOfTheSideOnTurnAndMoveIt()
        {
            using (MainForm form = new MainForm())
            {
                Game game = (Game)Field(form, "m_game");
                game.Start();
                int top = ((MenuStrip)Field(form, "menuStrip")).Height;

                // A black pawn cannot be selected on White's turn, so the next click moves nothing.
                Click(form, 32, top + 64 + 32);
                Click(form, 32, top + 2 * 64 + 32);
                game.UpdateGame();
                Assert.Equal(0, game.MoveCount);

                // A click below the board stays on row 7 and selects the g1 knight.
                Click(form, 6 * 64 + 32, top + 9000);
                Click(form, 5 * 64 + 32, top + 5 * 64 + 32);
                game.UpdateGame();
                Assert.Equal(EPieceType.Knight, game.GetPieceType(new Position(5, 5)));
                Assert.Equal(EPlayer.Black, game.CurrentPlayer);
            }
        }
    }
}
