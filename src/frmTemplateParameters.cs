/*
 * Shows a read-only summary of the current label template: its name, type, facing, whether tabs
 * are active, and the objects in the left and right sections. All values are filled in the Load
 * handler from shared state on Master and from a brand list fetched once from DataSourceManager.
 * The brand list must be loaded before GetObjects runs, because GetObjects looks up brand names in
 * it. The OK button only closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SollaDex.Data;
using SollaDex.BLL;

namespace SollaDex
{
    public class frmTemplateParameters : Form
    {
        public frmTemplateParameters() { InitializeComponent(); }

        private List<BrandEntity> brandEntityList;
        /// <summary>
        /// Set by the caller before the form is shown; an empty string is displayed as "New".
        /// </summary>
        public string TemplatePath = "New";

        private IContainer components;
        private Label lblTemplate;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label lblTemplateType;
        private Label lblTabsActive;
        private Label lblFacing;
        private Button btnOK;
        private RichTextBox lblLeftObjects;
        private RichTextBox lblRightObjects;
        private ToolTip tpTitle;

        private void btnOK_Click(object sender, EventArgs e) { this.Close(); }

        private void frmTemplateParameters_Load(object sender, EventArgs e)
        {
            this.lblTemplate.Text = this.TemplatePath.Equals(string.Empty) ? "New" : this.TemplatePath;
            // The tooltip title repeats the template name, which may be too long for the
            // fixed-size label.
            this.tpTitle.ToolTipTitle = this.lblTemplate.Text;
            this.lblTemplateType.Text = Master.Label_Template.LabelName;
            IList<LabelSectionEntity> LabelSectionList = Master.Label_SectionList;
            string Facing = "Single";
            string Activetabs = "No";
            if (LabelSectionList.Count > 0) {
                // Only the first section decides facing: Mirror Text or Mirror Character there means
                // double-sided, any other effect or no sections means single.
                if (LabelSectionList[0].SectionEffectID.Equals((int)Enum_SectionEffect.MirrorText) || LabelSectionList[0].SectionEffectID.Equals((int)Enum_SectionEffect.MirrorCharacter)) {
                    Facing = "Double";
                }
                // Tabs count as active only when no section is Blank; with no sections at all this
                // stays "No".
                if (LabelSectionList.Where(lse => lse.SectionEffectID.Equals((int)Enum_SectionEffect.Blank)).Count().Equals(0)) {
                    Activetabs = "Yes";
                }
            }
            this.lblFacing.Text = Facing;
            this.lblTabsActive.Text = Activetabs;
            // This must run before the GetObjects calls below, which filter this list by brand ID.
            this.brandEntityList = DataSourceManager.GetBrandList();

            // Section0 fills the left box and Section1 fills the right box.
            this.lblLeftObjects.Text = this.GetObjects("Section0");
            this.lblRightObjects.Text = this.GetObjects("Section1");
        }

        /// <summary>
        /// Builds one line per row of Master.Section_Columns whose SectionID equals the given
        /// section, in ascending "index" order, in the form "type, brand, widthmm". For example, a
        /// barcode row with brand B and width 30 gives "&lt;barcode tooltip&gt;, B, 30mm". A null
        /// table or no matching rows gives an empty string.
        /// </summary>
        private string GetObjects(string section)
        {
            StringBuilder ObjectProperties = new StringBuilder();
            string objectType = string.Empty;
            string objectContent = string.Empty;
            DataTable ObjColumns = Master.Section_Columns;
            if (ObjColumns != null) {
                DataRow[] rows = ObjColumns.Select(string.Format("{0}='{1}'", "SectionID", section), string.Format("{0} asc", "index"));
                foreach (DataRow column in rows) {
                    // An unrecognised contenttype leaves objectType as set by the previous row, or
                    // empty for the first row.
                    switch (Convert.ToString(column["contenttype"])) {
                        case "text":
                            objectType = Utlities.TOOLTIP_TITLETEXT; break;
                        case "characters":
                            objectType = Utlities.GetCharacterType((Enum_CharacterType) Convert.ToInt32(column["charactertypeid"])); break;
                        case "barcode":
                            objectType = Utlities.TOOLTIP_BARCODE; break;
                        case "image":
                            objectType = Utlities.TOOLTIP_IMAGE; break;
                        case "color":
                            objectType = Utlities.TOOLTIP_COLOR; break;
                        case "blank":
                            objectType = Utlities.TOOLTIP_BLANK; break;
                        default:
                            break;
                    }
                    // When no brand matches the row's brandid, the brand part is left out and the
                    // line becomes "type, widthmm".
                    List<BrandEntity> brand = this.brandEntityList.Where(be => be.BrandID.Equals(Convert.ToInt32(column["brandid"]))).ToList();
                    objectContent = string.Empty;
                    if (brand.Count > 0) {
                        objectContent = brand[0].BrandName + ", ";
                    }
                    ObjectProperties.AppendFormat("{0}, {1}{2}mm{3}", objectType, objectContent, column["width"], Environment.NewLine);
                }
            }
            return ObjectProperties.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns tpTitle, so disposing it releases the tooltip.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and wires the OK click and Load handlers; the label texts set here
        /// are replaced on Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmTemplateParameters));
            this.lblTemplate = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.lblTemplateType = new Label();
            this.lblTabsActive = new Label();
            this.lblFacing = new Label();
            this.btnOK = new Button();
            this.lblLeftObjects = new RichTextBox();
            this.lblRightObjects = new RichTextBox();
            this.tpTitle = new ToolTip(this.components);
            this.SuspendLayout();

            this.lblTemplate.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblTemplate.ForeColor = Color.FromArgb(0, 0, 192);
            this.lblTemplate.Location = new Point(25, 23);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new Size(502, 57);
            this.lblTemplate.TabIndex = 0;
            this.lblTemplate.Text = "New";
            this.lblTemplate.TextAlign = ContentAlignment.TopCenter;

            this.label2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.label2.ForeColor = Color.FromArgb(0, 0, 192);
            this.label2.Location = new Point(153, 99);
            this.label2.Name = "label2";
            this.label2.Size = new Size(99, 58);
            this.label2.TabIndex = 1;
            this.label2.Text = "Template Type";
            this.label2.TextAlign = ContentAlignment.TopRight;

            this.label3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.label3.ForeColor = Color.FromArgb(0, 0, 192);
            this.label3.Location = new Point(153, 140);
            this.label3.Name = "label3";
            this.label3.Size = new Size(99, 58);
            this.label3.TabIndex = 2;
            this.label3.Text = "Facing";
            this.label3.TextAlign = ContentAlignment.TopRight;

            this.label4.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.label4.ForeColor = Color.FromArgb(0, 0, 192);
            this.label4.Location = new Point(153, 179);
            this.label4.Name = "label4";
            this.label4.Size = new Size(99, 58);
            this.label4.TabIndex = 3;
            this.label4.Text = "Tabs Active";
            this.label4.TextAlign = ContentAlignment.TopRight;

            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, (byte)0);
            this.label5.ForeColor = Color.FromArgb(0, 0, 192);
            this.label5.Location = new Point(83, 226);
            this.label5.Name = "label5";
            this.label5.Size = new Size(76, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Left Objects";

            this.label6.AutoSize = true;
            this.label6.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, (byte)0);
            this.label6.ForeColor = Color.FromArgb(0, 0, 192);
            this.label6.Location = new Point(396, 226);
            this.label6.Name = "label6";
            this.label6.Size = new Size(84, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Right Objects";

            this.lblTemplateType.AutoSize = true;
            this.lblTemplateType.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblTemplateType.Location = new Point(258, 99);
            this.lblTemplateType.Name = "lblTemplateType";
            this.lblTemplateType.Size = new Size(41, 13);
            this.lblTemplateType.TabIndex = 6;
            this.lblTemplateType.Text = "label7";

            this.lblTabsActive.AutoSize = true;
            this.lblTabsActive.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblTabsActive.Location = new Point(258, 179);
            this.lblTabsActive.Name = "lblTabsActive";
            this.lblTabsActive.Size = new Size(41, 13);
            this.lblTabsActive.TabIndex = 7;
            this.lblTabsActive.Text = "label8";

            this.lblFacing.AutoSize = true;
            this.lblFacing.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblFacing.Location = new Point(258, 140);
            this.lblFacing.Name = "lblFacing";
            this.lblFacing.Size = new Size(41, 13);
            this.lblFacing.TabIndex = 8;
            this.lblFacing.Text = "label9";

            this.btnOK.BackgroundImage = (Image)resources.GetObject("btnOK.BackgroundImage");
            this.btnOK.Location = new Point(233, 440);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.lblLeftObjects.Location = new Point(28, 244);
            this.lblLeftObjects.Name = "lblLeftObjects";
            this.lblLeftObjects.ReadOnly = true;
            this.lblLeftObjects.Size = new Size(239, 156);
            this.lblLeftObjects.TabIndex = 14;
            this.lblLeftObjects.Text = "";

            this.lblRightObjects.Location = new Point(301, 244);
            this.lblRightObjects.Name = "lblRightObjects";
            this.lblRightObjects.ReadOnly = true;
            this.lblRightObjects.Size = new Size(241, 156);
            this.lblRightObjects.TabIndex = 15;
            this.lblRightObjects.Text = "";

            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(554, 475);
            this.Controls.Add(this.lblRightObjects);
            this.Controls.Add(this.lblLeftObjects);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblFacing);
            this.Controls.Add(this.lblTabsActive);
            this.Controls.Add(this.lblTemplateType);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblTemplate);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTemplateParameters";
            this.Text = "Template Parameters";
            this.Load += new EventHandler(this.frmTemplateParameters_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
