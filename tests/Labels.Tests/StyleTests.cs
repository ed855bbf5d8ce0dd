/*
 * Checks the Utlities helpers that turn fonts, colours and dash separated effect strings into text
 * and back, build the barcode control, and read settings. The effect readers take an enum value as
 * the field index. The short three-field string therefore shows what each reader returns when its
 * field is missing.
 */
using System;
using System.Drawing;
using SollaDex;
using SollaDex.BLL;
using Xunit;

namespace Labels.Tests
{
    public class StyleTests
    {
        [Fact]
        public void FontStyleStringsRoundTrip()
        {
            // The style string joins family, comma separated styles and size with dashes. true
            // adds Underline to Bold.
            string style = Utlities.GetFontStyle(true);
            Assert.Equal("Microsoft Sans Serif-Bold,Underline-10", style);
            Font font = Utlities.GetFont(style);
            Assert.Equal(FontStyle.Bold | FontStyle.Underline, font.Style);
            Assert.Equal(10f, font.Size);
            Assert.Equal(FontStyle.Bold, Utlities.GetFont(Utlities.GetFontStyle(false)).Style);

            // A string with only a family falls back to size 8 and Regular.
            Font fallback = Utlities.GetFont("Arial");
            Assert.Equal(8f, fallback.Size);
            Assert.Equal(FontStyle.Regular, fallback.Style);
        }

        [Fact]
        public void ColorsRoundTripAsRgb()
        {
            // Alpha is dropped, so only R,G,B are written. Reading them back gives an opaque
            // colour.
            Assert.Equal("10,20,30", Utlities.GetColor(Color.FromArgb(128, 10, 20, 30)));
            Assert.Equal(Color.FromArgb(10, 20, 30), Utlities.GetColor("10,20,30"));
            // A part that is not a number throws FormatException rather than defaulting.
            Assert.Throws<FormatException>(() => Utlities.GetColor("10,x,30"));
        }

        [Fact]
        public void EffectFieldsAreReadByTheirIndex()
        {
            // Fields after the split: 0 family, 1 style, 2 size, 3 colour, 4 alignment, 5 mirror
            // flag.
            string[] styles = "Microsoft Sans Serif-Bold-10-1,2,3-centre-true".Split(Utlities.SEPERATOR_CHAR);

            Assert.Equal(Color.FromArgb(1, 2, 3), Utlities.GetTitleColor(styles, Enum_TitleTextEffect.ForeColor));
            string[] shortStyles = { "Arial", "Bold", "10" };
            // Missing colour fields give defaults that differ by field: black for BackColor, white
            // for ForeColor.
            Assert.Equal(Color.Black, Utlities.GetTitleColor(shortStyles, Enum_TitleTextEffect.BackColor));
            Assert.Equal(Color.White, Utlities.GetTitleColor(shortStyles, Enum_TitleTextEffect.ForeColor));

            Assert.True(Utlities.GetCharacterEffect(styles, Enum_CharacterEffect.Mirror));
            Assert.False(Utlities.GetCharacterEffect(shortStyles, Enum_CharacterEffect.Mirror));
            // Index 5 holds the mirror flag, so casting 5 to Enum_TitleTextEffect reads the same
            // field that Enum_CharacterEffect.Mirror reads.
            Assert.True(Utlities.GetTitleTextEffect(styles, (Enum_TitleTextEffect)5));
            Assert.False(Utlities.GetTitleTextEffect(shortStyles, (Enum_TitleTextEffect)5));

            // The word "centre" in field 4 reads as TopCenter. A missing field gives TopLeft.
            Assert.Equal(ContentAlignment.TopCenter, Utlities.GetTitleTextAlignment(styles, Enum_TitleTextEffect.BackColor));
            Assert.Equal(ContentAlignment.TopLeft, Utlities.GetTitleTextAlignment(shortStyles, Enum_TitleTextEffect.BackColor));

            // Field 5 as "TRUE" counts in any letter case. With no sixth field the label is not
            // mirrored.
            Assert.True(Utlities.IsMirrorLabel("a-b-c-d-e-TRUE"));
            Assert.False(Utlities.IsMirrorLabel("a-b-c-d-e"));
        }

        [Fact]
        public void BarcodeIsMadeWithItsSettingsAndType()
        {
            // The test expects bar height 5, a white surrounding border, margins of 1 on every
            // side and the code text shown.
            dbAutoTrack.BarcodeWriter.WinForm.BarcodeWinControl barcode = Utlities.CreateBarcode();
            Assert.Equal(5, barcode.BarHeight);
            Assert.Equal(dbAutoTrack.BarcodeWriter.BorderStyle.Surround, barcode.BorderStyle);
            Assert.Equal(Color.White, barcode.BorderColor);
            Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { barcode.TopMargin, barcode.BottomMargin, barcode.LeftMargin, barcode.RightMargin });
            Assert.True(barcode.CodeTextVisible);

            Assert.Equal(dbAutoTrack.BarcodeWriter.BarCodeType.Code128, Utlities.GetBarcodeType("Code128"));
            // Any type name other than Code128 falls back to Code128A.
            Assert.Equal(dbAutoTrack.BarcodeWriter.BarCodeType.Code128A, Utlities.GetBarcodeType("Code39"));
        }

        [Fact]
        public void SettingsAreReadFromTheConfigOrFallBack()
        {
            // These values come from the test run's configuration or from the fallbacks.
            Assert.Equal(6, Utlities.GetBorderWidth());
            Assert.Equal(4, Utlities.GetCenterBoxWidth());
            Assert.Equal("Title Text", Utlities.GetIndexTitle());
        }
    }
}
