// Stand-in for the RTLService Persian text fixer: it gives the text in visual order (reversed) for
// a left-to-right renderer; joining the letters is the renderer's part.
using System;

namespace RTLService
{
    public class RTL
    {
        public static string GetText(string text)
        {
            char[] letters = text.ToCharArray();
            Array.Reverse(letters);
            return new string(letters);
        }
    }
}
