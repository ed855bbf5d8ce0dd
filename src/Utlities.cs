/*
 * Shared static helpers for a label designer. They hold default colors, fonts, widths and style
 * keywords, lay out a scaled preview of a label as WinForms panels and labels, and convert between
 * style strings and Font, Color and alignment values. They also do paging math over the imported
 * label data and paint sections, text and images onto a print Graphics with GDI+. Style values
 * travel as delimited strings, with '-' between fields and ',' inside colors and flag lists, so
 * GetFontStyle, GetFont and both GetColor overloads must agree on that layout. Paging and the
 * preview read shared state in Master, the drawing routines read PageSetup, and layout sizes come
 * from appSettings with built-in fallbacks.
 */
using SollaDex.BLL;
using SollaDex.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;
using System.Text;
using dbAutoTrack.BarcodeWriter;
using System.Linq;
using System.Drawing.Imaging;
using System.Configuration;
using dbAutoTrack.BarcodeWriter.WinForm;

namespace SollaDex
{
    /// <summary>
    /// Every member is static or const, so the class carries no per-instance state; the mutable
    /// static fields, such as the default colors and fonts, are shared by every caller.
    /// </summary>
    public class Utlities
    {    
        public static Color CHARACTER_DEFAULT_FORECOLOR = Color.Black;
        public static Color CHARACTER_DEFAULT_BACKCOLOR = Color.Silver;
        /// <summary>
        /// One Font object backs this field for all callers, so disposing it anywhere would break
        /// every later use of the default character font.
        /// </summary>
        public static Font CHARACTER_DEFAULT_FONT = new Font("Microsoft Sans Serif", 10, FontStyle.Bold, GraphicsUnit.Point, 0); 

        public static Color YEAR_DEFAULT_FORECOLOR = Color.Black;
        public static Color YEAR_DEFAULT_BACKCOLOR = Color.Yellow;
        public static Font YEAR_DEFAULT_FONT = new Font("Microsoft Sans Serif", 10, FontStyle.Bold, GraphicsUnit.Point, 0);

        public static Color MONTH_DEFAULT_FORECOLOR =Color.Black;
        public static Color MONTH_DEFAULT_BACKCOLOR =Color.Violet;
        public static Font MONTH_DEFAULT_FONT = new Font("Microsoft Sans Serif", 10, FontStyle.Bold, GraphicsUnit.Point, 0);


        public static Color COLOR_DEFAULT_BACKCOLOR = Color.Orange;
        public static Color TEXT_DEFAULT_BACKCOLOR = Color.White;

        /// <summary>
        /// Static field initializers run once when the type is first used, so this caption is read
        /// from the IndexTitle setting at that moment and the field keeps that value afterwards.
        /// </summary>
        public static string TOOLTIP_TITLETEXT = GetIndexTitle();
        public static string TOOLTIP_COLOR = GetColorTitle();
        
        public const string UNDERSCORE_PRESENT = "Present";
        public const string UNDERSCORE_NONE = "None";

        public const string TOOLTIP_BARCODE = "BarCode";
        public const string TOOLTIP_IMAGE = "Image";
        public const string TOOLTIP_CHARCTER = "Characters";
        public const string TOOLTIP_YEAR = "Year Codes";
        public const string TOOLTIP_MONTH = "Month Codes";
        public const string TOOLTIP_BLANK = "Blank";
        public const string TOOLTIP_DALLAVIK = "Dallavik Farming Color";

        /// <summary>
        /// Seven entries here and eight in the mm list, which also has "25mm", so the same index
        /// names the same width in both lists only up to index 4.
        /// </summary>
        public static string[] CHARATER_COLUMN_WIDTH = { "7", "12", "16", "19", "24", "40", "50" };
        public static string[] CHARATER_COLUMN_WIDTH_MM = { "7mm", "12mm", "16mm", "19mm", "24mm", "25mm", "40mm", "50mm" };

        public const int ANGLE_0 = 0;
        public const int ANGLE_90 = 90;
        public const int ANGLE_180 = 180;
        public const int ANGLE_270 = 270;
        public const int ANGLE_360 = 360;

        public const float WIDTH_PIXELS = 2.5F;

        //Character Effect
        public const string CHARACTERS_ALL = "all";
        public const string CHARACTERS_SINGLE = "single";

        public const string CUSTOM_COLOR_PREFIX = "Custom ";

        // message boxtype
        public const string MESSAGE_ERROR = "Error";
        public const string MESSAGE_INFO = "Info";
        public const string MESSAGE_CONFIRMATION = "Confirmation";

        /// <summary>
        /// In CHARATER_COLUMN_WIDTH, index 4 is "24" and index 2 is "16".
        /// </summary>
        public const int DEFAULT_CHARATER_COLUMN_WIDTHINDEX = 4;
        public const int DEFAULT_YEAR_COLUMN_WIDTHINDEX = 2;

        public const int MIN_CHARACTER_COLUMN_WIDTH = 7;
        /// <summary>
        /// The list starts and ends with a comma so ValidateMonth can look for ",name," and reject
        /// fragments such as "ja" or "an".
        /// </summary>
        public const string MONTH_LIST = ",jan,feb,mar,apr,may,jun,jul,aug,sep,oct,nov,dec,";

        /// <summary>
        /// DEFAULT_COLUMN_WIDTHINDEX 0 selects "40", the same value as MIN_COLUMN_WIDTH.
        /// </summary>
        public static string[] COLUMN_WIDTH = { "40", "41", "42", "43", "44", "45", "46","69","70" };
        public const int DEFAULT_COLUMN_WIDTHINDEX = 0;

        public const int MIN_COLUMN_WIDTH = 40;
        public const int MIN_IMAGE_WIDTH = 10;
      
        public const int INDEX_DEFAULT_WIDTH = 70;
        public const int INDEX_AUS_WIDTH = 84;

        public const int DEFAULT_PREVIEW_LABEL_HEIGHT = 50;
        public const int DEFAULT_PREVIEW_LABEL_WIDTH =20;
        public const int DEFAULT_PREVIEW_LABEL_PADDING = 5;
        public const string DEFAULT_PREVIEW_LABEL_CHARACTER = "!";
        public static Color DEFAULT_PREVIEW_LABEL_COLOR = Color.Blue;

        public static Color DEFAULT_COLUMN_COLOR = Color.White;
        public static Color BLANK_LABEL_COLOR = Color.White;

        /// <summary>
        /// Labels per page; GetLabelIndex and both GetPageCount overloads multiply or divide by it,
        /// so changing it moves every computed label index.
        /// </summary>
        public const int PAGE_SIZE = 5;
        public const int DEFAULT_WINDOW_HEIGHT = 494;

        public const string MILLIMETER_TEXT = "mm";
        #region Text Alighment

        /// <summary>
        /// Spelled "Centre", which GetTitleTextAlignment matches after lowercasing; any other
        /// spelling falls back to TopLeft there.
        /// </summary>
        public static string[] TEXT_ALIGNMENT ={ "Left","Centre", "Right" };
        public const int DEFAULT_ALIGNMENT_INDEX = 0;
        #endregion

        #region Padding
        /// <summary>
        /// '-' separates the fields of a style string such as "Family-Bold,Underline-10", and ','
        /// separates style flags and the R, G and B parts of a color string.
        /// </summary>
        public static char[] SEPERATOR_CHAR = { '-' };
        public static char[] SEPERATOR_CHAR_COLOR = { ',' };
        public const string SEPERATOR_STRING = "-";
        public const string SEPERATOR_STRING_COLOR = ",";
        public static string[] PADDING_POSITION = { "Left", "Right" };
        public const int DEFAULT_PADDING_POSITION_INDEX = 0;
        #endregion

        public const bool DALLAVIK_FARMING_PALLLET = false;

