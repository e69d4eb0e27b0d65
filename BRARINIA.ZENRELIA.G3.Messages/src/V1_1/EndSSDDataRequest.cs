/*
 * Covers the end of an SSD download. EndSSDDataRequest (1216) asks a control unit to close the
 * transfer for a memory type. EndSSDDataReply (1225) answers with a 16-bit status that reads as
 * checksum OK when zero and checksum error otherwise. Both take control unit and memory from
 * SSDMessage, and the reply appends its status word after those fields.
 */
using System;
namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class EndSSDDataRequest : SSDMessage
    {
        public EndSSDDataRequest()
            : base(1216, 0, Types.eMemoryType.MaxMemoryType) { }

        public EndSSDDataRequest(byte theControlUnit, Types.eMemoryType theSSDMemory)
            : base(1216, theControlUnit, theSSDMemory) { }

        public EndSSDDataRequest(Common.Tools.ByteArrayReader theData) : base(theData) { }

        public override string EventDescription
        {
            get
            {
                return string.Format(ControlUnitTexts.EBLG3.Texts.EndSSDDataEventPattern, this.ControlUnit);
            }
        }

        protected override string BuildString()
        {
            string m = base.BuildString();

            // The memory type's numeric value goes into the general code field of the text line.
            ZENRELIA.Messages.BuildStringHelper.SetGeneralCode(ref m, (int)this.SSDMemory);
            ZENRELIA.Messages.BuildStringHelper.SetEvent(ref m, "SSD END");

            return m;
        }
    }

    public class EndSSDDataReply : SSDMessage
    {
        UInt16 status;
        public UInt16 Status
        {
            get { return status; }
        }

        public string StatusString
        {
            get
            {
                // Only status 0 means a good checksum; any other value, such as 1, gives the error
                // text.
                if (status == 0x0000)
                    return DotNetResources.ResManager.Win128String_CHECKSUMOK;
                return DotNetResources.ResManager.Win128String_CHECKSUMERROR;
            }
        }

        public EndSSDDataReply()
            : base(1225, 0, Types.eMemoryType.MaxMemoryType)
        {
            status = 0;
        }

        /// <summary>
        /// The byte status widens into the 16-bit field, so this constructor can only set values 0
        /// to 255.
        /// </summary>
        public EndSSDDataReply(byte theControlUnit, byte theStatus, Types.eMemoryType theSSDMemory)
            : base(1225, theControlUnit, theSSDMemory)
        {
            status = theStatus;
        }

        public EndSSDDataReply(Common.Tools.ByteArrayReader theData) : base(theData)
        {
            // The status word follows the SSDMessage fields, in the same place Put writes it.
            status = theData.NextWord();
        }

        protected override void Put(Common.Tools.ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextWord = status;
        }

        public override string EventDescription
        {
            get
            {
                return string.Format(DotNetResources.ResManager.EventPatternSSDDownloadCompleted, this.ControlUnit);
            }
        }
    }
}
