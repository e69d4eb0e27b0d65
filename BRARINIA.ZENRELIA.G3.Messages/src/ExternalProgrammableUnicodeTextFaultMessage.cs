/*
 * Carries an externally programmed fault whose serialized form adds only a fault number word after
 * the base fault fields, and which describes itself from UTF-16 little endian text held in Text.
 * When that text is empty the description falls back to a label plus the fault number.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class ExternalProgrammableUnicodeTextFaultMessage : FaultMessage
    {
        /// <summary>
        /// 82-byte text buffer decoded by FaultEventDescription; it is not read from or written to
        /// the stream, only set through Text.
        /// </summary>
        byte[] _Text = new byte[82];
        ushort _FaultNumber;

        public byte[] Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        public ushort FaultNumber
        {
            get { return _FaultNumber; }
            set { _FaultNumber = value; }
        }

        public ExternalProgrammableUnicodeTextFaultMessage() : base((ushort)Types.eFaultId.ExternalProgrammableUnicodeTextFault, 0)
        {
            _FaultNumber = 0;
        }

        public ExternalProgrammableUnicodeTextFaultMessage(ByteArrayReader theData, FaultState theState) : base(theData, theState)
        {
            // Reads the fault number word that Put writes after the base fields.
            _FaultNumber = theData.NextWord();
        }

        public ExternalProgrammableUnicodeTextFaultMessage(ushort faultNumber, byte theState) : base((ushort)Types.eFaultId.ExternalProgrammableUnicodeTextFault, theState)
        {
            _FaultNumber = faultNumber;
        }

        public ExternalProgrammableUnicodeTextFaultMessage(byte origin, DateTime dt, bool isSyncMessage, ushort faultNumber, byte theState) : base(origin, (ushort)Types.eFaultId.ExternalProgrammableUnicodeTextFault, dt, isSyncMessage, theState)
        {
            _FaultNumber = faultNumber;
        }

        // IMessage methods

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);

            B.NextWord = _FaultNumber;
        }

        // IFaultMessage methods

        public int FaultId => _FaultNumber;

        public override string FaultEventDescription
        {
            get
            {
                EBL512G3StringConverter ebl = new EBL512G3StringConverter(@"UTF-16 Little Endian");

                if (ebl != null)
                {
                    string res = string.Empty;

                    try
                    {
                        res = ebl.FromControlUnitString(_Text);

                        // A leading NUL means no programmed text, so the label and number are
                        // shown instead; for example, fault number 12 gives the label followed by
                        // " 12".
                        if (res[0] == 0)
                        {
                            res = Resources.CONTROLEXPRESSION_LabelExternalFault + @" " + _FaultNumber.ToString();
                        }
                    }
                    catch
                    {
                        System.Diagnostics.Trace.WriteLine("exception for " + res);

                        // Any exception during decoding, including one from indexing an empty
                        // result, yields this fixed text instead of propagating.
                        res = "string conversion failed";
                    }

                    return res;
                }

                return string.Empty;
            }
        }

        protected override string BuildString()
        {
            string res = base.BuildString();
            // The general code field carries the fault number, and the event field is tagged EXT.
            BuildStringHelper.SetGeneralCode(ref res, _FaultNumber);
            BuildEvent(ref res, @"EXT");
            return res;
        }
    }
}
