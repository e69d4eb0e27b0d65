/*
 * Technical warning message for a warning becoming active. The value constructors pass the
 * TechnicalWarningActivation id to the base, and the reader constructor leaves all parsing to
 * TechnicalWarningMessage. BuildString reports the warning number as the general code and labels
 * the event as an activation.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Messages;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class TechnicalWarningActivateEvent: 
		TechnicalWarningMessage
	{
		public TechnicalWarningActivateEvent() : 
			base((ushort) MessageId.TechnicalWarningActivation)
		{
		}
		public TechnicalWarningActivateEvent(ByteArrayReader theData) : 
			base(theData)
		{
		}
		public TechnicalWarningActivateEvent(ushort theTechnicalWarningNumber) : 
			base((ushort) MessageId.TechnicalWarningActivation, theTechnicalWarningNumber)
		{
		}    
		public TechnicalWarningActivateEvent(byte origin, DateTime dt, bool isSyncMessage, ushort theTechnicalWarningNumber) : 
			base(origin, (ushort) MessageId.TechnicalWarningActivation, dt, isSyncMessage, theTechnicalWarningNumber)
		{
        }        

		/// <summary>
		/// The base string comes first; the helpers then overwrite the general code and event
		/// fields in place.
		/// </summary>
		protected override string BuildString()
		{
			string s = base.BuildString();

            BuildStringHelper.SetGeneralCode(ref s, this.TechnicalWarningNumber);
			BuildStringHelper.SetEvent(ref s, "TECHWARNING ACTIVATED");
			return s;
		}

	}
}
