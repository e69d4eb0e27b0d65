/*
 * Converts between strings and UTF-16 little-endian bytes through System.Text.Encoding.Unicode,
 * reports two bytes per unit, and accepts every string as valid.
 */
using CharacterSetTablesMaster = BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
    public class UnicodeStringConverter : CharacterSetTablesMaster.StringConverter
    {
        public UnicodeStringConverter(string Name) : base(Name)
        {

        }

        public override System.Byte[] ToControlUnitString(string S)
        {
            // Each UTF-16 code unit becomes two bytes, so "Ab" yields four bytes: 41 00 62 00.
            return System.Text.Encoding.Unicode.GetBytes(S);
        }

        public override string FromControlUnitString(System.Byte[] B)
        {
            return System.Text.Encoding.Unicode.GetString(B);
        }

        public override int ControlUnitCharacterLength
        {
            // returns the length of each character in the encoded string.
            get { return 2; }
        }

        public override bool ValidString(string S)
        {
            // Any string is accepted, including an empty one or one with unpaired surrogates.
            return true;
        }
    }
}
