namespace SollaDex.BLL
{
    public class Options
    {
        /// <summary>
        /// Column widths in mm.
        /// </summary>
        public enum Enum_ColumnWidth
        {
            Width_7mm = 7,
            Width_12mm = 12,
            Width_16mm = 16,
            Width_19mm = 19
        }
    }
}
