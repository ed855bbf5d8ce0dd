// Stand-in for the third-party dbAutoTrack.BarcodeWriter control: only the settings that
// Utlities.CreateBarcode gives it. It draws no bars.
using System.Drawing;
using System.Windows.Forms;

namespace dbAutoTrack.BarcodeWriter.WinForm
{
    public class BarcodeWinControl : Control
    {
        public int BarHeight { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public Color BorderColor { get; set; }
        public int TopMargin { get; set; }
        public int BottomMargin { get; set; }
        public int LeftMargin { get; set; }
        public int RightMargin { get; set; }
        public bool CodeTextVisible { get; set; }
    }
}
