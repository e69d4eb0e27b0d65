/*
 * Base for SSD download messages. It adds a memory type, stored as one byte after the
 * ControlUnitMessage fields and read back from the same place. MaxMemoryType is the default when
 * no memory is given. In the text line, the control unit is set and the memory type's numeric
 * value goes into the zone field.
 */
namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class SSDMessage : ControlUnitMessage
    {
        private Types.eMemoryType _SSDMemory;
        public Types.eMemoryType SSDMemory
        {
            get { return _SSDMemory; }
        }

        public SSDMessage(ushort MessageId)
            : base(MessageId, 0)
        {
            _SSDMemory = Types.eMemoryType.MaxMemoryType;
        }

        public SSDMessage(ushort MessageId, byte theControlUnit, Types.eMemoryType theSSDMemory)
            : base(MessageId, theControlUnit)
        {
            _SSDMemory = theSSDMemory;
        }

        public SSDMessage(Common.Tools.ByteArrayReader theData)
            : base(theData)
        {
            // The cast does not check that the byte is a defined eMemoryType value.
            _SSDMemory = (Types.eMemoryType)theData.NextByte();
        }

        protected override void Put(Common.Tools.ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = (byte)_SSDMemory;
        }

        protected override string BuildString()
        {
            string m = base.BuildString();

            ZENRELIA.Messages.BuildStringHelper.SetControlUnit(ref m, this.ControlUnit);
            // The memory number is shown in the zone field, e.g. memory value 3 shows as zone 3.
            ZENRELIA.Messages.BuildStringHelper.SetZone(ref m, (int)_SSDMemory);

            return m;
        }
    }
}
