/*
 * Holds one row of loop consumption data: a type label and code, a count, and normal and maximum
 * quiescent consumption values. Each value is exposed as a raw double and as a one-decimal string.
 * The maximum string stays blank unless the six-argument constructor turns it on.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
	public class LoopConsumptionRecord
	{
		private uint amount;
		private string type;
		private double normalQuiescentConsumption;
		private double maxQuiescentConsumption;
		public uint LUType;
		/// <summary>
		/// Set only by the constructors, so whether the maximum is shown is fixed when the record
		/// is created.
		/// </summary>
		private bool fShowMax;
		public uint Amount
		{
			get
			{
				return amount;
			}
			set
			{
				amount = value;
			}
		}

		public string Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		public double QuiescentConsumptionDouble
		{
			get
			{
				return normalQuiescentConsumption;
			}
			set
			{
				normalQuiescentConsumption = value;
			}
		}

		/// <summary>
		/// The "#0.0" format keeps one leading digit and one decimal, so 12 gives "12.0" and 0.5
		/// gives "0.5".
		/// </summary>
		public string QuiescentConsumption => normalQuiescentConsumption.ToString("#0.0");

		public double MaxQuiescentConsumptionDouble
		{
			get
			{
				return maxQuiescentConsumption;
			}
			set
			{
				maxQuiescentConsumption = value;
			}
		}

		public string MaxQuiescentConsumption
		{
			get
			{
				// The string is empty unless showing is enabled, but MaxQuiescentConsumptionDouble
				// still returns the stored value.
				if (fShowMax)
				{
					return maxQuiescentConsumption.ToString("#0.0");
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// This form always leaves the maximum hidden.
		/// </summary>
		public LoopConsumptionRecord(string T, uint TT, uint A, double N, double M)
		{
			type = T;
			LUType = TT;
			amount = A;
			normalQuiescentConsumption = N;
			maxQuiescentConsumption = M;
			fShowMax = false;
		}

		public LoopConsumptionRecord(string T, uint TT, uint A, double N, double M, bool fShowMaxActive)
		{
			type = T;
			LUType = TT;
			amount = A;
			normalQuiescentConsumption = N;
			maxQuiescentConsumption = M;
			fShowMax = fShowMaxActive;
		}
	}
}
