/*
 * Draws into a white 240 by 80 bitmap and checks the Utlities drawing helpers by reading back
 * pixels: where ink lands, its colour and its extent. xUnit makes a fresh instance for each test,
 * so the constructor's clear and its reset of the static PageSetup fields give every test a known
 * start. Ink and InkCount scan the whole bitmap, so their results include everything drawn since
 * the last Clear.
 */
using System;
using System.Drawing;
using System.Linq;
using SollaDex;
using SollaDex.BLL;
using Xunit;

namespace Labels.Tests
{
    public class PrintTests
    {
        /// <summary>
        /// The bitmap is larger than box on every side, so any ink that strays outside box is still
        /// caught.
        /// </summary>
        private readonly Bitmap page = new Bitmap(240, 80);
        private readonly Graphics g;
        /// <summary>
        /// box spans x 20 to 79 and y 10 to 49.
        /// </summary>
        private readonly Rectangle box = new Rectangle(20, 10, 60, 40);

        public PrintTests()
        {
            g = Graphics.FromImage(page);
            g.Clear(Color.White);
            // PageSetup is static, so a test that turns on guide lines or sets an offset would
            // otherwise carry that into the next test.
            PageSetup.PrintGuideLines = false;
            PageSetup.LeftOffset = 0;
        }

        private Rectangle Ink()
        {
            // Flush pushes pending GDI+ drawing into the bitmap before its pixels are read.
            g.Flush();
            // Starts empty and grows by union with each non-white pixel. If nothing was drawn,
            // Rectangle.Empty comes back, which callers test with IsEmpty.
            Rectangle ink = Rectangle.Empty;
            for (int y = 0; y < page.Height; y++)
            {
                for (int x = 0; x < page.Width; x++)
                {
                    // Colours are compared by ARGB value, because Color equality also compares
                    // whether a colour is named.
                    if (page.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                    {
                        ink = ink.IsEmpty ? new Rectangle(x, y, 1, 1) : Rectangle.Union(ink, new Rectangle(x, y, 1, 1));
                    }
                }
            }
            return ink;
        }

        private Color At(int x, int y)
        {
            g.Flush();
            // The colour is rebuilt from its ARGB so that callers compare a plain value, not a
            // named colour.
            return Color.FromArgb(page.GetPixel(x, y).ToArgb());
        }

        [Fact]
        public void FillRectanglePaintsPlainStripedAndOutlined()
        {
            Utlities.FillRectangle(g, box, Color.Red);
            // A plain fill must cover exactly box, with no spill.
            Assert.Equal(box, Ink());
            Assert.Equal(Color.Red.ToArgb(), At(box.X, box.Y).ToArgb());

            PageSetup.PrintGuideLines = true;
            // With guide lines on, a white striped fill at 90 degrees is expected to have a black
            // outline at the left edge on the middle row, y = 30.
            Utlities.FillRectangle(g, box, Color.White, true, Utlities.ANGLE_90);
            Assert.Equal(Color.Black.ToArgb(), At(box.X, box.Y + 20).ToArgb());
            // Samples ten pixels just inside the left edge on that row. Red values both below 64
            // and above 192 show dark stripes alternating with white.
            int[] middle = Enumerable.Range(box.X + 1, 10).Select(x => (int)At(x, box.Y + 20).R).ToArray();
            Assert.True(middle.Min() < 64 && middle.Max() > 192, string.Join(",", middle));

            // The stripes lean the other way above 180 degrees.
            string[] rows = new[] { Utlities.ANGLE_180, Utlities.ANGLE_270 }.Select(angle =>
            {
                // Each angle repaints box and reads the green channel of the first 20 pixels at y
                // = 15. Differing rows show that the stripe pattern changes between 180 and 270.
                Utlities.FillRectangle(g, box, Color.Red, true, angle);
                return string.Join(",", Enumerable.Range(box.X, 20).Select(x => At(x, box.Y + 5).G));
            }).ToArray();
            Assert.NotEqual(rows[0], rows[1]);
        }

        [Fact]
        public void BordersBoxesAndLinesGoWhereTheSetupSays()
        {
            Utlities.FillRectangle(g, box, Color.Red);
            // With width 4, the border is expected to whiten x = 23 and x = 76, just inside each
            // side edge, while x = 26 keeps the red fill.
            Utlities.DrawBorder(g, box, 4);
            Assert.Equal(Color.White.ToArgb(), At(box.X + 3, box.Y + 20).ToArgb());
            Assert.Equal(Color.White.ToArgb(), At(box.Right - 4, box.Y + 20).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), At(box.X + 6, box.Y + 20).ToArgb());

            Utlities.FillRectangle(g, box, Color.Red);
            // At the centre column x = 50, 270 degrees without the flag whitens the bottom row y =
            // 49. With the flag it whitens the top row instead, and 90 degrees with the flag
            // whitens the bottom again. Refilling before each call keeps one result from hiding
            // another.
            Utlities.DrawCenterBox(g, box, 4, 2, Utlities.ANGLE_270, false);
            Assert.Equal(Color.White.ToArgb(), At(box.X + 30, box.Bottom - 1).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), At(box.X + 30, box.Y).ToArgb());
            Utlities.FillRectangle(g, box, Color.Red);
            Utlities.DrawCenterBox(g, box, 4, 2, Utlities.ANGLE_270, true);
            Assert.Equal(Color.White.ToArgb(), At(box.X + 30, box.Y).ToArgb());
            Utlities.FillRectangle(g, box, Color.Red);
            Utlities.DrawCenterBox(g, box, 4, 2, Utlities.ANGLE_90, true);
            Assert.Equal(Color.White.ToArgb(), At(box.X + 30, box.Bottom - 1).ToArgb());

