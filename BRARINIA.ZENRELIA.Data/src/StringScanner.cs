using System;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Reads fixed-width fields from one string, moving a position forward by each field's width.
    /// The numeric reads throw if the field runs past the end or is not a number.
    /// </summary>
    public class StringScanner
    {
        private string S;
        private int pos;

        public string ReadSoFar
        {
            // Returns everything consumed so far, which is useful for locating a parse error.
            get { return S.Substring(0, pos); }
        }

        public StringScanner(string s)
        {
            Reset(s);
        }

        public void Reset()
        {
            pos = 0;
        }

        public void Reset(string s)
        {
            S = s;
            pos = 0;
        }

        public int ReadInt(int width)
        {
            int value = int.Parse(S.Substring(pos, width));
            pos += width;
            return value;
        }

        public uint ReadUInt(int width)
        {
            uint value = uint.Parse(S.Substring(pos, width));
            pos += width;
            return value;
        }

        public ushort ReadUShort(int width)
        {
            ushort value = ushort.Parse(S.Substring(pos, width));
            pos += width;
            return value;
        }

        public bool ReadBoolFlag()
        {
            // The flag character must be a digit; only "1" gives true, any other digit gives
            // false.
            int flag = int.Parse(S.Substring(pos, 1));
            pos++;
            return flag == 1;
        }

        public bool NextIsBoolFlag()
        {
            // Peeks one character without moving; throws at end of string.
            string next = S.Substring(pos, 1);
            return next == "1" || next == "0";
        }

        public string ReadString(int maxchars)
        {
            // Unlike the numeric reads, this clamps to the remaining length, so a short final
            // field is returned as it is instead of throwing.
            if (maxchars > S.Length - pos)
                maxchars = S.Length - pos;
            string value = S.Substring(pos, maxchars);
            pos += maxchars;
            return value;
        }

        public string ReadLine()
        {
            string rest = S.Substring(pos, S.Length - pos);
            pos = S.Length;
            return rest;
        }

        public void Skip(int chars)
        {
            // No bounds check; skipping past the end makes the next read throw.
            pos += chars;
        }

        public TechnicalNumber ReadTechnicalNumber()
        {
            // A technical number is always a 6-character integer field.
            return new TechnicalNumber(ReadInt(6));
        }
    }

    public class TestModeRecord
    {
        /// <summary>
        /// Test Mode History Class used when entering/Exiting testmode 
        /// </summary>
        /// <param name="time"></param>
        /// <param name="user"></param>
        /// <param name="testmodeevent"></param>
        public TestModeRecord(DateTime time, string user, string testmodeevent)
        {
            this.TimeStamp = time;
            this.WindowsUser = user;
            this.Event = testmodeevent;
        }
        public DateTime TimeStamp
        {
            get;set;
        }
        public string WindowsUser
        {
            get;set;
        }
        public string Event
        {
            get;set;
        }
    }

    /// <summary>
    ///  Class that helps in updateting expression from using old identifiers to new identifiers after testmode changes(.06.13-1.16.16)
    /// 
    /// </summary>
    public class UpdateControlExpressionsHelper
    {
        /// <summary>
        /// This array pairs by index with NewIdentifiers, so both must keep the same length and
        /// order. Longer identifiers come before shorter ones contained in them, for example
        /// "AAACK" before "AAA" and "GFA" before "GF", so that a short name cannot replace part of
        /// a longer one first.
        /// </summary>
        static readonly string[] OldIdentifiers = new string[] { "AAACK", "PWZA", "HSZA", "CHSA", "TAFA", "HSZ_", "ATRA", "FTRA", "ATRD", "GZAD", "GADD", "_AAF", "ALZ_", "ALZA", "_AKC", "PWZ_",
                "GFA", "CFA", "GPW", "CPW", "GHS", "IAA", "IPA", "GIA", "CIA", "ZAD", "GCF", "RPU", "TCA", "AAA", "KCO", "GCD", "FDC", "GSS", "ATR", "XSF", "XSA", "GF", "ZD", "DO", "FZ", "FA"};

        /// <summary>
        /// Replacements contain only an underscore and digits, so no later old identifier, all of
        /// which contain letters, can match inside a value already replaced.
        /// </summary>
        static readonly string[] NewIdentifiers = new string[] { "_029", "_006", "_010", "_012", "_013", "_009", "_018", "_019", "_020", "_023", "_033", "_037", "_038", "_039", "_042", "_005",
                "_003", "_004", "_007", "_008", "_011", "_014", "_015", "_016", "_017", "_022", "_025", "_026", "_027", "_028", "_031", "_032", "_034", "_035", "_036", "_040", "_041", "_024", "_021", "_030", "_001","_002"};

        public static string UpdateOldIdentifiersToNew(string S)
        {
            // we can not simply move the logic on parsing to the new identifier
            // because there can be some false interpretation, especially for Standard Alarm Actions

            for(int i=0;i<OldIdentifiers.Length;i++)
            {
                // This is a plain substring replace, so an old identifier found inside any other
                // word is replaced as well.
                S = S.Replace(OldIdentifiers[i], NewIdentifiers[i]);
            }
            return S;
        }
    }
}
