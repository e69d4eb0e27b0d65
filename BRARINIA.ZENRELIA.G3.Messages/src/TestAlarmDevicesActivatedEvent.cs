/*
 * Reports that alarm devices were switched into test, as a plain Message carrying an extended
 * origin and a flag for partial failure. Those two fields are read after the base header, and the
 * description chooses between two localized texts by the flag.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  public class TestAlarmDevicesActivatedEvent : Message
  {
    /// <summary>
    /// Read from the bytes as a 32-bit long word.
    /// </summary>
    private uint _ExtendedOrigin;
    /// <summary>
    /// Set when not every device could be activated.
    /// </summary>
    private bool _NotAllSucceeded;

    public uint ExtendedOrigin
    {
      get { return _ExtendedOrigin; }
      set { _ExtendedOrigin = value; }
    }

    public bool NotAllSucceeded
    {
      get { return _NotAllSucceeded; }
      set { _NotAllSucceeded = value; }
    }

    public TestAlarmDevicesActivatedEvent() : base((ushort) MessageIDs.TestAlarmDevicesActivatedEvent)
    {
      // Defaults describe a fully successful activation from extended origin 0.
      _ExtendedOrigin = 0;
      _NotAllSucceeded = false;
    }

    public TestAlarmDevicesActivatedEvent(ByteArrayReader theData) : base(theData)
    {
      // Order is fixed: the long word first, then one status byte.
      _ExtendedOrigin = theData.NextLongWord();
      // Any nonzero byte counts as true; 0x01 or 0xFF both give true, only 0x00 gives false.
      _NotAllSucceeded = theData.NextByte() > 0;
    }

    public TestAlarmDevicesActivatedEvent(byte origin, DateTime dt, bool isSyncMessage, uint extendedorigin,
                                          bool notallsucceeded)
      : base(origin, (ushort) MessageIDs.TestAlarmDevicesActivatedEvent, dt, isSyncMessage)
    {
      _ExtendedOrigin = extendedorigin;
      _NotAllSucceeded = notallsucceeded;
    }

    public override string EventDescription
    {
      get
      {
        // The partial-failure text takes precedence; neither text includes the extended origin.
        if (_NotAllSucceeded)
        {
          return Latest.Texts.TestAlarmDevicesActivatedNotAllSucceededString;
        }
        else
        {
          return Latest.Texts.TestAlarmDevicesActivatedString;
        }
      }
    }
  }
}
