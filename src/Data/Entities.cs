namespace SollaDex.Data
{
    /// <summary>
    /// The template's label: its name (the "Template Type") and the preview's row size and
    /// spacing.
    /// </summary>
    public class LabelEntity
    {
        public string LabelName { get; set; }
        public int Height { get; set; }
        public int HorizantalPadding { get; set; }
        public int VerticalPadding { get; set; }
    }

    /// <summary>
    /// One section of a label, left to right; SectionEffectID holds an Enum_SectionEffect value.
    /// </summary>
    public class LabelSectionEntity
    {
        public int Width { get; set; }
        public int SectionEffectID { get; set; }
    }

    public class BrandEntity
    {
        public int BrandID { get; set; }
        public string BrandName { get; set; }
    }

    public class ContentEntity
    {
        public int ColumnTypeID { get; set; }
        public string Content { get; set; }
    }

    public class ColumnTypeEntity
    {
        public int MinContentWidth { get; set; }
    }
}
