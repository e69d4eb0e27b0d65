/*
 * Parses version text into four integer parts and compares versions part by part. FromString folds
 * an " Alfa " or " Beta " marker into one more dot-separated number, parses up to four fields and
 * leaves missing ones at zero. Equals and the ordering operators all rest on == and <, which
 * compare Major, Minor, Sub and SubSub in that order.
 */
namespace BRARINIA.ZENRELIA.Types
{
    public class Version
    {
        public int Major { set; get; }
        public int Minor { set; get; }
        public int Sub { set; get; }
        public int SubSub { set; get; }

        public static Version FromString(string v)
        {
            string alfa = " Alfa ";
            string beta = " Beta ";

            Version res = new Version() { Major = 0, Minor = 0, Sub = 0, SubSub = 0 };

            // For example "1.2 Alfa 3" becomes "1.2.3", and "1.2 Beta 3" becomes "1.2.103", so a
            // beta sorts after alfa numbers below 100. int.Parse throws on any non-numeric field.
            if (v.Contains(alfa))
            {
                v = v.Replace(alfa, "|");
                string[] s = v.Split('|');
                int nr = int.Parse(s[1]);
                v = string.Format("{0}.{1}", s[0], nr);
            }
            else if (v.Contains(beta))
            {
                v = v.Replace(beta, "|");
                string[] s = v.Split('|');
                int nr = 100 + int.Parse(s[1]);
                v = string.Format("{0}.{1}", s[0], nr);
            }

            // A string with more than four dot fields keeps only the first four.
            string[] w = v.Split('.');

            if (w.Length > 0)
                res.Major = int.Parse(w[0]);
            if (w.Length > 1)
                res.Minor = int.Parse(w[1]);
            if (w.Length > 2)
                res.Sub = int.Parse(w[2]);
            if (w.Length > 3)
                res.SubSub = int.Parse(w[3]);

            return res;
        }

        /// <summary>
        /// Major -1 puts NoVersion below any parsed version whose Major is zero or more.
        /// </summary>
        public static Version NoVersion = new Version() { Major = -1, Minor = 0, Sub = 0, SubSub = 0 };

        public override bool Equals(object obj)
        {
            Version v = obj as Version;
            if ((object)v == null)
                return false;

            // Delegating to == makes Equals match the operator field by field.
            return v == this;
        }

        public override int GetHashCode()
        {
            return ((Major ^ Minor) ^ Sub) ^ SubSub;
        }

        public static bool operator ==(Version v1, Version v2)
        {
            return v1.Major == v2.Major
                && v1.Minor == v2.Minor
                && v1.Sub == v2.Sub
                && v1.SubSub == v2.SubSub;
        }

        /// <summary>
        /// The first differing part decides, so 1.2.9 &lt; 1.3.0 because Minor is checked before
        /// Sub.
        /// </summary>
        public static bool operator <(Version v1, Version v2)
        {
            if (v1.Major < v2.Major)
                return true;

            if (v1.Major == v2.Major)
            {
                if (v1.Minor < v2.Minor)
                    return true;

                if (v1.Minor == v2.Minor)
                {
                    if (v1.Sub < v2.Sub)
                        return true;

                    if (v1.Sub == v2.Sub)
                    {
                        if (v1.SubSub < v2.SubSub)
                            return true;

                        return false;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        public static bool operator !=(Version v1, Version v2)
        {
            return !(v1 == v2);
        }


        public static bool operator >(Version v1, Version v2)
        {
            // Greater means neither equal nor less, since the order of four integers is total.
            return (v1 != v2 && !(v1 < v2));
        }

        public static bool operator <=(Version v1, Version v2)
        {
            return v1 == v2 || v1 < v2;
        }

        public static bool operator >=(Version v1, Version v2)
        {
            return v1 == v2 || v1 > v2;
        }
    }
}
