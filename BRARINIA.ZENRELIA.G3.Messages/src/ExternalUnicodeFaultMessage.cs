/*
 * External fault event whose text is a fixed 14-byte block, alongside control unit, fault number
 * and text part bytes. The parse constructor and Put use the same order: base fault fields,
 * control unit, fault number, part, then exactly TextSize text bytes. Both loops catch and trace
 * per-byte exceptions instead of failing, so a short input or a short array still yields a
 * message. FaultEventDescription decodes the raw block through a converter named for UTF-16 Little
 * Endian, and BuildString adds control unit, fault number and the EXT label.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;

using BRARINIA.ZENRELIA.UnicodeCharacterTable;

using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    [Obsolete]
    public class ExternalUnicodeFaultMessage : FaultMessage, IExternalFaultMessage
    {
        #region Consts

        public const int TextSize = 14;

        #endregion Consts

        #region Members

        /// <summary>
        /// Fixed at TextSize bytes by this initializer, but the Text setter accepts an array of any
        /// length.
        /// </summary>
        private byte[] _Text = new byte[TextSize];

        #endregion Members

        #region Properties

        byte _FaultNumber;

        public byte FaultNumber
        {
            get { return _FaultNumber; }
            set { _FaultNumber = value; }
        }

        byte _ControlUnit;

        public byte ControlUnit
        {
            get { return _ControlUnit; }
            set { _ControlUnit = value; }
        }

        byte _Part;

        public byte[] Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        public override int GetControlUnitParameter()
        {
            return _ControlUnit;
        }

        public override int GetExternalFaultNumberParameter()
        {
            return _FaultNumber;
        }

        #endregion Properties

        #region Constructors

        public ExternalUnicodeFaultMessage()
            : base((ushort)MessageIDs.FaultAlarmExternalUnicodeEvent, 0)
        {
            _ControlUnit = 0;
            _FaultNumber = 0;
            _Part = 0;
        }

        public ExternalUnicodeFaultMessage(ByteArrayReader theData, FaultState theState)
            : base(theData, theState)
        {
            _ControlUnit = theData.NextByte();
            _FaultNumber = theData.NextByte();
            _Part = theData.NextByte();
            _Text = new byte[TextSize];

            // If a read throws, the exception is traced and the loop goes on, so that slot keeps
            // the zero from the fresh array; the message is still built with all 14 slots.
            for (int i = 0; i < TextSize; i++)
            {
                try
                {
                    _Text[i] = theData.NextByte();
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex);
                }
            }
        }

        /// <summary>
        /// Leaves Text as the 14 zero bytes from the field initializer.
        /// </summary>
        public ExternalUnicodeFaultMessage(byte controlUnit, byte faultNumber, byte part, byte theState)
            : base((ushort)MessageIDs.FaultAlarmExternalUnicodeEvent, theState)
        {
            _ControlUnit = controlUnit;
            _FaultNumber = faultNumber;
            _Part = part;
        }
        
        public ExternalUnicodeFaultMessage(byte origin, DateTime dt, bool isSyncMessage,
                                    byte controlUnit, byte faultNumber, byte part, byte[] textdata,
                                    byte theState)
            : base(origin, (ushort) MessageIDs.FaultAlarmExternalUnicodeEvent, dt, isSyncMessage, theState)
        {
            _ControlUnit = controlUnit;
            _FaultNumber = faultNumber;

            // A null textdata keeps the zero-filled block; a shorter array fills the leading bytes
            // and leaves the rest zero, while one longer than TextSize makes CopyTo throw.
            // Example: 6 bytes fill slots 0 to 5, and slots 6 to 13 stay 0.
            if (textdata != null)
            {
                textdata.CopyTo(_Text, 0);
            }

            _Part = part;
        }

        #endregion Constructors

        #region Methods

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);

            B.NextByte = _ControlUnit;
            B.NextByte = _FaultNumber;
            B.NextByte = _Part;

            // Writes TextSize bytes, matching the 14 the parse constructor reads; an exception on
            // a single byte is traced and the loop continues.
            for (int i = 0; i < TextSize; i++)
            {
                try
                {
                    B.NextByte = _Text[i];
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex);
                }
            }
        }

        #endregion Methods

        public int FaultId
        {
            get { return _FaultNumber; }
        }

        public byte TextPart
        {
            get { return _Part; }
        }

        public byte[] TextData
        {
            get { return _Text; }
        }

        public override string FaultEventDescription
        {
            get
            {
                var converter = new EBL512G3StringConverter("UTF-16 Little Endian");

                if (converter != null)
                {
                    string text = string.Empty;
                    // Any exception from the conversion is caught and replaced by the fixed text
                    // "String conversion failed", so this getter does not throw for bad text
                    // bytes.
                    try
                    {
                        text = converter.FromControlUnitString(_Text);
                    }
                    catch
                    {
                        System.Diagnostics.Trace.WriteLine("Exception for " + text);
                        text = "String conversion failed";
                    }
                    return text;
                }

                return string.Empty;
            }
        }

        #region Build string

        protected override string BuildString()
        {
            string txt = base.BuildString();
            V1_1.BuildStringHelper.SetControlUnit(ref txt, _ControlUnit);
            V1_1.BuildStringHelper.SetGeneralCode(ref txt, _FaultNumber);
            BuildEvent(ref txt, "EXT");
            return txt;
        }

        #endregion
    }
}