            // The canvas is cleared so that only the line counts as ink.
            g.Clear(Color.White);
            PageSetup.LeftOffset = 10;
            Utlities.DrawLine(g, box);
            // With LeftOffset 10, the line starts at x = 10, not box.X. It is one pixel high at
            // box's top and spans the first section's width plus one pixel, since a line from x to
            // x + w covers w + 1 pixels.
            Assert.Equal(new Rectangle(10, box.Y, Utlities.GetFirstSectionWidth() + 1, 1), Ink());
        }

        [Fact]
        public void TextIsDrawnInsideItsBox()
        {
            Font font = new Font(FontFamily.GenericSansSerif, 8);
            // Every text helper, whether normal, mirrored, vertically centred or single character,
            // must leave some ink and keep all of it inside box.
            Action[] drawers =
            {
                () => Utlities.PrintText(g, Color.Black, box, font, "Ab\ncd", StringAlignment.Far, true),
                () => Utlities.MirrorText(g, Color.Black, box, font, "Ab\ncd", StringAlignment.Near, Utlities.ANGLE_180, true),
                () => Utlities.CenterVertText(g, Color.Black, box, font, "Abcd"),
                () => Utlities.PrintCharacter(g, Color.Red, box, font, "A", StringAlignment.Center),
                () => Utlities.CenterVertCharacter(g, Color.Red, box, font, "A"),
                () => Utlities.MirrorCharacter(g, Color.Red, box, font, "A", StringAlignment.Center)
            };
            foreach (Action draw in drawers)
            {
                // Clearing on each pass stops ink from the previous drawer counting against this
                // one.
                g.Clear(Color.White);
                draw();
                Rectangle ink = Ink();
                Assert.False(ink.IsEmpty);
                Assert.True(box.Contains(ink), ink.ToString());
            }
        }

        [Fact]
        public void PrintTextDrawsTheFirstLineBold()
        {
            Font font = new Font(FontFamily.GenericSansSerif, 8);
            // The text is drawn once without the bold flag and once with it. Bold must add dark
            // pixels but keep the same overall ink height, so only the stroke weight changes, not
            // the line layout.
            Utlities.PrintText(g, Color.Black, box, font, "Ab\ncd", StringAlignment.Near, false);
            Rectangle plain = Ink();
            int plainInk = InkCount();
            g.Clear(Color.White);
            Utlities.PrintText(g, Color.Black, box, font, "Ab\ncd", StringAlignment.Near, true);
            Assert.True(InkCount() > plainInk);
            Assert.Equal(plain.Height, Ink().Height);
        }

