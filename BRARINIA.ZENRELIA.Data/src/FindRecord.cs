/*
 * Pairs a found EBLObject with the string it matched and exposes its name and its parent control
 * unit, loop and loop unit identifiers as strings.
 */
using System;

namespace BRARINIA.ZENRELIA.Data
{
    public class FindRecord
    {
        public BRARINIA.ZENRELIA.Data.Units.EBLObject Object { get; set; }
        public string Name
        {
            get
            {
                // Object must be set before any derived property is read, since each dereferences
                // it.
                return Object.Name;
            }
        }
        public string MatchingString { get; set; }
        public string ControlUnit
        {
            get
            {
                // A missing parent yields an empty string rather than null.
                if (Object.ParentControlUnit != null)
                    return Object.ParentControlUnit.Id.ToString();
                else
                    return String.Empty;
            }
        }
        public string Loop
        {
            get
            {
                if (Object.ParentLoop != null)
                    return Object.ParentLoop.Id.ToString();
                else
                    return String.Empty;
            }
        }
        public string TechNumber
        {
            get
            {
                if (Object.ParentLoopUnit != null)
                    return Object.ParentLoopUnit.TechnicalNumber.ToString();
                else
                    return String.Empty;
            }
        }
    }
}
