// Stand-in for CSkin's skinned text box (CCWin.SkinControl; not served by any registry here): a
// bordered box around an ordinary TextBox, which the program reaches as SkinTxt.
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    public class SkinTextBox : UserControl
    {
        public TextBox SkinTxt { get; } = new TextBox();

        public SkinTextBox()
        {
            BackColor = Color.White;
            BorderStyle = BorderStyle.FixedSingle;
            Padding = new Padding(4, 5, 4, 4);
            Size = new Size(200, 28);
            SkinTxt.BorderStyle = BorderStyle.None;
            SkinTxt.Dock = DockStyle.Fill;
            Controls.Add(SkinTxt);
        }
    }
}
