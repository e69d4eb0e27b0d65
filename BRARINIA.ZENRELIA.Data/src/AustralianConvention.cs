/*
 * Australian rules on top of the base Convention: a battery sizing formula, day-first dates, a
 * four-step loop unit capacity list with matching index conversions, an extra detector line type
 * entry and two loop validations. Solution documents are checked with the static per-loop counter
 * kept on NewZealandConvention. Each loop must also hold enough SCI-type units for its size. The
 * New Zealand silence switch check is left empty, so it never adds a result here.
 */
using BRARINIA.ZENRELIA.Data.Standard;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public class AustralianConvention : Convention
    {
        public AustralianConvention()
        {
        }

        public AustralianConvention(string Name, uint Id, int SSDConstant)
            : base(Name, Id, SSDConstant)
        {
        }

        public override float CalcRequiredBatteryTotal(float quiscent, float active)
        {
            // Takes the quiescent load plus twice the active load and adds a 25 % margin; for
            // example, quiescent 1.0 and active 2.0 give 1.25 × (1.0 + 4.0) = 6.25.
            return 1.25f * (quiscent + 2 * active);
        }

        public override string DatePattern
        {
            get { return "dd-MM-yyyy"; }
        }

        public override object[] GetComboBoxConfiguredNumberOfLoopUnitsItems(eControlUnitType cuType)
        {
            return new[] {"128", "256", "512", "1020"};
        }

        public override int NumberOfProgrammedLoopUnitsToComboBoxIndex(eControlUnitType cuType, int N)
        {
            // Inverse of ComboBoxIndexToNumberOfProgrammedLoopUnits for the four listed sizes; any
            // other count, such as 1000, falls to index 3, which converts back to 1020.
            if (N == 128) return 0;
            else if (N == 256) return 1;
            else if (N == 512) return 2;
            else return 3;
        }

        public override int ComboBoxIndexToNumberOfProgrammedLoopUnits(eControlUnitType cuType, int N)
        {
            if (N == 0) return 128;
            else if (N == 1) return 256;
            else if (N == 2) return 512;
            else return 1020;
        }

        public override int ConfiguredNumberOfLoopUnitsDefaultValue
        {
            get { return 1020; }
        }


        public override bool UseDETLineTypeEOLResistor()
        {
            return true;
        }


        public override object[] GetComboBoxDETLineTypeItems()
        {
            // To avoid edit in the designer.
            object[] Items = new object[]
                {
                    new InputType(BRARINIA.ZENRELIA.DotNetResources.ResManager.DETLINE_TYPE_NotUsed, (uint) eInputType.NotUsed, -1),
                    new InputType(BRARINIA.ZENRELIA.DotNetResources.ResManager.DETLINE_TYPE_Conventional, (uint) eInputType.Alarm, 0),
                    new InputType(BRARINIA.ZENRELIA.DotNetResources.ResManager.DETLINE_TYPE_Ex, (uint) eInputType.ALDA, -1),
                    new InputType(BRARINIA.ZENRELIA.DotNetResources.ResManager.DETLINE_TYPE_Resistor, (uint) eInputType.Waterflow, -1),
                };
            return Items;
        }

        public override bool ShowInput0OnControlUnit
        {
            get { return true; }
        }

        public override void ValidateNumberOf_3377_3378_4477(IDocument Doc, System.Collections.Generic.List<ValidateResult> Result)
        {
            // Solution documents use the shared 200-unit limit in
            // NewZealandConvention.NZ_AU_NumberOf3377PerLoop; other document types keep the base
            // check.
            if (Doc.DocumentType == eDocumentType.Solution)
                NewZealandConvention.NZ_AU_NumberOf3377PerLoop(Doc, Result);
            else
                base.ValidateNumberOf_3377_3378_4477(Doc, Result);
        }

        public override void ValidateMaxDetectorsPerSCI(IDocument Doc, System.Collections.Generic.List<ValidateResult> Result)
        {
            foreach (ControlUnit cu in Doc.ControlUnits)
            {
                foreach (Loop loop in cu.Loops)
                {
                    int sciCount = 0;
                    foreach (LoopUnit lu in loop.LoopUnits)
                    {
                        if (lu is SCI4370 || lu is MCP4433 || lu is ASI4477)
                            sciCount++;
                    }
                    // Each counted SCI, MCP or ASI unit allows 40 more units on top of a base of
                    // 40, and the counted units are themselves part of the total; for example, one
                    // SCI4370 allows 80, so a loop of 81 units adds TooFewSCI.
                    if (((sciCount + 1) * 40) < loop.LoopUnits.Count)
                        Result.Add(new TooFewSCI(loop, Standards.EN54_2, 40));
                }
            }
        }

        public override void ValidateNZSilenceSwitchUsed(System.Collections.Generic.List<ValidateResult> L, Input I)
        {
            // Do nothing special for AU, even though they do have the same switches
        }
    }
}