        /// <summary>
        /// Builds count preview rows inside parent. Each row is a Panel named by its row number and
        /// holds one Label per entry of Master.Label_SectionList, all at half the template and
        /// section sizes. GetLabelIndex(Control) later parses that panel name, so it must stay the
        /// plain row number. Sections 100 and 60 wide with horizontal padding 10 give labels at
        /// left 0 (width 50) and left 55 (width 30), and a panel width of 80 + 5 = 85.
        /// </summary>
        public static void LoadLabelPreviewTemplate(Control parent, int count, ContextMenuStrip cmsMenu,bool borderStyle)
        {
            LabelEntity label_Template = Master.Label_Template;
            IList<LabelSectionEntity> sectionList = Master.Label_SectionList;  

            int left = 0;
            int secCount = 0;
            int pWidth = 0;
            int pTop = 0;

            // The per-row counters are reset for each row; pTop is not, because it carries the
            // vertical position from one row to the next.
            for (int i = 0; i < count; i++)
            {
                secCount = 0;
                left = 0;
                pWidth = 0;

                Panel pnlRecord = new Panel();
                pnlRecord.Name = i.ToString();

                //Spacing
                foreach (LabelSectionEntity labelSection in sectionList)
                {
                    Label labelSec = new Label();
                    labelSec.Name = "Section" + secCount;
                    labelSec.Width = labelSection.Width / 2;
                    labelSec.Height = label_Template.Height / 2;
                    // Turns AutoSize off, which has to happen before LoadLabelMirrorSection copies
                    // the size; with AutoSize on, the label would size itself to its text instead
                    // of keeping the width and height set above.
                    SetLabelCommonProperties(labelSec, borderStyle);
                   
                    ////padding
                    pWidth = (secCount * label_Template.HorizantalPadding / 2);
                    // The label's left edge is the sum of earlier section widths plus secCount
                    // times padding divided by 2; left itself adds only widths, and the padding
                    // offset is recomputed from secCount each pass in integer math, so 3 × 5 / 2
                    // gives 7.
                    labelSec.Left = left + pWidth;


                    left = left + labelSec.Width;
                    #region Text Effects

                    // The stored effect ID is cast straight to the enum; an ID that matches no
                    // case leaves the label with the common blue back color and no context menu.
                    switch ((Enum_SectionEffect)labelSection.SectionEffectID)
                    {
                        case Enum_SectionEffect.Blank:
                            labelSec.BackColor = Color.White;
                            break;
                        case Enum_SectionEffect.MirrorCharacter:

                            labelSec.ContextMenuStrip = cmsMenu;

                            // For a mirrored character, a second plain label shares the section
                            // height with the original, and LoadLabelMirrorSection swaps their
                            // tops so the copy takes the upper half.
                            Label labelSec2 = new Label();
                            SetLabelCommonProperties(labelSec2, borderStyle);

                            LoadLabelMirrorSection(labelSec, labelSec2, cmsMenu, true);

                            // Renamed only after LoadLabelMirrorSection copied the name, so the
                            // copy keeps "SectionN" while the original becomes "MirrorSectionN".
                            labelSec.Name = "Mirror" + labelSec.Name;
                            pnlRecord.Controls.Add(labelSec2);
                            break;
                        case Enum_SectionEffect.MirrorText:
                            labelSec.ContextMenuStrip = cmsMenu;

                            // For mirrored text the lower half is a MirrorLabel and the tops are
                            // not swapped, so the original label stays on top.
                            MirrorLabel mirrorLabel = new MirrorLabel();
                            SetLabelCommonProperties(mirrorLabel, borderStyle);

                            LoadLabelMirrorSection(labelSec, mirrorLabel, cmsMenu, false);

                            labelSec.Name = "Mirror" + labelSec.Name;
                            pnlRecord.Controls.Add(mirrorLabel);

                            break;
                        case Enum_SectionEffect.Plain:
                            labelSec.ContextMenuStrip = cmsMenu;
                            break;
                      
                    }
                    #endregion
                    pnlRecord.Controls.Add(labelSec);

                    secCount++;
                }
                // pWidth still holds the last section's padding offset, so the panel is exactly
                // wide enough to reach the right edge of the last label.
                pnlRecord.Width = left + pWidth;
                pnlRecord.Height = label_Template.Height / 2;

                pnlRecord.Top = pTop;

                // The next row starts one half-height plus half the vertical padding lower; height
                // 32 and padding 5 give steps of 16 + 2 = 18.
                pTop = (pTop + label_Template.Height / 2 + (label_Template.VerticalPadding / 2));

                // Every row gets the same width, so setting the parent's width on each pass leaves
                // it equal to any row's width.
                parent.Width = pnlRecord.Width;

                parent.Controls.Add(pnlRecord);
            }
            // The final height includes the half padding that was added after the last row.
            parent.Height = pTop;
        }

        /// <summary>
        /// Splits the label's current height between label and mirrorLabel and copies width, text,
        /// left, AutoSize and back color to the copy. With height 16, both become 8 and the copy's
        /// top is the label's top plus 8. When mirrorcharacter is true the two tops are exchanged,
        /// putting the copy in the upper half. Call it only after the label's size and position are
        /// final, because the copy takes them at this point.
        /// </summary>
        public static void LoadLabelMirrorSection(Label label, Label mirrorLabel, ContextMenuStrip cmsMenu, bool mirrorcharacter)
        {
            mirrorLabel.Name = label.Name;
            mirrorLabel.Width = label.Width;

            mirrorLabel.Height = label.Height / 2;
            label.Height = label.Height / 2;

            mirrorLabel.Text = label.Text;
            mirrorLabel.Top = label.Top + label.Height;
            mirrorLabel.Left = label.Left;
            mirrorLabel.AutoSize = label.AutoSize;
            mirrorLabel.BackColor =label.BackColor;
            mirrorLabel.ContextMenuStrip = cmsMenu;

            if (mirrorcharacter)
            {
                int i = label.Top;
                label.Top = mirrorLabel.Top;
                mirrorLabel.Top = i;
            }
        }

