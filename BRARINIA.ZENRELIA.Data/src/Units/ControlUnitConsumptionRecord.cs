/*
 * Holds one row of control unit consumption data: a type name, a numeric type, an amount, and
 * quiescent and maximum consumption values. Both consumption values are also exposed as text with
 * one decimal. The maximum text stays empty unless the constructor enabled it.
 */
using System;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class ControlUnitConsumptionRecord
    {
        public string Type { get; set; }

        public uint LUType = 0;
        
        public uint Amount { get; set; }
        
        public double QuiescentConsumptionDouble { get; set; }
        public string QuiescentConsumption
        {
            get
            {
                // "#0.0" always keeps one decimal and at least one integer digit, so 0.04 becomes
                // "0.0" and 12.34 becomes "12.3".
                return this.QuiescentConsumptionDouble.ToString("#0.0");
            }
        }

        public double MaxQuiescentConsumptionDouble { get; set; }
        public string MaxQuiescentConsumption
        {
            get
            {
                // The raw double is still readable through MaxQuiescentConsumptionDouble; only the
                // text form is blanked.
                if (!this.fShowMax)
                    return string.Empty;
                return this.MaxQuiescentConsumptionDouble.ToString("#0.0");
            }
        }

        /// <summary>
        /// Only the constructors set this flag; nothing else changes it.
        /// </summary>
        private bool fShowMax = false;

        /// <summary>
        /// With this constructor the maximum text is always empty.
        /// </summary>
        public ControlUnitConsumptionRecord(string T, uint TT, uint A, double N, double M)
        {
            this.Type = T;
            this.LUType = TT;
            this.Amount = A;
            this.QuiescentConsumptionDouble = N;
            this.MaxQuiescentConsumptionDouble = M;
            this.fShowMax = false;
        }

        /// <summary>
        /// Same as the five-argument form, except fShowMaxActive decides whether
        /// MaxQuiescentConsumption returns text.
        /// </summary>
        public ControlUnitConsumptionRecord(string T, uint TT, uint A, double N, double M, bool fShowMaxActive)
        {
            this.Type = T;
            this.LUType = TT;
            this.Amount = A;
            this.QuiescentConsumptionDouble = N;
            this.MaxQuiescentConsumptionDouble = M;
            this.fShowMax = fShowMaxActive;
        }

    }
}
