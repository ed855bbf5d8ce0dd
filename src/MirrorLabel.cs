using System.Drawing;
using System.Windows.Forms;

namespace SollaDex
{
    /// <summary>
    /// The lower half of a Mirror Text section in the label preview: paints its text turned 180
    /// degrees, centred, as Utlities.MirrorText prints it.
    /// </summary>
    public class MirrorLabel : Label
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            e.Graphics.TranslateTransform(this.Width / 2, this.Height / 2);
            e.Graphics.RotateTransform(Utlities.ANGLE_180);
            e.Graphics.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor), 0, 0, sf);
        }
    }
}