        public static void SetLabelCommonProperties(Label label, bool borderStyle)
        {
            label.AutoSize = false;
            // A fixed light-blue fill for every preview section; LoadLabelPreviewTemplate
            // overwrites it with white for Blank sections.
            label.BackColor = System.Drawing.Color.FromArgb(128, 191, 244);

            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            if (borderStyle)
            {
                label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        /// <summary>
        /// Matches the effect names without regard to case; any unknown text returns Blank, and a
        /// null string throws on ToLower.
        /// </summary>
        public static Enum_SectionEffect GetColumnEffectId(string columnEffect)
        {
            Enum_SectionEffect columnEffectID = Enum_SectionEffect.Blank;

            switch (columnEffect.ToLower())
            {
                case "plain text":
                    columnEffectID = Enum_SectionEffect.Plain;
                    break;
                case "mirror text":
                    columnEffectID = Enum_SectionEffect.MirrorText;
                    break;
                case "mirror character":
                    columnEffectID = Enum_SectionEffect.MirrorCharacter;
                    break;
                case "blank":
                    columnEffectID = Enum_SectionEffect.Blank;
                    break;
            }

            return columnEffectID;
        }

        /// <summary>
        /// Produces the '-'-separated string that GetFont reads back, always bold and size 10; with
        /// underline set the result is "Microsoft Sans Serif-Bold,Underline-10".
        /// </summary>
        public static string GetFontStyle(bool underline)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("Microsoft Sans Serif-");

            if (underline)
            {
                sb.AppendFormat("Bold,Underline-");
            }
            else
            {
                sb.AppendFormat("Bold-");
            }
            sb.Append("10");

            return sb.ToString();
        }

        /// <summary>
        /// Splits the string into family, a comma list of style flags, and size. Fewer than three
        /// fields return an 8-point regular default. Unknown flags are ignored, and Regular adds
        /// nothing because its value is zero. "Microsoft Sans Serif-Bold,Underline-10" gives a
        /// 10-point bold underlined font. float.Parse uses the current culture, so a size such as
        /// "10.5" depends on the decimal separator in effect.
        /// </summary>
        public static Font GetFont(string fontStyle)
        {
            string[] style = fontStyle.Split(SEPERATOR_CHAR);

            if (style.Length > 2)
            {
                FontStyle fStyle = FontStyle.Regular;

                foreach (string styles in style[1].Split(SEPERATOR_CHAR_COLOR))
                {
                    switch (styles.Trim())
                    {
                        case "Bold":
                            fStyle = fStyle | FontStyle.Bold;
                            break;
                        case "Italic":
                            fStyle = fStyle | FontStyle.Italic;
                            break;
                        case "Regular":
                            fStyle = fStyle | FontStyle.Regular;
                            break;
                        case "Strikeout":
                            fStyle = fStyle | FontStyle.Strikeout;
                            break;
                        case "Underline":
                            fStyle = fStyle | FontStyle.Underline;
                            break;
                    }
                }
                return new Font(new FontFamily(style[0]), float.Parse(style[2]), fStyle);
            }
            return new Font(new FontFamily("Microsoft Sans Serif"), 8, FontStyle.Regular);
        }

        /// <summary>
        /// Writes only the R, G and B parts as "R,G,B", so orange becomes "255,165,0"; alpha is
        /// dropped and GetColor(string) returns the color fully opaque.
        /// </summary>
        public static string GetColor(Color color)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}{1}", color.R, SEPERATOR_STRING_COLOR);
            sb.AppendFormat("{0}{1}", color.G, SEPERATOR_STRING_COLOR);
            sb.AppendFormat("{0}", color.B);

            return sb.ToString();
        }

        /// <summary>
        /// Needs at least three comma-separated integers; fewer fields throw
        /// IndexOutOfRangeException, non-numeric parts throw FormatException, and extra fields are
        /// ignored.
        /// </summary>
        public static Color GetColor(string rgb)
        {
            string[] color = rgb.Split(SEPERATOR_CHAR_COLOR);
            return Color.FromArgb(Convert.ToInt32(color[0]), Convert.ToInt32(color[1]), Convert.ToInt32(color[2]));
        }

        /// <summary>
        /// The enum value is used as the index into the split style array; when the array is too
        /// short, BackColor falls back to black and every other effect to white.
        /// </summary>
        public static Color GetTitleColor(string[] styles, Enum_TitleTextEffect effect)
        {
            if (styles.Length > (int)effect)
            {
                return GetColor(styles[(int)effect]);
            }
            else
            {
                if (effect.Equals(Enum_TitleTextEffect.BackColor))
                {
                    return Color.Black;
                }
                else
                {
                    return Color.White;
                }
            }
        }

        /// <summary>
        /// Returns a new barcode control with a margin of 1 on each side, a white surrounding
        /// border, a bar height of 5 and the code text shown; the caller owns the control.
        /// </summary>
        public static BarcodeWinControl CreateBarcode()
        {
            BarcodeWinControl barcode = new BarcodeWinControl();
            barcode.BarHeight = 5;
            barcode.BorderStyle = dbAutoTrack.BarcodeWriter.BorderStyle.Surround;
            barcode.BorderColor = Color.White;
            barcode.BottomMargin = 1;
            barcode.LeftMargin = 1;
            barcode.TopMargin = 1;
            barcode.RightMargin = 1;
            barcode.CodeTextVisible = true;
            return barcode;
        }

        /// <summary>
        /// An exact, case-sensitive match: only "Code128" gives Code128, and every other string,
        /// null included, gives Code128A.
        /// </summary>
        public static BarCodeType GetBarcodeType(string barcodeType)
        {
            BarCodeType type = BarCodeType.Code128A;
            switch (barcodeType)
            {
                case "Code128":
                    type = BarCodeType.Code128;
                    break;
            }
            return type;
        }

