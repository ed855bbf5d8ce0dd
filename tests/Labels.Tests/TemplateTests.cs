/*
 * Exercises the Template Parameters dialog, the label preview, and the paging, lookup and
 * validation helpers against template.xml and DataSource.xml beside the test assembly. The tests
 * share static state in Master and PageSetup, so parallel runs are switched off for the assembly.
 * The constructor reloads the template and clears the label data and page index before every test,
 * so changes a test makes to sections or data do not reach the next one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SollaDex;
using SollaDex.BLL;
using SollaDex.Data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Labels.Tests
{
    public class TemplateTests
    {
        /// <summary>
        /// The path is resolved from the base directory, so the copy deployed with the tests is
        /// read wherever they run.
        /// </summary>
        public static readonly string TemplateFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "template.xml");

        public TemplateTests()
        {
            // Reloading replaces Label_Template, Label_SectionList and Section_Columns, undoing
            // edits that an earlier test made to the sections.
            Master.LoadTemplate(TemplateFile);
            // LoadTemplate leaves these fields alone, so they are reset here.
            Master.Label_Data = null;
            Master.ImportedData = null;
            Master.pageIndex = 0;
        }

        private static frmTemplateParameters ShowDialog(string templatePath)
        {
            frmTemplateParameters form = new frmTemplateParameters();
            // The path is set before Show, in the same order that Program.Main uses before
            // Application.Run.
            form.TemplatePath = templatePath;
            form.Show();
            return form;
        }

        [Fact]
        public void DialogShowsTheLoadedTemplate()
        {
            frmTemplateParameters form = ShowDialog(TemplateFile);
            Control.ControlCollection shown = form.Controls;

            // The path appears as given, and the label name fills Template Type. A mirror effect
            // in the first section gives Double.
            Assert.Equal(TemplateFile, shown["lblTemplate"].Text);
            Assert.Equal("File Folder", shown["lblTemplateType"].Text);
            Assert.Equal("Double", shown["lblFacing"].Text);
            Assert.Equal("No", shown["lblTabsActive"].Text);
            // Ordered by number, not as text; brand 9 is not in DataSource.xml.
            Assert.Equal("Title Text, 40mm\nBarCode, Generic, 50mm\n", shown["lblLeftObjects"].Text);
            Assert.Equal("Month Codes, Acme, 12mm\nColor Flash, Acme, 7mm\n", shown["lblRightObjects"].Text);

            ((Button)shown["btnOK"]).PerformClick();
            // OK must close the dialog and dispose it.
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void DialogFacingIsDecidedByTheFirstSectionAndTabsByAnyBlank()
        {
            // The section list is changed in place before the dialog is shown. With the first
            // section Plain, Facing reads Single.
            Master.Label_SectionList[0].SectionEffectID = (int)Enum_SectionEffect.Plain;
            Master.Label_SectionList[2].SectionEffectID = (int)Enum_SectionEffect.Plain;
            Control.ControlCollection shown = ShowDialog(TemplateFile).Controls;
            Assert.Equal("Single", shown["lblFacing"].Text);
            Assert.Equal("Yes", shown["lblTabsActive"].Text);

            // MirrorCharacter in the first section also gives Double. Section 2 is still Plain
            // here, because the list is not reloaded within a test.
            Master.Label_SectionList[0].SectionEffectID = (int)Enum_SectionEffect.MirrorCharacter;
            Assert.Equal("Double", ShowDialog(TemplateFile).Controls["lblFacing"].Text);
        }

        [Fact]
        public void DialogForANewTemplate()
        {
            // An empty template: an empty path shows New, no sections give Single and No, and a
            // null Section_Columns gives an empty objects list rather than an error.
            Master.Label_Template = new LabelEntity();
            Master.Label_SectionList = new List<LabelSectionEntity>();
            Master.Section_Columns = null;

            Control.ControlCollection shown = ShowDialog(string.Empty).Controls;

            Assert.Equal("New", shown["lblTemplate"].Text);
            Assert.Equal("Single", shown["lblFacing"].Text);
            Assert.Equal("No", shown["lblTabsActive"].Text);
            Assert.Equal(string.Empty, shown["lblLeftObjects"].Text);
        }

        [Fact]
        public void PreviewBuildsRowsAtHalfScaleWithMirrorHalves()
        {
            Panel parent = new Panel();
            // Each row is 35 pixels high at half scale, so two rows stack to 70 and the row named
            // "1" starts at 35.
            Utlities.LoadLabelPreviewTemplate(parent, 2, null, false);

            Assert.Equal(2, parent.Controls.Count);
            Assert.Equal(35 + 35, parent.Height);
            Control row = parent.Controls["1"];
            Assert.Equal(35, row.Top);

            // Mirror Text: the upside down half lies below the section's own label.
            Control textTop = row.Controls.Find("MirrorSection0", false).Single();
            // The first section is 107 wide. Its label fills the upper 16 pixels and the
            // upside-down half fills the next 16.
            MirrorLabel textBottom = row.Controls.OfType<MirrorLabel>().Single();
            Assert.Equal(new Rectangle(0, 0, 107, 16), textTop.Bounds);
            Assert.Equal(new Rectangle(0, 16, 107, 16), textBottom.Bounds);

            // Mirror Character: the halves trade places; the section after it keeps its padding.
            Control characterBottom = row.Controls.Find("MirrorSection1", false).Single();
            // The mirror character's own label sits in the lower half at x = 109, two pixels past
            // the first section. Section2 then starts at 109 + 33 + 2 = 144.
            Assert.Equal(new Rectangle(109, 16, 33, 16), characterBottom.Bounds);
            Assert.Equal(144, row.Controls.Find("Section2", false).Single().Left);
            Assert.Equal(Color.White, row.Controls.Find("Section2", false).Single().BackColor);

            // The expected label number fits the page index times five plus the row: 2 * 5 + 1 =
            // 11.
            Master.pageIndex = 2;
            Assert.Equal(11, Utlities.GetLabelIndex(textBottom));
        }

        [Fact]
        public void MirrorLabelPaintsItsTextUpsideDown()
        {
            // A MirrorLabel is expected to paint upside down, and a plain Label is not.
            Assert.True(WidestInkRowBelowMiddle(new MirrorLabel()));
            Assert.False(WidestInkRowBelowMiddle(new Label()));
        }

        /// <summary>
        /// Renders a 60 by 60 label holding a large T. It checks whether the row with the most dark
        /// pixels lies below the mean of the inked rows. The crossbar is a T's widest row, so it
        /// ends below the middle only when the T is painted upside down.
        /// </summary>
        private static bool WidestInkRowBelowMiddle(Label label)
        {
            Utlities.SetLabelCommonProperties(label, false);
            label.BackColor = Color.White;
            label.Font = new Font(FontFamily.GenericSansSerif, 30);
            label.Text = "T";
            label.Size = new Size(60, 60);
            Bitmap bitmap = new Bitmap(60, 60);
            label.DrawToBitmap(bitmap, new Rectangle(0, 0, 60, 60));
            // ink[y] counts the dark pixels in row y. inkRows keeps only the rows that have any.
            int[] ink = Enumerable.Range(0, 60).Select(y => Enumerable.Range(0, 60).Count(x => bitmap.GetPixel(x, y).R < 128)).ToArray();
            int[] inkRows = Enumerable.Range(0, 60).Where(y => ink[y] > 0).ToArray();
            return Array.IndexOf(ink, ink.Max()) > inkRows.Average();
        }

        [Fact]
        public void PagingCountsWholePagesOfLabels()
        {
            // With no label data there is still one page, and nothing counts as imported.
            Assert.Equal(1, Utlities.GetPageCount());
            Assert.False(Utlities.IsDataImported());

            Master.Label_Data = new DataTable();
            for (int i = 0; i < 60; i++)
            {
                Master.Label_Data.Rows.Add();
            }
            // 60 rows give 3 pages and 64 give 4, so a part page counts as a whole one.
            Assert.Equal(3, Utlities.GetPageCount());
            Assert.Equal(15, Utlities.GetLabelCount());
            for (int i = 0; i < 4; i++)
            {
                Master.Label_Data.Rows.Add();
            }
            Assert.Equal(4, Utlities.GetPageCount());
            // With an argument of 0, the count still comes out as one page.
            Assert.Equal(4, Utlities.GetPageCount(4));
            Assert.Equal(1, Utlities.GetPageCount(0));

            Master.pageIndex = 2;
            // Both numbers fit a page times five plus the row: 2 * 5 + 3 = 13 and 1 * 5 + 3 = 8.
            Assert.Equal(13, Utlities.GetLabelIndex(3));
            Assert.Equal(8, Utlities.GetLabelIndex(1, 3));

            // Setting Master.ImportedData is what makes IsDataImported true.
            Master.ImportedData = Master.Label_Data;
            Assert.True(Utlities.IsDataImported());
        }

        [Fact]
        public void SelectedCharacterTypeIsLookedUpBySectionAndIndex()
        {
            // Section_Columns is searched by section name and column index. In the template,
            // Section1 at index 0 is a Month column. An absent index gives None, and a name
            // containing a quote also gives None rather than an exception.
            Assert.Equal(Enum_CharacterType.Month, Utlities.GetSelectedCharacterType("Section1", 0));
            Assert.Equal(Enum_CharacterType.None, Utlities.GetSelectedCharacterType("Section1", 5));
            Assert.Equal(Enum_CharacterType.None, Utlities.GetSelectedCharacterType("Section'1", 0));
        }

        [Fact]
        public void ContentIsCheckedAgainstTheMinimumInDataSource()
        {
            ContentEntity content = new ContentEntity();
            content.ColumnTypeID = 1;
            content.Content = string.Empty;
            // Column type 1 is expected to have a minimum length of 1 in DataSource.xml. Empty
            // content therefore fails with that number, and one character passes with an empty
            // message.
            Assert.Equal(string.Format(MessageManager.CONTENT_MIN_LENGTH, 1), Utlities.ValidateContent(content));
            content.Content = "A";
            Assert.Equal(string.Empty, Utlities.ValidateContent(content));
        }

        [Fact]
        public void WidthAndMonthEntriesSetTheError()
        {
            ErrorProvider errors = new ErrorProvider();
            ComboBox width = new ComboBox();
            // An empty or zero width fails. The error names the column type by its display name,
            // so "barcode" shows as BarCode.
            foreach (string entry in new[] { "", "0" })
            {
                width.Text = entry;
                errors.Clear();
                Assert.False(Utlities.ValidateWidth(width, errors, "barcode"));
                Assert.Equal(string.Format(MessageManager.COLUMNTYPE_WIDTH_REQUIRED, "BarCode"), errors.GetError(width));
            }
            // The errors are not cleared here, and the text is still "0". The message must
            // therefore be replaced with the one for Title Text.
            Assert.False(Utlities.ValidateWidth(width, errors, "text"));
            Assert.Equal(string.Format(MessageManager.COLUMNTYPE_WIDTH_REQUIRED, "Title Text"), errors.GetError(width));
            width.Text = "40";
            Assert.True(Utlities.ValidateWidth(width, errors, "text"));

            TextBox month = new TextBox();
            // A valid month leaves the error empty. An empty entry or two letters fail with the
            // month message.
            Assert.True(Utlities.ValidateMonth("Jan", errors, month));
            Assert.Equal(string.Empty, errors.GetError(month));
            foreach (string entry in new[] { "", "ja" })
            {
                errors.Clear();
                Assert.False(Utlities.ValidateMonth(entry, errors, month));
                Assert.Equal(MessageManager.MONTH_NAME_VALIDATE, errors.GetError(month));
            }
        }

        [Fact]
        public void KeyFiltersLetThroughTheirCharactersAndBackspace()
        {
            // Handled true means the key is blocked. Digits and backspace pass the number filter,
            // letters and backspace pass the alphanumeric filter, and the rest are blocked.
            Assert.Equal(new[] { false, true, false }, new[] { '5', 'a', '\b' }.Select(c => Handled(Utlities.NumbersInput, c)));
            Assert.Equal(new[] { false, true, false }, new[] { 'a', '-', '\b' }.Select(c => Handled(Utlities.AlphaNumericInput, c)));
        }

        private static bool Handled(Action<KeyPressEventArgs> filter, char key)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(key);
            filter(e);
            return e.Handled;
        }

        [Fact]
        public void LookupsMapNamesAndTypes()
        {
            // An unknown effect name falls back to Blank. Color has no short type name, GetWidth
            // strips the mm suffix, "Text" gets MIN_COLUMN_WIDTH, and "image" gets 1.
            Assert.Equal(Enum_SectionEffect.MirrorText, Utlities.GetColumnEffectId("Mirror Text"));
            Assert.Equal(Enum_SectionEffect.Blank, Utlities.GetColumnEffectId("other"));
            Assert.Equal("Year Codes", Utlities.GetCharacterType(Enum_CharacterType.Year));
            Assert.Equal("Dallavik Farming Color", Utlities.GetCharacterType(Enum_CharacterType.Dallavik));
            Assert.Equal("Month", Utlities.GetCharacterTypeName(Enum_CharacterType.Month));
            Assert.Equal(string.Empty, Utlities.GetCharacterTypeName(Enum_CharacterType.Color));
            Assert.Equal("12", Utlities.GetWidth("12mm"));
            Assert.Equal(Utlities.MIN_COLUMN_WIDTH, Utlities.GetDefaultMinWidth("Text"));
            Assert.Equal(1, Utlities.GetDefaultMinWidth("image"));
        }
    }
}
