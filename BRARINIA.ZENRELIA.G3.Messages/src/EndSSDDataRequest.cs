/*
 * Request ending an SSD data transfer, with identifier 1216 and no fields beyond those of
 * SSDMessage.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class EndSSDDataRequest : SSDMessage
	{
		public EndSSDDataRequest() : base(1216, 0, eMemoryType.None)
		{
		}
		
		public EndSSDDataRequest(byte theControlUnit, eMemoryType theSSDMemory) : base(1216, theControlUnit, theSSDMemory)
		{
		}
		
		public EndSSDDataRequest(ByteArrayReader theData) : base(theData)
		{
		}

		public override string EventDescription {
			get {return string.Format(Texts.Latest.Texts.EndSSDDataEventPattern, ControlUnit);}
		}

		protected override string BuildString()
		{
			string S = base.BuildString();
			// The memory type goes into the general-code field of the built string as its integer
			// value, and the event column reads "SSD END".
			BuildStringHelper.SetGeneralCode(ref S, (int)SSDMemory);
			BuildStringHelper.SetEvent(ref S, "SSD END");
			return S;
		}				
	}
}
