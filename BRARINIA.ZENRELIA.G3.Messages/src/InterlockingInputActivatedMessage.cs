/*
 * Builds, decodes and describes interlocking input-activated messages: each constructor hands its
 * arguments, together with the InterlockingInputActivated type code where one is taken, to
 * InterlockingActivationMessage, and this class turns Area and Point into a localized event text
 * and a labelled log string.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    /// <summary>
    /// Input-activated variant. It only fixes the message type, the description and the event
    /// label.
    /// </summary>
    public class InterlockingInputActivatedMessage : InterlockingActivationMessage
    {
        public InterlockingInputActivatedMessage() : base((ushort)eC3MessageTypes.InterlockingInputActivated)
        {
        }

        /// <summary>
        /// The reader goes straight to the base, which consumes every byte, since this class adds
        /// no fields of its own.
        /// </summary>
        public InterlockingInputActivatedMessage(ByteArrayReader theData) : base(theData)
        {
        }

        public InterlockingInputActivatedMessage(byte origin, DateTime dt, bool isSyncMessage, ushort area, byte point, byte status, byte affectbuzzer, int inputactivatedtime, int outputactivatedtime) : base(origin, (ushort)eC3MessageTypes.InterlockingInputActivated, dt, isSyncMessage, area, point, status, affectbuzzer, inputactivatedtime, outputactivatedtime)
        {
        }

        public override string EventDescription
        {
            get
            {
                // Area and Point fill the pattern placeholders {0} and {1}.
                return String.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.InterlockingInputActivateEventPattern, Area, Point);
            }
        }
        protected override string BuildString()
        {
            string s = base.BuildString();
            // Only the event field of the base log string is replaced, with a fixed label.
            BuildStringHelper.SetEvent(ref s, @"IC INPUT ACTIVATED");
            return s;
        }
    }
}
