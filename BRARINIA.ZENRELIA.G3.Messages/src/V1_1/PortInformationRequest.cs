/*
 * Defines message 1100, which asks for one port's information on a given control unit. It adds no
 * fields beyond its base and is tagged PORT INFO REQUEST in the log.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class PortInformationRequest : PortInformationMessage
	{
		public PortInformationRequest() : base(1100, 0, 0)
		{
		}

		public PortInformationRequest(byte theControlUnit, eEBLCommunicationPort thePort) 
			: base(1100, theControlUnit, thePort)
		{
		}

		public PortInformationRequest(ByteArrayReader theData) : base(theData)
		{
		}

		public override string EventDescription
		{
			get
			{
				// The port comes from the base field, and the enum's ToString gives its member
				// name, or the number if no member matches.
				return "Port information request for port " + _Port.ToString();
			}
		}

		protected override string BuildString()
		{
			string s = base.BuildString();

			BuildStringHelper.SetEvent(ref s, "PORT INFO REQUEST");

			return s;
		}

	}
}
