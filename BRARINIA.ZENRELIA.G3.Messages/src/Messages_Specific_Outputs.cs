/*
 * Defines three interlocking-output messages on top of InterlockingMessage, which holds a message
 * id, an area and a point. They are the unblock request (3021), the blocked notice (3022) and the
 * unblocked notice (3023). Each has a parameterless constructor with area and point 0, a reader
 * constructor and an origin/timestamp constructor. EventDescription formats the area and point
 * into a localized pattern, and BuildString replaces the event label.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	/// <summary>
	/// Class fuer StelloutputControlRequest
	/// </summary>
	public class UnBlockInterlockingOutputRequest : InterlockingMessage
	{
		/// <summary>
		/// 3021 is the same id as 0x0BCD in the constructor below, written in decimal.
		/// </summary>
		public UnBlockInterlockingOutputRequest() : base(3021,0,0)
		{
		}


		public UnBlockInterlockingOutputRequest (ByteArrayReader theData) : base(theData)
		{
		}		
		
		/// <summary>
		/// Builds the request for a given area and point. 0x0BCD equals 3021.
		/// </summary>
		public UnBlockInterlockingOutputRequest(UInt16 theArea, byte thePoint) : base(0x0BCD,theArea,thePoint)
		{
			
		}

		public UnBlockInterlockingOutputRequest(byte origin, DateTime dt, bool isSyncMessage, UInt16 area, byte point): base(origin, 3021, dt, isSyncMessage, area, point)
		{

		}
        /// <summary>
        /// Eventdescription fuer diese Message
        /// </summary>
        public override string EventDescription
        {
            get
            {
                // Area and Point fill the pattern's first two placeholders, in that order.
                return string.Format(Texts.Latest.Texts.UnBlockInterlockingOutputCommandEventPattern, Area, Point);
            }
        }

        protected override string BuildString()
        {
            string s = base.BuildString();
            BuildStringHelper.SetEvent(ref s, "IC OUTPUT ENABLE");
            return s;
        }
    }

    /// <summary>
    /// Class fuer StelloutputResponseData
    /// </summary>
    public class InterlockingOutputBlockedMessage : InterlockingMessage
	{
		/// <summary>
		/// Id 3022, with area and point both 0 until they are set or read from data.
		/// </summary>
		public InterlockingOutputBlockedMessage () : base(3022,0,0)
		{
		}


		public InterlockingOutputBlockedMessage (ByteArrayReader theData) : base(theData)
		{
		}		

		public InterlockingOutputBlockedMessage(byte origin, DateTime dt, bool isSyncMessage, UInt16 area, byte point): base(origin,3022,dt,isSyncMessage,area,point)
		{

		}
        /// <summary>
        /// Eventdescription fuer diese Message
        /// </summary>
        public override string EventDescription
        {
            get
            {
                // Formats the blocked text with area and point.
                return string.Format(Texts.Latest.Texts.InterlockingOutputBlockedEventPattern, Area, Point);
            }
        }

        protected override string BuildString()
        {
            string s = base.BuildString();
            BuildStringHelper.SetEvent(ref s, "IC OUTPUT DISABLED");
            return s;
        }

    }

    /// <summary>
    /// Class fuer StelloutputResponseData
    /// </summary>
    public class InterlockingOutputUnBlockedMessage : InterlockingMessage
    {
		/// <summary>
		/// Id 3023; the constructors mirror those of the blocked notice.
		/// </summary>
		public InterlockingOutputUnBlockedMessage () : base(3023,0,0)
		{
		}


		public InterlockingOutputUnBlockedMessage (ByteArrayReader theData) : base(theData)
		{
		}		

		public InterlockingOutputUnBlockedMessage(byte origin, DateTime dt, bool isSyncMessage, UInt16 area, byte point): base(origin,3023,dt,isSyncMessage,area,point)
		{

		}
        /// <summary>
        /// Eventdescription fuer diese Message
        /// </summary>
        public override string EventDescription
        {
            get
            {
                return string.Format(Texts.Latest.Texts.InterlockingOutputUnBlockedEventPattern, Area, Point);
            }
        }

        protected override string BuildString()
        {
            string s = base.BuildString();
            // Sets a distinct label, so the log line differs from the request's "IC OUTPUT
            // ENABLE".
            BuildStringHelper.SetEvent(ref s, "IC OUTPUT ENABLED");
            return s;
        }
    }
}
