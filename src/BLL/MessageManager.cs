/*
 * Holds the message texts that users see. The {0} placeholders are filled by string.Format with a
 * length or a column name.
 */
namespace SollaDex.BLL
{
    public class MessageManager
    {
        public const string CONTENT_MIN_LENGTH = "The content must be at least {0} characters long.";
        public const string COLUMNTYPE_WIDTH_REQUIRED = "Please select a width for {0}.";
        public const string MONTH_NAME_VALIDATE = "Please enter a month as its first three letters, e.g. Jan.";
    }
}