        /// <summary>
        /// Reads the sixth '-'-separated field and returns true only when it says "true" in any
        /// case; strings with fewer fields return false.
        /// </summary>
        public static bool IsMirrorLabel(string texteffect)
        {
            string[] effects = texteffect.Split(SEPERATOR_CHAR);
            if (effects.Length > 5)
            {
                if (effects[5].ToLower().Equals("true"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Text and barcode columns get MIN_COLUMN_WIDTH (40); characters, color, image and any
        /// unknown type get 1.
        /// </summary>
        public static int GetDefaultMinWidth(string columnType)
        {
            int width = 1;
            switch (columnType.ToLower())
            {
                case "text":
                    width = Utlities.MIN_COLUMN_WIDTH;
                    break;
                case "characters":
                    width = 1;
                    break;
                case "color":
                    width = 1;
                    break;
                case "image":
                    width = 1;
                    break;
                case "barcode":
                    width = Utlities.MIN_COLUMN_WIDTH;
                    break;
            }
            return width;
        }

        /// <summary>
        /// True as soon as Master.ImportedData has been assigned, whatever it holds.
        /// </summary>
        public static bool IsDataImported()
        {
            if (Master.ImportedData != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the charactertypeid of the Master.Section_Columns row for this section and
        /// column, or None when no row matches. Single quotes are doubled because the ID goes
        /// inside a quoted DataTable.Select filter. A null ID is formatted as an empty string. When
        /// several rows match, only the first is read.
        /// </summary>
        public static Enum_CharacterType GetSelectedCharacterType(string sectionId, int columnIndex)
        {
            string safeSectionId = sectionId == null ? sectionId : ReplaceSpecialChars(sectionId);
            DataRow[] rows = Master.Section_Columns.Select(string.Format("Sectionid='{0}' and index = '{1}'", safeSectionId, columnIndex));
            if (rows.Length > 0)
            {
                return (Enum_CharacterType)(Convert.ToInt32(rows[0]["charactertypeid"]));
            }
            return Enum_CharacterType.None;
        }

        /// <summary>
        /// Returns the formatted message when the content is shorter than the column type's minimum
        /// and an empty string otherwise, so callers treat an empty result as valid.
        /// </summary>
        public static string ValidateContent(ContentEntity contentEntity)
        {
            ColumnTypeEntity columnType = DataSourceManager.GetColumnType(contentEntity.ColumnTypeID);
            if (contentEntity.Content.Length < columnType.MinContentWidth)
            {
                return string.Format(MessageManager.CONTENT_MIN_LENGTH, columnType.MinContentWidth);
            }

            return string.Empty;
        }

        /// <summary>
        /// KeyPress filter for digits; (char)8 is backspace, kept so the user can still delete, and
        /// setting Handled to true discards any other key.
        /// </summary>
        public static void NumbersInput(KeyPressEventArgs e)
        {
            string d = "0123456789" + (char)8;
            if (d.Contains(e.KeyChar))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// The same filter with ASCII letters added; spaces, punctuation and accented letters are
        /// discarded.
        /// </summary>
        public static void AlphaNumericInput(KeyPressEventArgs e)
        {
            string d = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz" + (char)8;
            if (d.Contains(e.KeyChar))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Turns a row on the current page into a label index: with PAGE_SIZE 5, page 2 row 3 is
        /// label 13.
        /// </summary>
        public static int GetLabelIndex(int rowIndex)
        {
            return (PAGE_SIZE * Master.pageIndex) + rowIndex;
        }
        public static int GetLabelIndex(int pageIndex,int rowIndex)
        {
            return (PAGE_SIZE * pageIndex) + rowIndex;
        }
        /// <summary>
        /// Takes the row number from the parent panel's Name, which LoadLabelPreviewTemplate sets;
        /// a parent whose name is not numeric makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public static int GetLabelIndex(Control section)
        {
            return (PAGE_SIZE * Master.pageIndex) + Convert.ToInt32(section.Parent.Name);
        }

        /// <summary>
        /// Counts label slots across all pages, including empty slots on the last page; 12 labels
        /// give 3 pages and 15 slots.
        /// </summary>
        public static int GetLabelCount()
        {
            return GetPageCount() * PAGE_SIZE;
        }

        /// <summary>
        /// Labels are data rows divided by section-column rows, then pages are labels divided by
        /// PAGE_SIZE, plus one page for any remainder. For 36 data rows and 3 columns that is 12
        /// labels, 12 / 5 = 2 with remainder 2, so 3 pages. With no data or no columns it still
        /// returns 1, so there is always at least one page.
        /// </summary>
        public static int GetPageCount()
        {
            if (Master.Label_Data != null && Master.Label_Data.Rows.Count > 0 && Master.Section_Columns.Rows.Count > 0)
            {
                int count = Master.Label_Data.Rows.Count / Master.Section_Columns.Rows.Count;
                int result = count / PAGE_SIZE;
                int remainder = count % PAGE_SIZE;
                if (remainder.CompareTo(0).Equals(1))
                {
                    result += 1;
                }
                return result;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// The same paging as GetPageCount(), with the column count supplied by the caller instead
        /// of read from Master.Section_Columns.
        /// </summary>
        public static int GetPageCount(int columncount)
        {
            if (Master.Label_Data != null && Master.Label_Data.Rows.Count > 0 && columncount > 0)
            {
                int count = Master.Label_Data.Rows.Count / columncount;
                int result = count / PAGE_SIZE;
                int remainder = count % PAGE_SIZE;
                if (remainder.CompareTo(0).Equals(1))
                {
                    result += 1;
                }
                return result;
            }
            else
            {
                return 1;
            }
        }
       
        /// <summary>
        /// Doubles single quotes for use inside a quoted DataTable filter, so a'b becomes a''b; a
        /// null value throws.
        /// </summary>
        public static string ReplaceSpecialChars(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// The enum value indexes the style array, and the field must read "True" or "False" in any
        /// case; other text throws FormatException, and a missing field gives false.
        /// </summary>
        public static bool GetCharacterEffect(string[] styles, Enum_CharacterEffect effect)
        {
            if (styles.Length > (int)effect)
            {
                return Convert.ToBoolean(styles[(int)effect]);
            }
            return false;
        }
        public static bool GetTitleTextEffect(string[] styles, Enum_TitleTextEffect effect)
        {
            if (styles.Length > (int)effect)
            {
                return Convert.ToBoolean(styles[(int)effect]);
            }
            return false;
        }

        /// <summary>
        /// Maps "left", "centre" and "right" from TEXT_ALIGNMENT, ignoring case, to the top row of
        /// ContentAlignment; a missing or unknown value gives TopLeft.
        /// </summary>
        public static ContentAlignment GetTitleTextAlignment(string[] styles, Enum_TitleTextEffect effect)
        {
            ContentAlignment align = ContentAlignment.TopLeft;
            if (styles.Length > (int)effect)
            {
                switch (styles[(int)effect].ToLower())
                {
                    case "left":
                        align = ContentAlignment.TopLeft;
                        break;
                    case "centre":
                        align = ContentAlignment.TopCenter;
                        break;
                    case "right":
                        align = ContentAlignment.TopRight;
                        break;
                }
            }
            return align;
        }

        /// <summary>
        /// Keeps only the horizontal part for a StringFormat: left alignments become Near, centers
        /// Center and right alignments Far, and the vertical part is dropped.
        /// </summary>
        public static StringAlignment GetStringAlignment(ContentAlignment contentAlignment)
        {
            StringAlignment strAlignment = StringAlignment.Center;
            switch (contentAlignment)
            {
                case ContentAlignment.BottomCenter:
                    strAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                    strAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.BottomRight:
                    strAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.MiddleCenter:
                    strAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleLeft:
                    strAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleRight:
                    strAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.TopCenter:
                    strAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopLeft:
                    strAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    strAlignment = StringAlignment.Far;
                    break;
            }
            return strAlignment;
        }

        /// <summary>
        /// Left and right alignments trade places and the results move to the top row; BottomCenter
        /// and MiddleCenter give MiddleCenter, and TopCenter stays as it is.
        /// </summary>
        public static ContentAlignment GetMirrorTitleTextAlignment(ContentAlignment contentAlignment)
        {
            ContentAlignment align = ContentAlignment.TopLeft;
            switch (contentAlignment)
            {
                case ContentAlignment.BottomCenter:
                    align = ContentAlignment.MiddleCenter;
                    break;
                case ContentAlignment.BottomLeft:
                    align = ContentAlignment.TopRight;
                    break;
                case ContentAlignment.BottomRight:
                    align = ContentAlignment.TopLeft;
                    break;
                case ContentAlignment.MiddleCenter:
                    align = ContentAlignment.MiddleCenter;
                    break;
                case ContentAlignment.MiddleLeft:
                    align = ContentAlignment.TopRight;
                    break;
                case ContentAlignment.MiddleRight:
                    align = ContentAlignment.TopLeft;
                    break;
                case ContentAlignment.TopCenter:
                    align = ContentAlignment.TopCenter;
                    break;
                case ContentAlignment.TopLeft:
                    align = ContentAlignment.TopRight;
                    break;
                case ContentAlignment.TopRight:
                    align = ContentAlignment.TopLeft;
                    break;
            }
            return align;
        }
        /// <summary>
        /// Strips the unit, turning "24mm" into "24" so that the result can be parsed as a number.
        /// </summary>
        public static string GetWidth(string mmwidth)
        {
            return mmwidth.Replace(MILLIMETER_TEXT, "");
        }

        /// <summary>
        /// Gives the tooltip caption for a character type; Color uses the configurable
        /// TOOLTIP_COLOR, and types without a case give an empty string.
        /// </summary>
        public static string GetCharacterType(Enum_CharacterType characterType)
        {
            string name = string.Empty;
            switch (characterType)
            {
                case Enum_CharacterType.Character:
                    name = TOOLTIP_CHARCTER;
                    break;
                case Enum_CharacterType.Month:
                    name = TOOLTIP_MONTH;
                    break;
                case Enum_CharacterType.Year:
                    name = TOOLTIP_YEAR;
                    break;
                case Enum_CharacterType.Color:
                    name = TOOLTIP_COLOR;
                    break;
                case Enum_CharacterType.Dallavik:
                    name = TOOLTIP_DALLAVIK;
                    break;
            }
            return name;
        }


        /// <summary>
        /// Only Character, Month and Year have names; every other type, Color included, gives an
        /// empty string.
        /// </summary>
        public static string GetCharacterTypeName(Enum_CharacterType characterType)
        {
            string name = string.Empty;
            switch (characterType)
            {
                case Enum_CharacterType.Character:
                    name = "Character";
                    break;
                case Enum_CharacterType.Month:
                    name = "Month";
                    break;
                case Enum_CharacterType.Year:
                    name = "Year";
                    break;
            }
            return name;
        }

        /// <summary>
        /// Flags the combo box when its text is empty or parses to zero; non-numeric text makes
        /// Convert.ToInt32 throw FormatException instead of returning false. The error names the
        /// title-text caption for "text", "BarCode" for "barcode" and nothing for other types, and
        /// this check on columnType is case-sensitive. A true result leaves any earlier error on
        /// the provider in place.
        /// </summary>
        public static bool ValidateWidth(ComboBox cb, ErrorProvider epMessage, string columnType)
        {
            bool isError = false;
            if (cb.Text.Length.Equals(0))
            {
                isError = true;
            }
            else if (Convert.ToInt32(cb.Text).Equals(0))
            {
                isError = true;
            }

            if (isError)
            {
                string colName = string.Empty;

                if (columnType.Equals("text"))
                {
                    colName = TOOLTIP_TITLETEXT;
                }
                else if (columnType.Equals("barcode"))
                {
                    colName = TOOLTIP_BARCODE;
                }
                epMessage.SetError(cb, string.Format(MessageManager.COLUMNTYPE_WIDTH_REQUIRED, colName));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lowercases the input and wraps it in commas, so "Jan" passes while "ja" and an empty
        /// string fail; a null month throws.
        /// </summary>
        public static bool ValidateMonth(string month, ErrorProvider epMessage, Control control)
        {
            if (!MONTH_LIST.Contains("," + month.ToLower() + ","))
            {
                epMessage.SetError(control, MessageManager.MONTH_NAME_VALIDATE);
                return false;
            }
            return true;
        }
        
        public static Rectangle DrawRectangle(int x, int y, int width, int height)
        {
            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// Draws and fills a white box of width × height, centered horizontally in rectangle. For
        /// angles above 180 it sits on the bottom edge, otherwise on the top edge, and mirror flips
        /// that choice. With Y 10, rectangle height 32 and box height 2, the bottom placement gives
        /// a top of 40. The halves use integer division: a rectangle width of 25 and a box width of
        /// 4 give X + 12 - 2.
        /// </summary>
        public static void DrawCenterBox(Graphics g, Rectangle rectangle, int width, int height, int angle, bool mirror)
        {
            float top = 0;
            if (angle > ANGLE_180)
            {
                top = rectangle.Y + rectangle.Height - height;
                if (mirror)
                {
                    top = rectangle.Y;
                }
            }
            else
            {
                top = rectangle.Y;
                if (mirror)
                {
                    top = rectangle.Y + rectangle.Height - height;
                }
            }
            Pen borderPen = new Pen(Color.White, 0.1F);
            g.DrawRectangle(borderPen, rectangle.X + rectangle.Width / 2 - width / 2, top, width, height);
            Brush bush = new SolidBrush(Color.White);
            g.FillRectangle(bush, rectangle.X + rectangle.Width / 2 - width / 2, top, width, height);
            borderPen.Dispose();
            bush.Dispose();
        }

        /// <summary>
        /// Paints two white strips of the given width along the left and right edges at full
        /// height; width 4 on a 100-wide rectangle at X 0 covers 0 to 4 and 96 to 100.
        /// </summary>
        public static void DrawBorder(Graphics g, Rectangle rectangle, int width)
        {
            Pen borderPen = new Pen(Color.White, 0.1F);
            Brush bush = new SolidBrush(Color.White);
            Rectangle r1 = new Rectangle(rectangle.X, rectangle.Y, width, rectangle.Height);
            g.DrawRectangle(borderPen, r1);
            g.FillRectangle(bush, r1);
            Rectangle r2 = new Rectangle(rectangle.X + rectangle.Width - width, rectangle.Y, width, rectangle.Height);
            g.DrawRectangle(borderPen, r2);
            g.FillRectangle(bush, r2);
            borderPen.Dispose();
            bush.Dispose();
        }

        /// <summary>
        /// Draws a black rule at r.Y starting from PageSetup.LeftOffset; its length comes from the
        /// FirstSectionWidth setting, 214 by default.
        /// </summary>
        public static void DrawLine(Graphics g, Rectangle r)
        {
            Pen borderPen = new Pen(Color.Black, 0.1F);
            g.DrawLine(borderPen, PageSetup.LeftOffset, r.Y, PageSetup.LeftOffset + GetFirstSectionWidth(), r.Y);
            borderPen.Dispose();
        }

        /// <summary>
        /// Fills r with the color, or with diagonal stripes when stripped is true. The stripes are
        /// white over the color, or black when the color is exactly white, so they always show.
        /// They lean forward for angles above 180 and backward at 180 or less. The outline is drawn
        /// only while PageSetup.PrintGuideLines is on.
        /// </summary>
        public static void FillRectangle(Graphics g, Rectangle r, Color color, bool stripped, int angle)
        {
            Brush bush = new SolidBrush(color);

            if (stripped)
            {
                Color foreColor = System.Drawing.Color.White; //dark colour WHITE FORE 
                if (color.ToArgb().Equals(foreColor.ToArgb()))
                    foreColor = System.Drawing.Color.Black; //white colour DARK FORE
                HatchStyle hatchStyle = HatchStyle.ForwardDiagonal;
                if (angle <= ANGLE_180)
                {
                    hatchStyle = HatchStyle.BackwardDiagonal;
                }
                // The solid brush is disposed before it is replaced, so only the hatch brush is
                // left to dispose at the end.
                bush.Dispose();
                bush = new HatchBrush(hatchStyle, foreColor, color);
            }
            Pen borderPen = new Pen(System.Drawing.Color.Black, 0.01F);
            g.FillRectangle(bush, r);
            if (PageSetup.PrintGuideLines)
            {
                g.DrawRectangle(borderPen, r);
            }
            borderPen.Dispose();
            bush.Dispose();
        }

        /// <summary>
        /// A solid fill without stripes, with the same guide-line rule as the striped overload.
        /// </summary>
        public static void FillRectangle(Graphics g, Rectangle r, Color color)
        {
            Brush bush = new SolidBrush(color);

            Pen borderPen = new Pen(System.Drawing.Color.Black, 0.01F);
            g.FillRectangle(bush, r);
            if (PageSetup.PrintGuideLines)
            {
                g.DrawRectangle(borderPen, r);
            }
            borderPen.Dispose();
            bush.Dispose();
        }

        /// <summary>
        /// Draws str centered on r: x is the middle of r and the alignment is applied around it,
        /// while y puts the middle of the measured text height on the middle of r. The text is
        /// drawn twice at the same spot, first in color with a heavier condensed bold font and then
        /// in black with f on top, so the color shows only where the heavier glyphs reach past f's.
        /// Resetting the transform makes the coordinates page coordinates, and Restore brings back
        /// the caller's transform.
        /// </summary>
        public static void PrintCharacter(Graphics g, Color color, Rectangle r, Font f, string str, System.Drawing.StringAlignment alignment)
        {
            GraphicsState ss = g.Save();
            g.ResetTransform();

            StringFormat sf = new StringFormat();
            sf.Alignment = alignment;

            SizeF size = g.MeasureString(str, f);
            int startLeft = r.X + r.Width / 2;
            // With r.Y 0, height 40 and a measured height of 21.6, the top is 20 - (int)10.8 = 10.
            int startTop = r.Y + r.Height / 2 - (int)(size.Height / 2);

            //////// a more thick font for printing
            System.Drawing.Font font = new System.Drawing.Font("Helvetica LT Condensed", f.Size, System.Drawing.FontStyle.Bold); 

            Brush brush = new SolidBrush(color);
            g.DrawString(str, font, brush, startLeft, startTop, sf);

            g.DrawString(str, f, Brushes.Black, startLeft, startTop, sf);

            g.Restore(ss);
            font.Dispose();
            brush.Dispose();
            sf.Dispose();
        }

        /// <summary>
        /// Draws str inside r with an inset of 2: the top always moves down, and left or right
        /// moves with the alignment, while Center moves only the top. With heighlight set, the text
        /// up to the first newline is drawn bold in its own band and the rest is drawn from the
        /// same top. Because the remainder keeps its leading newline, its first line is empty and
        /// its text starts below the bold line, so "Lot\nA1" shows a bold "Lot" above "A1". Text
        /// without a newline is drawn entirely in bold.
        /// </summary>
        public static void PrintText(Graphics g, Color color, Rectangle r, Font f, string str, System.Drawing.StringAlignment alignment, bool heighlight)
        {          
            GraphicsState ss = g.Save();
            g.ResetTransform();

            int left = r.X;
            int top = r.Y;
          
            switch (alignment)
            {
                case System.Drawing.StringAlignment.Center:
                    top = top + 2;
                    break;                 
                case System.Drawing.StringAlignment.Far:
                    left = left - 2;
                    top = top + 2;
                    break;
                case System.Drawing.StringAlignment.Near:
                    left = left + 2;
                    top = top + 2;
                    break;
            } 

            RectangleF rect1 = new RectangleF(left, top, r.Width, r.Height);

            StringFormat sf = new StringFormat();
            sf.Alignment = alignment;
            Brush brush = new SolidBrush(color);

            if (heighlight)
            {
                string rect1String = string.Empty;
                if (str.Contains("\n"))
                {
                    rect1String = str.Substring(0, str.IndexOf("\n"));
                    str = str.Substring(str.IndexOf("\n"));
                }
                else
                {
                    rect1String = str;
                    str = string.Empty;
                }

                Font f1 = new Font(f.FontFamily.Name, f.Size, f.Style | FontStyle.Bold);
                
                SizeF size1 = g.MeasureString(rect1String, f1);

                RectangleF rect11 = new RectangleF(left,top, r.Width, size1.Height);
                g.DrawString(rect1String, f1, brush, rect11, sf);
                f1.Dispose();

                // Only the height is reduced by the bold line; the top stays where it is, and the
                // leading newline in the remainder does the downward shift.
                rect1 = new RectangleF(left, top, r.Width, r.Height - size1.Height);
            }

                 
            g.DrawString(str, f, brush, rect1, sf);


            g.Restore(ss);
            brush.Dispose();
            sf.Dispose();
        }



        /// <summary>
        /// Draws str turned 270 degrees, reading bottom to top, and centered in r; the top
        /// expression works out to r.Y. After the turn the text's height lies across and its width
        /// lies along r, so x steps back half the measured height and y steps down half the
        /// measured width to reach the start of the text. For r at (0,0,20,100) and text measuring
        /// 40 by 10, the origin is (5, 70) and the text runs up to y 30 across x 5 to 15.
        /// </summary>
        public static void CenterVertText(Graphics g, Color color, Rectangle r, Font f, string str)
        {
            GraphicsState ss = g.Save();
            g.ResetTransform();

            int top = r.Y + r.Y + r.Height - (r.Y + r.Height);

            Rectangle rotatedR = new Rectangle(r.X, top, r.Width, r.Height);

            SizeF size = g.MeasureString(str, f);
            int x = rotatedR.X + rotatedR.Width / 2 - (int)(size.Height / 2);
            int y = rotatedR.Y + rotatedR.Height / 2 + (int)(size.Width / 2);

            g.TranslateTransform(x, y);   //points      
            g.RotateTransform(ANGLE_270);
            Brush brush = new SolidBrush(color);
            g.DrawString(str, f, brush, 0, 0);
            g.Restore(ss);
            brush.Dispose();
        }

        /// <summary>
        /// Uses the same turned placement as CenterVertText, measured with f, and the two-layer
        /// drawing of PrintCharacter: the colored heavier font first, then black f on top.
        /// </summary>
        public static void CenterVertCharacter(Graphics g, Color color, Rectangle r, Font f, string str)
        {
            GraphicsState ss = g.Save();
            g.ResetTransform();

            int top = r.Y + r.Y + r.Height - (r.Y + r.Height);

            Rectangle rotatedR = new Rectangle(r.X, top, r.Width, r.Height);

            SizeF size = g.MeasureString(str, f);
            int x = rotatedR.X + rotatedR.Width / 2 - (int)(size.Height / 2);
            int y = rotatedR.Y + rotatedR.Height / 2 + (int)(size.Width / 2);

            g.TranslateTransform(x, y);

            g.RotateTransform(ANGLE_270);

            ////font for printing
            System.Drawing.Font font = new System.Drawing.Font("Helvetica LT Condensed", f.Size, System.Drawing.FontStyle.Bold); 
            Brush brush = new SolidBrush(color);
            g.DrawString(str, font, brush, 0, 0);

            g.DrawString(str, f, Brushes.Black, 0, 0);

            g.Restore(ss);
            font.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// Draws str upside down. The origin is at the horizontal middle of r and at r.Y plus
        /// r.Height (the bottom edge for even heights), and after the 180-degree turn the local x
        /// runs right to left and local y runs up the page. The text therefore hangs upward from
        /// the bottom edge, 2 above it. Far puts the anchor at local x r.Width / 2 - 2, which is 2
        /// inside the left edge on the page, and Near mirrors that to the right; for width 100 the
        /// offset is 48. With heighlight set, the first line is split off as in PrintText, and both
        /// parts are drawn from the same point.
        /// </summary>
        public static void MirrorText(Graphics g, Color color, Rectangle r, Font f, string str, System.Drawing.StringAlignment alignment, int angle, bool heighlight)
        {
            GraphicsState ss = g.Save();

            g.ResetTransform();

            int top = r.Y + r.Height / 2;

            Rectangle actualR = new Rectangle(r.X, top, r.Width, r.Height);

            int x = actualR.X + actualR.Width / 2;
            int y = actualR.Y + actualR.Height / 2;

            int left = 0;
            int pad = 0;

            switch (alignment)
            {
                case System.Drawing.StringAlignment.Center:
                    pad = 2;
                    break;
                case System.Drawing.StringAlignment.Far:
                    left = r.Width / 2 - 2;
                    pad = 2;
                    break;
                case System.Drawing.StringAlignment.Near:
                    left = -r.Width / 2 + 2;
                    pad = 2;
                    break;
            }


            StringFormat sf = new StringFormat();
            sf.Alignment = alignment;
            Brush brush = new SolidBrush(color);

            g.TranslateTransform(x, y);
            g.RotateTransform(ANGLE_180);


            if (heighlight)
            {
                string rect1String = string.Empty;
                if (str.Contains("\n"))
                {
                    rect1String = str.Substring(0, str.IndexOf("\n"));
                    str = str.Substring(str.IndexOf("\n"));
                }
                else
                {
                    rect1String = str;
                    str = string.Empty;
                }

                Font f1 = new Font(f.FontFamily.Name, f.Size, f.Style | FontStyle.Bold);

                g.DrawString(rect1String, f1, brush, left, pad, sf);
                f1.Dispose();
            }


            g.DrawString(str, f, brush, left, pad, sf);

            g.Restore(ss);
            brush.Dispose();
            sf.Dispose();
        }

        /// <summary>
        /// Draws an upside-down character centered in r. The origin is at the bottom middle as in
        /// MirrorText, and the local y offset of r.Height / 2 minus half the text height, measured
        /// up the page, puts the text's middle on r's middle. With r.Y 0, height 40 and a text
        /// height of 20, the offset is 10 and the glyph spans y 10 to 30. The colored and black
        /// layers are drawn as in PrintCharacter.
        /// </summary>
        public static void MirrorCharacter(Graphics g, Color color, Rectangle r, Font f, string str, System.Drawing.StringAlignment alignment)
        {
            GraphicsState ss = g.Save();

            g.ResetTransform();

            int top = r.Y + r.Height / 2;

            Rectangle actualR = new Rectangle(r.X, top, r.Width, r.Height);

            SizeF size = g.MeasureString(str, f);

            int x = actualR.X + actualR.Width / 2;
            int y = actualR.Y + actualR.Height / 2;


            StringFormat sf = new StringFormat();
            sf.Alignment = alignment;

            g.TranslateTransform(x, y);
            g.RotateTransform(ANGLE_180);

            ////font for printing
            System.Drawing.Font font = new System.Drawing.Font("Helvetica LT Condensed", f.Size, System.Drawing.FontStyle.Bold); 
            Brush brush = new SolidBrush(color);
            // The measured height is cast to int before it is halved, so 21.6 becomes 21 and then
            // 10.
            g.DrawString(str, font, brush, 0, r.Height / 2 - (int)size.Height / 2, sf);

            g.DrawString(str, f, Brushes.Black, 0, r.Height / 2 - (int)size.Height / 2, sf);

            g.Restore(ss);
            font.Dispose();
            brush.Dispose();
            sf.Dispose();
        }

        /// <summary>
        /// Returns a new bitmap sized to the bounding box of image turned by angle degrees,
        /// clockwise on screen for positive angles. A null image throws ArgumentNullException. The
        /// caller owns the returned bitmap.
        /// </summary>
        public static System.Drawing.Bitmap RotateImage(Image image, float angle)
        {
            if (image == null)
                throw new ArgumentNullException("image");

            double ww = image.Width;
            double hh = image.Height;

            double theta = angle * System.Math.PI / 180;

            // Negative angles are raised by whole turns until they are not negative, so the
            // quadrant tests below can compare against 0 to 2π.
            double vc = theta;
            while (vc < 0)
                vc = vc + 2 * System.Math.PI;


            double sinTheta, cosTheta, smallW, smallH;

            // Both branches build the same bounding box, width = |cos|·w + |sin|·h and height =
            // |sin|·w + |cos|·h, and differ only in which variables hold the terms. For a 100 × 50
            // image at 30 degrees the box is about 111.6 by 93.3.
            if ((vc >= 0 && vc < System.Math.PI / 2) || (vc >= System.Math.PI && vc < 3 * System.Math.PI / 2))
            {
                cosTheta = System.Math.Abs(System.Math.Sin(theta)) * ww;
                sinTheta = System.Math.Abs(System.Math.Cos(theta)) * ww;

                smallW = System.Math.Abs(System.Math.Cos(theta)) * hh;
                smallH = System.Math.Abs(System.Math.Sin(theta)) * hh;
            }
            else
            {
                sinTheta = System.Math.Abs(System.Math.Sin(theta)) * hh;
                cosTheta = System.Math.Abs(System.Math.Cos(theta)) * hh;

                smallW = System.Math.Abs(System.Math.Sin(theta)) * ww;
                smallH = System.Math.Abs(System.Math.Cos(theta)) * ww;
            }

            double w = sinTheta + smallH;
            double h = smallW + cosTheta;

            // Rounded up so the turned corners are never clipped by one pixel, once the noise of
            // sin and cos (cos 90 degrees is not exactly 0) is rounded off.
            int inWidth = (int)System.Math.Ceiling(System.Math.Round(w, 6));
            int inHeight = (int)System.Math.Ceiling(System.Math.Round(h, 6));

            var bmpResult = new System.Drawing.Bitmap(inWidth, inHeight);
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmpResult))
            {
                System.Drawing.Point[] rotationPoints;
                // DrawImage with three points maps the source's upper-left, upper-right and
                // lower-left corners onto them, and each quadrant lists where those corners of the
                // turned image touch the box edges. At 0 degrees a 100 × 50 image gets (0,0),
                // (100,0) and (0,50), an unturned copy.
                if (vc >= 0 && vc < System.Math.PI / 2)
                {
                    rotationPoints = new System.Drawing.Point[]
                        {
                             new System.Drawing.Point((int)smallH, 0),
                             new System.Drawing.Point(inWidth, (int)cosTheta),
                             new System.Drawing.Point(0, (int)smallW)
                        };

                }
                else if (vc >= System.Math.PI / 2 && vc < System.Math.PI)
                {
                    rotationPoints = new System.Drawing.Point[]
                        {
                             new System.Drawing.Point(inWidth, (int)cosTheta),
                             new System.Drawing.Point((int)sinTheta, inHeight),
                             new System.Drawing.Point((int)smallH, 0)
                        };
                }
                else if (vc >= System.Math.PI && vc < 3 * System.Math.PI / 2)
                {
                    rotationPoints = new System.Drawing.Point[] {  new System.Drawing.Point((int)sinTheta, inHeight),
                                                new System.Drawing.Point(0, (int)smallW) ,
                                                new System.Drawing.Point(inWidth, (int)cosTheta)};
                }
                else
                {
                    rotationPoints = new System.Drawing.Point[] {new System.Drawing.Point(0,(int)smallW) ,
                                                     new System.Drawing.Point((int)smallH,0),
                                                     new System.Drawing.Point((int)sinTheta,inHeight)};
                }

                g.DrawImage(image,
                    rotationPoints);
            }

            return bmpResult;
        }  
         
        /// <summary>
        /// Picks a print size from the column width and text length. Up to two characters gets
        /// large glyphs (18 to 44), and longer text gets 16 or 20. Other widths keep 10 as the
        /// size.
        /// </summary>
        public static Font GetPrintFont(Font font ,int columnWidth,string text)
        {
            int fontSize = 10;

            // Text of three or more characters takes the smaller sizes so that it fits across the
            // column.
            if (text.Length > 2)
            {
                switch (columnWidth)
                {
                    case (int)Options.Enum_ColumnWidth.Width_7mm:
                         fontSize = 16;
                         break;
                    case (int)Options.Enum_ColumnWidth.Width_12mm:
                         fontSize = 20;
                         break;
                }

                // Runs after the switch and compares the enum's numeric values, so every width
                // from the 16mm value up ends at 20.
                if (columnWidth >= (int)Options.Enum_ColumnWidth.Width_16mm)
                {
                    fontSize = 20;
                } 
            }
            else
            {
                switch (columnWidth)
                {
                    case (int)Options.Enum_ColumnWidth.Width_7mm:
                        fontSize = 18;
                        break;
                    case (int)Options.Enum_ColumnWidth.Width_12mm:
                        fontSize = 28;
                        break;
                    case (int)Options.Enum_ColumnWidth.Width_16mm:
                        fontSize = 34;
                        break;
                    case (int)Options.Enum_ColumnWidth.Width_19mm:
                        fontSize = 44;
                        break;
                }

                // Likewise, every width from the 19mm value up ends at 44 for text of two
                // characters or fewer.
                if (columnWidth >= (int)Options.Enum_ColumnWidth.Width_19mm)
                {
                    fontSize = 44;
                }
            }             
              
            // Only underline and strikeout carry over from font; its family, size, bold and italic
            // are replaced.
            FontStyle style = FontStyle.Regular;

            if(font.Underline)
                style = style | FontStyle.Underline;

                if(font.Strikeout)
                style = style | FontStyle.Strikeout;

            //////// a more thick font for printing
            return new Font(  new FontFamily("Helvetica Bold Condensed"), fontSize, style);
        }

        /// <summary>
        /// Grayscale comes from saturation 0; otherwise saturation 1, together with brightness 0,
        /// contrast 1 and gamma 1, leaves the colors unchanged, so false returns a plain copy.
        /// </summary>
        public static System.Drawing.Image GetTransformedImage(Image resizedImage, bool useGrayScale)
        {
            var grayScale = useGrayScale ? 0.0f : 1.0f;
            return GetTransformedImage(resizedImage, 0.0f, 1.0f, grayScale, 1.0f);
        }

        /// <summary>
        /// Draws resizedImage onto a new bitmap of the same size through the color matrix and
        /// gamma. The source image is left unchanged, and the caller owns the returned bitmap.
        /// </summary>
        public static System.Drawing.Image GetTransformedImage(Image resizedImage, float brightness, float contrast, float saturation, float gamma)
        {
            Bitmap adjustedImage = new Bitmap(resizedImage.Width, resizedImage.Height);

            Rectangle r = new Rectangle(0, 0, resizedImage.Width, resizedImage.Height);

            ImageAttributes attributes = new ImageAttributes();

            attributes.SetColorMatrix(CreateColorMatrix(brightness, contrast, saturation));
            attributes.SetGamma(gamma);

            Graphics g = Graphics.FromImage(adjustedImage);
            g.DrawImage(resizedImage, r, r.X, r.Y, r.Width, r.Height, GraphicsUnit.Pixel, attributes);
            g.Dispose();
            attributes.Dispose();

            return adjustedImage;
        }

        #region Bit Map Transformation
        
        // The luminance vector.
        private const float LumR = 0.3086f;
        private const float LumG = 0.6094f;
        private const float LumB = 0.0820f;

        /// <summary>
        /// Create a contrast/brightness/saturation color matrix.
        /// </summary>
        /// <param name="brightness">The brightness, -1.0 to 1.0, with 0.0 meaning no change.</param>
        /// <param name="contrast">The contrast, with 1.0 meaning no change.</param>
        /// <param name="saturation">The saturation, with 1.0 meaning no change.</param>
        /// <returns>The color matrix.</returns>
        private static ColorMatrix CreateColorMatrix(float brightness, float contrast, float saturation)
        {
            // Out-of-range inputs are clamped; brightness is kept within -1 to 1, while contrast
            // and saturation have a floor of 0 and no upper limit.
            if (brightness < -1.0f) brightness = -1.0f;
            if (brightness > 1.0f) brightness = 1.0f;
            if (contrast < 0.0f) contrast = 0.0f;
            if (saturation < 0.0f) saturation = 0.0f;

            // The last matrix row adds scale to each channel, which centers contrast around
            // mid-gray and adds the brightness; contrast 1 with brightness 0 gives 0.
            float scale = (1.0f - contrast) / 2.0f + brightness;

            // GDI+ multiplies the color as a row vector, so row 0 says how input red feeds each
            // output channel. At saturation 0 and contrast 1, every output channel becomes 0.3086
            // R + 0.6094 G + 0.0820 B, a gray. At saturation 1 the deltas vanish and the diagonal
            // is 1, giving the identity.
            float deltaR = (1 - saturation) * LumR * contrast;
            float deltaG = (1 - saturation) * LumG * contrast;
            float deltaB = (1 - saturation) * LumB * contrast;
            float satContrastRed = deltaR + saturation * contrast;
            float satContrastGreen = deltaG + saturation * contrast;
            float satContrastBlue = deltaB + saturation * contrast;

            ColorMatrix cm = new ColorMatrix(new float[][]
            {
                new float[] { satContrastRed, deltaR, deltaR, 0f, 0f },
                new float[] { deltaG, satContrastGreen, deltaG, 0f, 0f },
                new float[] { deltaB, deltaB, satContrastBlue, 0f, 0f },
                new float[] { 0f, 0f, 0f, 1f, 0f },
                new float[] { scale, scale, scale, 0f, 1f }
            });

            return cm;
        }
        #endregion


        /// <summary>
        /// Draws "Page n" at (11, 200) in the Graphics object's current units, with an 8-point font
        /// that is created and disposed on each call.
        /// </summary>
        public static void PrintPageNumber(Graphics graphics,int printPageIndex)
        {

            // The font is used to draw the page number.
            Font printFont = new Font("Microsoft Sans Serif", 8, FontStyle.Regular, GraphicsUnit.Point, 0);

            graphics.DrawString("Page " + printPageIndex,
                                   printFont ,
                                   Brushes.Black,
                                   new PointF(11,200));
            printFont.Dispose();
        }

        /// <summary>
        /// Each getter in this group reads the appSettings key of the same name and falls back to a
        /// built-in value when the key is absent. A value that is present but not numeric makes
        /// Convert.ToInt32 throw FormatException. This one falls back to 5.
        /// </summary>
        public static int GetHorizantalPadding()
        {
            if (ConfigurationManager.AppSettings["HorizantalPadding"] != null)
            {
                return Convert.ToInt32(ConfigurationManager.AppSettings["HorizantalPadding"]);
            }
            return 5;
        }

        public static int GetVerticalPadding()
        {
            if (ConfigurationManager.AppSettings["VerticalPadding"] != null)
            {
                return Convert.ToInt32(ConfigurationManager.AppSettings["VerticalPadding"]);
            }
            return 5;
        }
     
        /// <summary>
        /// Falls back to 32 when the LabelHeight key is absent.
        /// </summary>
        public static int GetLabelHeight()
        {
            if (ConfigurationManager.AppSettings["LabelHeight"] != null)
            {
                return Convert.ToInt32(ConfigurationManager.AppSettings["LabelHeight"]);
            }
            return 32;
        }

        /// <summary>
        /// DrawLine uses this as the length of its rule, 214 when the key is absent.
        /// </summary>
        public static int GetFirstSectionWidth()
        {
            if (ConfigurationManager.AppSettings["FirstSectionWidth"] != null)
            {
                return Convert.ToInt32(ConfigurationManager.AppSettings["FirstSectionWidth"]);
            }
            return 214;
        }

        public static int GetSecondSectionWidth()
        {
            if (ConfigurationManager.AppSettings["SecondSectionWidth"] != null)
            {
                return Convert.ToInt32(ConfigurationManager.AppSettings["SecondSectionWidth"]);
            }
            return 65;
        }

        public static int GetStartLeft()
        {
            if (ConfigurationManager.AppSettings["StartLeft"] != null)
            {
                return Convert.ToInt32(ConfigurationManager.AppSettings["StartLeft"]);
            }
            return 214;
        }

        public static int GetStartTop()
        {
            if (ConfigurationManager.AppSettings["StartTop"] != null)
            {
                return Convert.ToInt32(ConfigurationManager.AppSettings["StartTop"]);
            }
            return 65;
        }

     
        
        /// <summary>
        /// Falls back to INDEX_DEFAULT_WIDTH, which is 70.
        /// </summary>
        public static int GetDefaultIndexWidth()
        {
            if (ConfigurationManager.AppSettings["DefaultIndexWidth"] != null)
            {
                return Convert.ToInt32(ConfigurationManager.AppSettings["DefaultIndexWidth"]);
            }
            return INDEX_DEFAULT_WIDTH;
        }

        /// <summary>
        /// Feeds TOOLTIP_TITLETEXT when the type is initialized, and "Title Text" is used when the
        /// key is missing.
        /// </summary>
        public static string GetIndexTitle()
        {
            if (ConfigurationManager.AppSettings["IndexTitle"] != null)
            {
                return ConfigurationManager.AppSettings["IndexTitle"];
            }
            return "Title Text";
        }

        /// <summary>
        /// Feeds TOOLTIP_COLOR when the type is initialized, and is also read by GetCharacterType
        /// through that field.
        /// </summary>
        public static string GetColorTitle()
        {
            if (ConfigurationManager.AppSettings["ColorTitle"] != null)
            {
                return ConfigurationManager.AppSettings["ColorTitle"];
            }
            return "Color Flash";
        }

      
        public static int GetCenterBoxHeight()
        {
            if (ConfigurationManager.AppSettings["CenterBoxHeight"] != null)
            {
                return Convert.ToInt32(ConfigurationManager.AppSettings["CenterBoxHeight"]);
            }
            return 2;
        }

        public static int GetCenterBoxWidth()
        {
            if (ConfigurationManager.AppSettings["CenterBoxWidth"] != null)
            {
                return Convert.ToInt32(ConfigurationManager.AppSettings["CenterBoxWidth"]);
            }
            return 4;
        }

        public static int GetBorderWidth()
        {
            if (ConfigurationManager.AppSettings["BorderWidth"] != null)
            {
                return Convert.ToInt32(ConfigurationManager.AppSettings["BorderWidth"]);
            }
            return 4;
        }
    }
}
