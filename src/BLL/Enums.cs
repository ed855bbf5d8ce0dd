namespace SollaDex.BLL
{
    public enum Enum_SectionEffect
    {
        Plain = 1,
        MirrorText = 2,
        MirrorCharacter = 3,
        Blank = 4
    }

    /// <summary>
    /// The values are the "charactertypeid" of Master.Section_Columns.
    /// </summary>
    public enum Enum_CharacterType
    {
        None = 0,
        Character = 1,
        Month = 2,
        Year = 3,
        Color = 4,
        Dallavik = 5
    }

    /// <summary>
    /// A member's value is its field's index in the dash separated effect string.
    /// </summary>
    public enum Enum_TitleTextEffect
    {
        ForeColor = 3,
        BackColor = 4
    }

    /// <summary>
    /// A member's value is its field's index in the dash separated effect string.
    /// </summary>
    public enum Enum_CharacterEffect
    {
        Mirror = 5
    }
}
