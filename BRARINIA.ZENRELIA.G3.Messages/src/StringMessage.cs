/*
 * Holds a message whose string form is a stored string rather than one rebuilt from fields.
 * BuildString and GetMessageStringParameter both return that string, and StringMessage adds the id
 * constant 31002 on top of the base.
 */
using System;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	/// <summary>
	/// Summary description for StringMessage.
	/// </summary>
	public class StringMessageBase : Message
	{
		private String _MessageString;

		public String MessageString
		{
			get { return _MessageString; }
			set { _MessageString = value; }
		}
		
		public StringMessageBase()
		{
			// This captures the base string once, at construction. Later changes to base state do
			// not alter it, and only setting MessageString replaces it.
			_MessageString = base.BuildString(); 
		}

		public override string GetMessageStringParameter()
		{
			return _MessageString;
		}
		
		public StringMessageBase(string S)
		{
			_MessageString = S;
		}
		
		protected override String BuildString ()
		{
			return _MessageString; 
		}

		public override Boolean IsLoggedByFireAlarm { get { return false; }  }		
	}
	
	public class StringMessage : StringMessageBase
	{	
		public const UInt16 MessageId=31002;
		public StringMessage()
		{
		}

		public StringMessage(string S) : base(S)
		{			
		}
	}

}
