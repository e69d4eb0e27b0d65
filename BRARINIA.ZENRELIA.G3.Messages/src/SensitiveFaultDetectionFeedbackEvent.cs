/*
 * Defines a message with id 0x048A and no payload beyond the base header. Its description is a
 * fixed English text and does not come from the localized text set.
 */
using System;


using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	/// <summary>
	/// SensitiveFaultDetectionFeedbackEvent
	/// </summary>
	public class SensitiveFaultDetectionFeedbackEvent : Message
	{		
		/// <summary>
		/// Konstruktor
		/// </summary>
        public SensitiveFaultDetectionFeedbackEvent() : base(0x048A)
		{
			
		}
		/// <summary>
		/// Konstruktor
		/// </summary>
		public SensitiveFaultDetectionFeedbackEvent(ByteArrayReader theData) : base(theData)
		{

		}

        public override string EventDescription
        {
            get
            {
                // With no format arguments, the literal string is returned unchanged.
                return String.Format("Sensitive fault detection Feedback");
            }
        }
    }
}
