using System;
using System.Collections.Generic;
using System.Data;
using SollaDex.Data;

namespace SollaDex.BLL
{
    /// <summary>
    /// The open template and the label data that the screens share.
    /// </summary>
    public static class Master
    {
        public static LabelEntity Label_Template = new LabelEntity();
        public static IList<LabelSectionEntity> Label_SectionList = new List<LabelSectionEntity>();
        public static DataTable Section_Columns;
        public static DataTable Label_Data;
        public static DataTable ImportedData;
        public static int pageIndex;

        /// <summary>
        /// Reads a template file, a DataSet XML with a Label row, a Section row per section in order
        /// and the Column rows, into the fields above.
        /// </summary>
        public static void LoadTemplate(string path)
        {
            DataSet template = new DataSet();
            // Typed so that columns sort by their number.
            template.Tables.Add("Column").Columns.Add("index", typeof(int));
            template.ReadXml(path, XmlReadMode.InferSchema);

            DataRow label = template.Tables["Label"].Rows[0];
            Label_Template = new LabelEntity();
            Label_Template.LabelName = Convert.ToString(label["LabelName"]);
            Label_Template.Height = Convert.ToInt32(label["Height"]);
            Label_Template.HorizantalPadding = Convert.ToInt32(label["HorizantalPadding"]);
            Label_Template.VerticalPadding = Convert.ToInt32(label["VerticalPadding"]);

            Label_SectionList = new List<LabelSectionEntity>();
            foreach (DataRow row in template.Tables["Section"].Rows)
            {
                LabelSectionEntity section = new LabelSectionEntity();
                section.Width = Convert.ToInt32(row["Width"]);
                section.SectionEffectID = Convert.ToInt32(row["SectionEffectID"]);
                Label_SectionList.Add(section);
            }
            Section_Columns = template.Tables["Column"];
        }
    }
}
