// Stand-in for ArabicSupport (ArabicFixer): a plain replacement written from the game's callers, not
// the library's code. It puts the letters of each line in display (right-to-left) order by
// reversing them, drops the tashkeel (Arabic diacritics U+064B..U+0652) unless asked to keep them,
// and writes digits as Arabic-Indic (Hindu) digits when asked. Letter joining forms are not made.
using System.Text;

namespace ArabicSupport
{
    public static class ArabicFixer
    {
        public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
        {
            if (string.IsNullOrEmpty(str)) return str;
            string[] lines = str.Split('\n');
            var result = new StringBuilder(str.Length);
            for (int l = 0; l < lines.Length; l++)
            {
                if (l > 0) result.Append('\n');
                string line = lines[l];
                for (int i = line.Length - 1; i >= 0; i--)
                {
                    char c = line[i];
                    if (!showTashkeel && c >= '\u064B' && c <= '\u0652') continue;
                    if (useHinduNumbers && c >= '0' && c <= '9') c = (char)('\u0660' + (c - '0'));
                    result.Append(c);
                }
            }
            return result.ToString();
        }
    }
}
