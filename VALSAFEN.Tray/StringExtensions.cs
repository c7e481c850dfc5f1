namespace VALSAFEN.Tray
{
    public static class StringExtensions
    {
        // The text cut to at most length characters.
        public static string Truncate(this string text, int length)
        {
            return text.Length > length ? text.Substring(0, length) : text;
        }
    }
}
