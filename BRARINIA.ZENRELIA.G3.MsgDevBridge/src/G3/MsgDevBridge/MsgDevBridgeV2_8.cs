/*
 * Maps protocol 2.8 technical warning messages to V2_8 TechnicalWarning deviations for the 2.5
 * bridge. Three message types are recognised: an activation carrying text data, an activation
 * event and a deactivation event. Each becomes the same deviation type. CreateTechnicalWarning
 * does not defer to the base class, so any other message gives null.
 */
using System;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Deviation;
using BRARINIA.ZENRELIA.Deviation.V2_8;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.G3.Messages.V2_8;
using TechnicalWarningActivateEvent = BRARINIA.ZENRELIA.G3.Messages.V2_8.TechnicalWarningActivateEvent;
using TechnicalWarningDeActivateEvent = BRARINIA.ZENRELIA.G3.Messages.V2_8.TechnicalWarningDeActivateEvent;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.G3.MsgDevBridge
{
    public class MsgDevBridgeV2_8 : MsgDevBridgeV2_5
    {
        public MsgDevBridgeV2_8(String system, StringConverter stringconverter) : base(system, stringconverter)
        {
        }

        protected override IDeviation CreateTechnicalWarning(IMessage M)
        {
            // The with-text activation message is tested first, and its TextData becomes the
            // warning text.
            var twmsg = M as TechnicalWarningWithTextActivateMessage;
            if (twmsg != null)
            {
                // Strings are transfered with different codes in the Tft and M1 representations.
                // String is converted to the M1 representation. 
                return new BRARINIA.ZENRELIA.Deviation.V2_8.TechnicalWarning (twmsg.OriginId, twmsg.TimeStamp, twmsg.TechnicalWarningNumber, 
                                                           twmsg.TextData, twmsg.DisplayOnMainScreen,
                                                           twmsg.Latch, twmsg.Buzzer, twmsg.Status);
            }

            var event_activate = M as TechnicalWarningActivateEvent;
            if (event_activate != null)
            {
                // The event's Text takes the place of TextData, and the panel flags and status are
                // copied as in the branch above.
                return new BRARINIA.ZENRELIA.Deviation.V2_8.TechnicalWarning (event_activate.OriginId, event_activate.TimeStamp, event_activate.TechnicalWarningNumber, 
                                                           event_activate.Text, event_activate.DisplayOnMainScreen,
                                                           event_activate.Latch, event_activate.Buzzer, event_activate.Status);
            }


            var event_deactivate = M as TechnicalWarningDeActivateEvent;
            if (event_deactivate != null)
            {
                // Deactivation message, no panel settings included.
                return new BRARINIA.ZENRELIA.Deviation.V2_8.TechnicalWarning (event_deactivate.OriginId, event_deactivate.TimeStamp, event_deactivate.TechnicalWarningNumber, 
                                                           event_deactivate.Text, false,
                                                           false, false, event_deactivate.Status);
            }
            // There is no base fallback, so an unrecognised message type returns null and callers
            // must handle a null deviation.
            return null;
        }
    }
}
