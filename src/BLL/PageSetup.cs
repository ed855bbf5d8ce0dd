/*
 * Print settings that every drawing call shares: a horizontal offset and whether guide lines are
 * drawn.
 */
namespace SollaDex.BLL
{
    public static class PageSetup
    {
        public static int LeftOffset = 0;
        public static bool PrintGuideLines = false;
    }
}
