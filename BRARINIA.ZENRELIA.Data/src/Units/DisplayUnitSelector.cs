/*
 * Describes one selection rule used in a display unit's SelectiveAlarmPresentationIntervals.
 * SelectorFunction says which of the public fields are meaningful: a control unit or a range of
 * control units, a zone or a range of zones, a zone/address pair or a range of pairs, or the key
 * cabinet. Equals, Validate and ToString each branch on SelectorFunction. They read only the
 * fields that function uses, so values left over in the other fields have no effect on any of
 * them.
 */
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class DisplayUnitSelector
    {
        /// <summary>
        /// Fields used per function: ControlUnit uses CU1. ConsecutiveControlUnits uses CU1 and
        /// CU2. Zone uses Z1. ConsecutiveZones uses Z1 and Z2. ZoneAddress uses Z1 and A1.
        /// ConsecutiveZoneAddress uses Z1, A1, Z2 and A2. None and KeyCabinet use none of them.
        /// </summary>
        public DisplayUnitSelectorFunction SelectorFunction;
        public uint CU1;
        public uint CU2;
        public uint Z1;
        public uint Z2;
        public uint A1;
        public uint A2;

        public DisplayUnitSelector()
        {
        }

        /// <summary>
        /// The functions are compared first, and then only the fields that function uses. Example:
        /// two Zone selectors with Z1 = 5 are equal even if their CU1 values differ. Two KeyCabinet
        /// selectors are always equal. Two None selectors reach the default branch and compare
        /// unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            DisplayUnitSelector du2 = obj as DisplayUnitSelector;
            if (du2 == null)
                return false;

            if (SelectorFunction != du2.SelectorFunction)
                return false;

            switch (SelectorFunction)
            {
                case DisplayUnitSelectorFunction.ControlUnit:
                    return CU1 == du2.CU1;

                case DisplayUnitSelectorFunction.ConsecutiveControlUnits:
                    return CU1 == du2.CU1 && CU2 == du2.CU2;

                case DisplayUnitSelectorFunction.Zone:
                    return Z1 == du2.Z1;

                case DisplayUnitSelectorFunction.ConsecutiveZones:
                    return Z1 == du2.Z1 && Z2 == du2.Z2;

                case DisplayUnitSelectorFunction.ZoneAddress:
                    return Z1 == du2.Z1 && A1 == du2.A1;

                case DisplayUnitSelectorFunction.ConsecutiveZoneAddress:
                    return Z1 == du2.Z1 && A1 == du2.A1 && Z2 == du2.Z2 && A2 == du2.A2;

                case DisplayUnitSelectorFunction.KeyCabinet:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Gives the same results as the object overload. The compiler picks this one when the
        /// argument's static type is DisplayUnitSelector.
        /// </summary>
        public bool Equals(DisplayUnitSelector Sel)
        {
            if (Sel == null)
                return false;

            if (SelectorFunction != Sel.SelectorFunction)
                return false;

            switch (SelectorFunction)
            {
                case DisplayUnitSelectorFunction.ControlUnit:
                    return CU1 == Sel.CU1;

                case DisplayUnitSelectorFunction.ConsecutiveControlUnits:
                    return CU1 == Sel.CU1 && CU2 == Sel.CU2;

                case DisplayUnitSelectorFunction.Zone:
                    return Z1 == Sel.Z1;

                case DisplayUnitSelectorFunction.ConsecutiveZones:
                    return Z1 == Sel.Z1 && Z2 == Sel.Z2;

                case DisplayUnitSelectorFunction.ZoneAddress:
                    return Z1 == Sel.Z1 && A1 == Sel.A1;

                case DisplayUnitSelectorFunction.ConsecutiveZoneAddress:
                    return Z1 == Sel.Z1 && A1 == Sel.A1 && Z2 == Sel.Z2 && A2 == Sel.A2;

                case DisplayUnitSelectorFunction.KeyCabinet:
                    // SelectorFunction was already found equal above, so this test always gives
                    // true at this point.
                    return Sel.SelectorFunction == DisplayUnitSelectorFunction.KeyCabinet;

                default:
                    return false;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public bool Validate(IDocument document)
        {
            // Checks against the document's constants, and needs document to be non-null. Control
            // unit numbers must be below MaxNumberOfControlUnits, so the upper bound is excluded.
            // Zones and addresses must lie within their Min and Max, both ends included. In each
            // range the second value must come strictly after the first. Example: with 32 control
            // units, CU1 = 3 and CU2 = 31 passes, while CU2 = 3 or CU2 = 32 fails. A function not
            // listed here gives false.
            switch (SelectorFunction)
            {
                case DisplayUnitSelectorFunction.None:
                    return true;

                case DisplayUnitSelectorFunction.ControlUnit:
                    {
                        return CU1 >= 0 && CU1 < document.Constants.MaxNumberOfControlUnits;
                    }
                case DisplayUnitSelectorFunction.ConsecutiveControlUnits:
                    {
                        return CU1 >= 0 && CU1 < document.Constants.MaxNumberOfControlUnits &&
                               CU2 > CU1 && CU2 < document.Constants.MaxNumberOfControlUnits;
                    }
                case DisplayUnitSelectorFunction.KeyCabinet:
                    {
                        return true;
                    }
                case DisplayUnitSelectorFunction.Zone:
                    {
                        return Z1 >= document.Constants.MinZone && Z1 <= document.Constants.MaxZone;
                    }
                case DisplayUnitSelectorFunction.ConsecutiveZones:
                    {
                        return Z1 >= document.Constants.MinZone && Z1 <= document.Constants.MaxZone && Z2 > Z1 && Z2 <= document.Constants.MaxZone;
                    }
                case DisplayUnitSelectorFunction.ZoneAddress:
                    {
                        return Z1 >= document.Constants.MinZone && Z1 <= document.Constants.MaxZone && A1 >= document.Constants.MinAddress && A1 <= document.Constants.MaxAddress;
                    }
                case DisplayUnitSelectorFunction.ConsecutiveZoneAddress:
                    {
                        // The two pairs are compared with ZoneAddress's < operator. This requires
                        // the first zone/address pair to come before the second, so a range that
                        // runs backwards or has zero length fails.
                        ZoneAddress za1 = new ZoneAddress(Z1, A1);
                        ZoneAddress za2 = new ZoneAddress(Z2, A2);

                        return Z1 >= document.Constants.MinZone && Z1 <= document.Constants.MaxZone && A1 >= document.Constants.MinAddress && A1 <= document.Constants.MaxAddress &&
                               Z2 >= document.Constants.MinZone && Z2 <= document.Constants.MaxZone && A2 >= document.Constants.MinAddress && A2 <= document.Constants.MaxAddress &&
                               za1 < za2;
                    }
            }
            return false;
        }

        public override string ToString()
        {
            // All six pieces are formatted first, whatever the function is, and then the switch
            // picks the ones it needs. None, and any function not listed, gives an empty string.
            string cu1Str = string.Format(ResManager.ControlUnitPatternG3, CU1);
            string cu2Str = string.Format(ResManager.ControlUnitPatternG3, CU2);
            string z1Str = string.Format(AlarmPoint.ZonePattern, Z1);
            string z2Str = string.Format(AlarmPoint.ZonePattern, Z2);
            string z1a1Str = string.Format(AlarmPoint.ZoneAddressPattern, Z1, A1);
            string z2a2Str = string.Format(AlarmPoint.ZoneAddressPattern, Z2, A2);

            switch (SelectorFunction)
            {
                case DisplayUnitSelectorFunction.None:
                    return string.Empty;

                case DisplayUnitSelectorFunction.ControlUnit:
                    return string.Format(ResManager.DUSelectorControlUnit, cu1Str);

                case DisplayUnitSelectorFunction.ConsecutiveControlUnits:
                    return string.Format(ResManager.DUSelectorControlUnitSequence,
                        cu1Str, cu2Str);

                case DisplayUnitSelectorFunction.Zone:
                    return string.Format(ResManager.DUSelectorZone, z1Str);

                case DisplayUnitSelectorFunction.ConsecutiveZones:
                    return string.Format(ResManager.DUSelectorZoneSequence,
                        z1Str, z2Str);

                case DisplayUnitSelectorFunction.ZoneAddress:
                    return string.Format(ResManager.DUSelectorZoneAddress, z1a1Str);

                case DisplayUnitSelectorFunction.ConsecutiveZoneAddress:
                    return string.Format(ResManager.DUSelectorZoneAddressSequence,
                        z1a1Str, z2a2Str);

                case DisplayUnitSelectorFunction.KeyCabinet:
                    return ResManager.DUSelectorKeyCabinet;
            }
            return string.Empty;
        }
    }
}
