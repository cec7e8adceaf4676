/*
 * Adds a Clear method to StringBuilder that removes every character.
 */
using System.Text;

namespace StringBuilderExtention
{
    public static class SBExtensions
    {
        public static void Clear(this StringBuilder _sb)
        {
            _sb.Remove(0, _sb.Length);
        }
    }

}
