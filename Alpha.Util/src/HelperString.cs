using Microsoft.VisualBasic;

namespace Alpha.Util
{
    public static class HelperString
    {
        /// <summary>
        /// Visual Basic's InStr: the 1-based position of find in text from position start, 0 when
        /// it is not there.
        /// </summary>
        public static int InStr(int start, string text, string find)
        {
            return Strings.InStr(start, text, find, CompareMethod.Binary);
        }
    }
}
