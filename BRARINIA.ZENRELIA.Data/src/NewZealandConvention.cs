/*
 * New Zealand rules on the base Convention. They match the Australian ones in battery sizing, date
 * pattern, loop unit size list, detector line types, SCI spacing and the empty silence switch
 * check. They differ by turning fault latching off by default and hiding input 0 on the control
 * unit. The class also owns the static NZ_AU_NumberOf3377PerLoop, which AustralianConvention calls
 * for solution documents.
 */
using System.Collections.Generic;

using BRARINIA.ZENRELIA.Data.Standard;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public class NewZealandConvention : Convention
    {
        public NewZealandConvention()
        {
        }

        public NewZealandConvention(string Name, uint Id, int SSDConstant)
            : base(Name, Id, SSDConstant)
        {
        }

        public override float CalcRequiredBatteryTotal(float quiscent, float active)
        {
            // Quiescent load plus twice the active load, plus 25 %: quiescent 0.4 and active 1.0
            // give 1.25 × 2.4 = 3.0.
            return 1.25f * (quiscent + 2 * active);
        }

        public override string DatePattern
        {
            get { return "dd-MM-yyyy"; }
        }

        public override object[] GetComboBoxConfiguredNumberOfLoopUnitsItems(BRARINIA.ZENRELIA.Types.eControlUnitType cuType)
        {
            return new[] { "128", "256", "512", "1020" };
        }

        /// <summary>
        /// Fault latching defaults to off in this convention.
        /// </summary>
        public override bool FaultLatchingDefaultValue
        {
            get 
	        { 
		         return false;
	        }
        }

        public override bool ShowInput0OnControlUnit
        {
            get { return false; }
        }

        public override int ConfiguredNumberOfLoopUnitsDefaultValue
        {
            get
            {
                return 1020;
            }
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
                    new InputType(BRARINIA.ZENRELIA.DotNetResources.ResManager.DETLINE_TYPE_NotUsed, (uint) eInputType.NotUsed,-1),
                    new InputType(BRARINIA.ZENRELIA.DotNetResources.ResManager.DETLINE_TYPE_Conventional, (uint) eInputType.Alarm,0),
                    new InputType(BRARINIA.ZENRELIA.DotNetResources.ResManager.DETLINE_TYPE_Ex, (uint) eInputType.ALDA,-1),
                    new InputType(BRARINIA.ZENRELIA.DotNetResources.ResManager.DETLINE_TYPE_Resistor, (uint) eInputType.Waterflow,-1),
                };
            return Items;
        }

        /// <summary>
        /// Solution documents get the 200-unit per-loop limit below; other document types fall back
        /// to the base check.
        /// </summary>
        public override void ValidateNumberOf_3377_3378_4477(IDocument Doc, System.Collections.Generic.List<ValidateResult> Result)
        {
            if (Doc.DocumentType == eDocumentType.Solution)
                NZ_AU_NumberOf3377PerLoop(Doc, Result);
            else
                base.ValidateNumberOf_3377_3378_4477(Doc, Result);
        }
        /// <summary>
        /// For each loop, sums the units counted for the four type codes passed to
        /// GetNumberOfLoopUnits and reports TooMany337XLoopUnits when the sum exceeds 200; for
        /// example, 120 + 50 + 20 + 15 = 205 gives one result, while exactly 200 passes.
        /// </summary>
        public static void NZ_AU_NumberOf3377PerLoop(IDocument Doc, System.Collections.Generic.List<ValidateResult> Result)
        {
            foreach (ControlUnit cu in Doc.ControlUnits)
            {
                foreach (Loop loop in cu.Loops)
                {
                    uint zn = (uint)loop.GetNumberOfLoopUnits(10);
                    uint som = (uint)loop.GetNumberOfLoopUnits(77);
                    uint osm = (uint)loop.GetNumberOfLoopUnits(11);
                    uint dsm = (uint)loop.GetNumberOfLoopUnits(81);

                    uint number = zn + som + osm + dsm;
                    if (number > 200)
                        Result.Add(new TooMany337XLoopUnits(loop, (int)number, 200));
                }
            }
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
                    // The allowance is 40 units plus 40 per counted SCI, MCP or ASI unit; with
                    // none counted, a loop of 41 units already adds TooFewSCI.
                    if (((sciCount + 1) * 40) < loop.LoopUnits.Count)
                        Result.Add(new TooFewSCI(loop, Standards.EN54_2, 40));
                }
            }
        }

        /// <summary>
        /// Left empty, so no silence switch result is ever added for this convention.
        /// </summary>
        public override void ValidateNZSilenceSwitchUsed(System.Collections.Generic.List<ValidateResult> L, Input I)
        {
        }
    }
}
