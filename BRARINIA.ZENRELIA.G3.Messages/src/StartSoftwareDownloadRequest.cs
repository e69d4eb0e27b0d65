/*
 * Request telling a control unit to start a software download at a given baud rate into a given
 * memory type. After the control-unit fields it carries the baud rate as a 32-bit long word and
 * the memory type as one byte.
 */
using BRARINIA.ZENRELIA.Common.Tools;

using BRARINIA.ZENRELIA.ControlUnitTexts;

using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class StartSoftwareDownloadRequest : ControlUnitMessage
    {
        #region Properties

        private uint _BaudRate;

        public uint BaudRate
        {
            get { return _BaudRate; }
            set { _BaudRate = value; }
        }

        private eMemoryType _MemType;

        public eMemoryType MemType
        {
            get { return _MemType; }
            set { _MemType = value; }
        }

        #endregion

        #region Constructors

        public StartSoftwareDownloadRequest()
            : base((ushort)MessageIDs.StartSoftwareDownloadRequest)
        {
            BaudRate = 0;
            _MemType = eMemoryType.Boot;
        }

        public StartSoftwareDownloadRequest(byte theControlUnit, uint theBaudRate, eMemoryType theMemType)
            : base((ushort)MessageIDs.StartSoftwareDownloadRequest, theControlUnit)
        {
            BaudRate = theBaudRate;
            _MemType = theMemType;
        }

        public StartSoftwareDownloadRequest(ByteArrayReader D)
            : base(D)
        {
            // Read in the order Put writes: the four-byte baud rate first, then the memory-type
            // byte, cast to eMemoryType without a range check.
            BaudRate = D.NextLongWord();
            _MemType = (eMemoryType)D.NextByte();
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextLongWord = BaudRate;
            B.NextByte = (byte)_MemType;
        }

        #endregion

        #region Overrides

        public override string EventDescription
        {
            get
            {
                // Takes the pattern from the EBL128 text set and fills its placeholder with an
                // empty string, so neither the baud rate nor the memory type appears.
                return string.Format(ControlUnitTexts.EBL128.Texts.SoftwareStartDownloadCommandEventPattern, "");
            }
        }

        #endregion
    }
}
