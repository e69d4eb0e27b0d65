/*
 * Declares an alarm point text message contract exposing free text, a 16-bit zone, a byte address,
 * and raw text bytes, which alone are settable.
 */
using System;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Common;
using Resources = BRARINIA.ZENRELIA.Resources;
using Constants = BRARINIA.ZENRELIA.Constants;
namespace BRARINIA.ZENRELIA.G3.Messages
{
    public interface IAlarmPointTextMessage
    {
        string FreeText { get; }
        byte[] Text { get; set; }
        UInt16 Zone { get; }
        byte Address { get; }
    }
}