        private int InkCount()
        {
            g.Flush();
            // Counts pixels whose red channel is below 128. Black text counts; the white
            // background does not.
            return Enumerable.Range(0, page.Width * page.Height).Count(i => page.GetPixel(i % page.Width, i / page.Width).R < 128);
        }

        [Fact]
        public void PrintFontSizeFollowsWidthAndLength()
        {
            Font underlined = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold | FontStyle.Underline);
            // Expected sizes by width in mm: for two characters, 7, 12, 16 and 19 give 18, 28, 34
            // and 44, and 25 still gives 44. For three characters the sizes are 16, then 20 for 12
            // and 30. A width of 5 gives 10 in both cases.
            Assert.Equal(new float[] { 18, 28, 34, 44, 44, 10 }, new[] { 7, 12, 16, 19, 25, 5 }.Select(w => Utlities.GetPrintFont(underlined, w, "AB").Size));
            Assert.Equal(new float[] { 16, 20, 20, 10 }, new[] { 7, 12, 30, 5 }.Select(w => Utlities.GetPrintFont(underlined, w, "ABC").Size));
            // Bold is expected to be dropped and underline kept.
            Assert.Equal(FontStyle.Underline, Utlities.GetPrintFont(underlined, 7, "A").Style);
        }

        [Fact]
        public void AlignmentsMapToStringAndMirrorAlignment()
        {
            // The horizontal part of a ContentAlignment picks the StringAlignment. Mirroring swaps
            // left and right, and the expected rows move up one step, with Top staying Top:
            // BottomCenter becomes MiddleCenter.
            Assert.Equal(StringAlignment.Far, Utlities.GetStringAlignment(ContentAlignment.MiddleRight));
            Assert.Equal(StringAlignment.Near, Utlities.GetStringAlignment(ContentAlignment.BottomLeft));
            Assert.Equal(StringAlignment.Center, Utlities.GetStringAlignment(ContentAlignment.TopCenter));
            Assert.Equal(ContentAlignment.TopRight, Utlities.GetMirrorTitleTextAlignment(ContentAlignment.TopLeft));
            Assert.Equal(ContentAlignment.TopLeft, Utlities.GetMirrorTitleTextAlignment(ContentAlignment.MiddleRight));
            Assert.Equal(ContentAlignment.MiddleCenter, Utlities.GetMirrorTitleTextAlignment(ContentAlignment.BottomCenter));
        }

        [Fact]
        public void RotateImageTurnsIntoItsBoundingBox()
        {
            Bitmap image = new Bitmap(100, 50);
            Graphics.FromImage(image).Clear(Color.Blue);
            image.SetPixel(0, 0, Color.Red);

            // Turning the 100 by 50 image by 90 degrees swaps its size to 50 by 100. The top left
            // red pixel ends at the top right, (49, 0), so the turn is clockwise. A turn of 180
            // degrees keeps the size.
            Bitmap turned = Utlities.RotateImage(image, 90);
            Assert.Equal(new Size(50, 100), turned.Size);
            Assert.Equal(Color.Red.ToArgb(), turned.GetPixel(49, 0).ToArgb());
            Assert.Equal(new Size(100, 50), Utlities.RotateImage(image, 180).Size);
            // A null image must throw ArgumentNullException, not return null.
            Assert.Throws<ArgumentNullException>(() => Utlities.RotateImage(null, 90));
        }

        [Fact]
        public void TransformedImageIsGreyOnlyWhenAsked()
        {
            Bitmap image = new Bitmap(4, 4);
            Graphics.FromImage(image).Clear(Color.Red);

            // With true, pure red comes back as a grey with equal channels. With false, the pixel
            // is unchanged.
            Color grey = ((Bitmap)Utlities.GetTransformedImage(image, true)).GetPixel(1, 1);
            Assert.True(grey.R == grey.G && grey.G == grey.B, grey.ToString());
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)Utlities.GetTransformedImage(image, false)).GetPixel(1, 1).ToArgb());
        }
    }
}
