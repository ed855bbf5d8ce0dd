// Stand-in for the third-party dbAutoTrack.BarcodeWriter control: only the members that
// Utlities uses.
namespace dbAutoTrack.BarcodeWriter
{
    public enum BarCodeType
    {
        Code128A,
        Code128
    }

    public enum BorderStyle
    {
        Surround
    }
}
