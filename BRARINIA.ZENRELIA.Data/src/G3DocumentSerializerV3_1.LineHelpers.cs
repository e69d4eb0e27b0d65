using System;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    // Helpers some versions of the G3 document serializer call in a form their own files do not
    // hold; each is written as the version's other helpers of the same name.

    public partial class G3DocumentSerializerV3_1
    {
        private void WL(string format, object S1, object S2)
        {
            if (Globals.AllWrite != null)
            {
                Globals.AllWrite.AppendLine(String.Format(format, S1, S2));
            }
            _SW.WriteLine(String.Format(format, S1, S2));
        }
    }

    public partial class G3DocumentSerializerV3_3
    {
        private bool IsEnd(string[] S, string category)
        {
            return ((S != null) && (S.Length > 1) && (S[0] == "END") && (S[1] == category));
        }
    }

    internal static class G3SerializerExtensions
    {
        /// <summary>True for a control unit the document could not find.</summary>
        public static bool IsNull(this ControlUnit CU)
        {
            return CU == null;
        }
    }
}
