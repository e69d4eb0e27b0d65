using System;
using System.Text;

namespace BRARINIA.ZENRELIA.EBLWeb.Utility
{
    public static class Base64Converter
    {
        /// <summary>
        /// Base64로 인코딩 시킵니다.
        /// </summary>
        /// <param name="theSource">인코딩시킬 문자열</param>
        /// <returns>Base64 인코딩이 적용된 문자열</returns>
        public static string EncodeToBase64(string theSource)
        {
            // Only the empty string short-circuits; a null source fails on the comparison-free
            // path in Encoding.GetBytes, so callers must not pass null.
            if (theSource != string.Empty)
            {
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(theSource));
            }
            else
            {
                return theSource;
            }
        }

        /// <summary>
        /// Base64로 인코딩 된 문자열을 디코딩 시킵니다.
        /// </summary>
        /// <param name="theSource">디코딩시킬 Base64 문자열</param>
        /// <returns>Base64 문자열의 원본 문자열</returns>
        public static string DecodeFromBase64(string theSource)
        {
            // Empty input returns empty rather than decoding; malformed Base64 throws
            // FormatException from Convert.FromBase64String.
            if (theSource != string.Empty)
            {
                byte[] textAsBytes = Convert.FromBase64String(theSource);
                // Decodes as UTF-8, so this only round-trips text produced by EncodeToBase64 or
                // another UTF-8 encoder.
                return Encoding.UTF8.GetString(textAsBytes);

            }
            else
            {
                return theSource;
            }
        }
    }
}
