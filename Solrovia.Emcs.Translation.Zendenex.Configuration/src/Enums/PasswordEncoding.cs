/*
 * Lists the encodings a password may take; the default value is Utf16.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration.Enums
{
    public enum PasswordEncoding
    {
        Utf16 = 0,
        Utf8,
        Hexadecimal
    }
}
