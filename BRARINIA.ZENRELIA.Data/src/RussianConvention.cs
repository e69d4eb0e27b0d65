/*
 * Russian rules that change only the loop unit capacity list to 128, 256, 512 and 1020, default to
 * 1020, and convert between sizes and list positions.
 */
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public class RussianConvention : Convention
    {
        public RussianConvention()
        {
        }

        public RussianConvention(string Name, uint Id, int SSDConstant)
            : base(Name, Id, SSDConstant)
        {
        }


        public override object[] GetComboBoxConfiguredNumberOfLoopUnitsItems(eControlUnitType cuType)
        {
            return new[] { "128", "256", "512", "1020" };
        }

        public override int NumberOfProgrammedLoopUnitsToComboBoxIndex(eControlUnitType cuType, int N)
        {
            // Counts outside the list map to index 3; for example, 300 gives 3, which
            // ComboBoxIndexToNumberOfProgrammedLoopUnits turns back into 1020.
            if (N == 128) return 0;
            else if (N == 256) return 1;
            else if (N == 512) return 2;
            else return 3;  // 1020
        }

        public override int ComboBoxIndexToNumberOfProgrammedLoopUnits(eControlUnitType cuType, int N)
        {
            if (N == 0) return 128;
            else if (N == 1) return 256;
            else if (N == 2) return 512;
            else return 1020; // 3: 1020
        }

        public override int ConfiguredNumberOfLoopUnitsDefaultValue
        {
            get { return 1020; }
        }
    }
}
