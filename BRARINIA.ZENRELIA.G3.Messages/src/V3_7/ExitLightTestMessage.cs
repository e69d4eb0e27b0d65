/*
 * Reports the result of an exit-light test for the unit named by the inherited technical number;
 * one result byte follows the base fields on the wire. EventDescription maps the four known
 * results to monthly or annual pass and fail patterns, and any other value to a fixed English
 * line.
 */
namespace BRARINIA.ZENRELIA.G3.Messages.V3_7
{
	using System.ComponentModel;

	using BRARINIA.ZENRELIA.Common.Tools;
	using BRARINIA.ZENRELIA.ControlUnitTexts;
	using BRARINIA.ZENRELIA.Types;

	public class ExitLightTestMessage : TechnicalNumberMessage
	{
		public const int MessageId = 10922;

		[Description("EMEX Test Result.")]
		[Category("Log")]
		[Browsable(true)]
		public eEMEXTestResult Result { get; set; }

		public ExitLightTestMessage(ByteArrayReader d)
			: base(d)
		{
			// The byte is cast without a range check, so values outside the enum reach the default
			// case in EventDescription.
			this.Result = (eEMEXTestResult)d.NextByte();
		}

		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextByte = (byte)this.Result;
		}

		public override string EventDescription
		{
			get
			{
				switch (this.Result)
				{
				case eEMEXTestResult.Test_Failed:
					return string.Format(Latest.Texts.ExitLightMonthlyTestFailedPattern, base.TechNo);
				case eEMEXTestResult.Test_Passed:
					return string.Format(Latest.Texts.ExitLightMonthlyTestPassedPattern, base.TechNo);
				case eEMEXTestResult.TestYear_Failed:
					return string.Format(Latest.Texts.ExitLightAnnualTestFailedPattern, base.TechNo);
				case eEMEXTestResult.TestYear_Passed:
					return string.Format(Latest.Texts.ExitLightAnnualTestPassedPattern, base.TechNo);
				default:
					return string.Format("Unknown EMEX Test result for {0}", base.TechNo);
				}
			}
		}
	}
}
