/*
 * Holds the consumption of two voltage outputs of an expansion board and sums their quiescent and
 * active values.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Printing;

namespace BRARINIA.ZENRELIA.Data.Units
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class ExpansionBoardOutputConsumption
    {
        ConsumptionUnit[] _VoltageOutputs;

        public ConsumptionUnit[] VoltageOutputs
        {
            get { return _VoltageOutputs; }
            set { _VoltageOutputs = value; }
        }

        public ExpansionBoardOutputConsumption()
        {
            // The board always starts with exactly two outputs, each with its own ConsumptionUnit.
            _VoltageOutputs = new ConsumptionUnit[2];

            for (int i = 0; i < 2; i++)
                _VoltageOutputs[i] = new ConsumptionUnit();
        }

        /// <summary>
        /// The loop is fixed at two, so a shorter array assigned to VoltageOutputs throws here and
        /// extra entries are ignored. For example, values 0.5 and 1.2 give 1.7.
        /// </summary>
        public float CalculateTotalQuiescentConsumption()
        {
            float r = 0F;
            for (int i = 0; i < 2; i++)
                r += _VoltageOutputs[i].QuiescentValue;
            return r;
        }

        public float CalculateTotalMaxConsumption()
        {
            float r = 0F;
            for (int i = 0; i < 2; i++)
                r += _VoltageOutputs[i].ActiveValue;
            return r;
        }
    }
}
