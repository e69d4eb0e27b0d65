/*
 * Adds a communication port to a control unit message; the port is written after the base fields,
 * read back in the same order, and shown as a general code in the string form.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class PortInformationMessage : ControlUnitMessage
	{
		public eEBLCommunicationPort _Port;

		public eEBLCommunicationPort Port
		{
			get { return _Port; }
			set { _Port = value; }
		}

		public PortInformationMessage(ushort Id, byte theControlUnit, eEBLCommunicationPort thePort) 
			: base(Id, theControlUnit)
		{
			_Port = thePort;
		}

		public PortInformationMessage(ByteArrayReader theData) : base(theData)
		{
			_Port = (eEBLCommunicationPort) theData.NextLongWord();
		}

		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			// The base constructor consumes its fields before the body reads this 32-bit word, so
			// the write order here must match.
			B.NextLongWord = (uint)_Port;
		}

		protected override string BuildString()
		{
			string s = base.BuildString();

			BuildStringHelper.SetGeneralCode(ref s, (int)_Port) ;

			return s;
		}
	}
}
