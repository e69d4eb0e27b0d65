/*
 * An id-only message: the default constructor sets the id, the reader constructor parses just the
 * base part, and its description is one fixed localized text.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_8
{
    class ResetTechnicalWarningsRequest : Message
    {
		public ResetTechnicalWarningsRequest() : base(MessageIdDefs.ResetTechnicalWarningsRequest){}
		public ResetTechnicalWarningsRequest(ByteArrayReader D) : base(D){}

		public override string EventDescription { get { return ControlUnitTexts.Latest.Texts.TechnicalWarningDeactivateServicedString; } }
	}
}
