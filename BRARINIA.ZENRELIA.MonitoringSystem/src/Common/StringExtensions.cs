namespace BRARINIA.ZENRELIA.Common
{
    public static class StringExtensions
    {
        /// <summary>
        /// True for a line of hex bytes such as "01 A2 FF": hex digits and spaces only, at least one
        /// digit.
        /// </summary>
        public static bool IsHexString(this string S)
        {
            bool digit = false;
            foreach (char c in S)
            {
                if (System.Uri.IsHexDigit(c))
                {
                    digit = true;
                }
                else if (c != ' ')
                {
                    return false;
                }
            }
            return digit;
        }
    }
}
