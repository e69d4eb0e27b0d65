/*
 * Adapts the generic upload loop to the G3 message set. The base class's OnMessage calls the Is...
 * tests here to classify each incoming message, and the Get... methods to read the block id, fill
 * value and repeat count from it. Its ThreadProcedure sends CreateSystemInformationRequest first
 * and sends CreatePrepareSSDUploadRequest only after a reply. The constructor sizes the base
 * buffer from NumBlocks for the chosen memory type with a fixed 16-byte block, so the image is
 * NumBlocks × 16 bytes.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.G3;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Protocol;

using BRARINIA.ZENRELIA.Types;

using Resources = BRARINIA.ZENRELIA.Resources;
using System.Windows.Forms;


namespace BRARINIA.ZENRELIA.G3.SSDUploader
{
    using Constants = BRARINIA.ZENRELIA.Constants;

    public class SSDUploader : BRARINIA.ZENRELIA.SSDUploader
    {
        #region Protocol dependent implementation
        protected override ushort GetBlockIdFromSSDDataMessage(IMessage M)
        {
            if (M is BRARINIA.ZENRELIA.G3.Messages.SSDDataMessage)
                return (M as Messages.SSDDataMessage).BlockId;
            else if (M is BRARINIA.ZENRELIA.G3.Messages.SSDPackedDataMessage)
                return (M as Messages.SSDPackedDataMessage).BlockId;

            // Any other message type yields block 0. OnMessage only calls this after
            // IsSSDDataMessage or IsSSDPackedDataMessage has matched.
            return 0;
        }

        protected override byte GetDataValueFromSSDPackedDataMessage(IMessage M)
        {
            if (M is BRARINIA.ZENRELIA.G3.Messages.SSDPackedDataMessage)
                return (M as Messages.SSDPackedDataMessage).Data;

            return 0;
        }


        protected override ushort GetNumberOfRepeatedBlocksFromSSDPackedDataMessage(IMessage M)
        {
            if (M is BRARINIA.ZENRELIA.G3.Messages.SSDPackedDataMessage)
                return (M as Messages.SSDPackedDataMessage).NumberOfRepeatedBlocks;

            return 0;
        }

        protected override byte[] GetSSDBytes(IMessage M)
        {
            if (M is BRARINIA.ZENRELIA.G3.Messages.SSDDataMessage)
                return (M as Messages.SSDDataMessage).GetData();

            // Other message types fall back to the base implementation, which returns null.
            return base.GetSSDBytes(M);
        }

        protected override bool IsEndSSDDataRequest(IMessage M)
        {
            return M is BRARINIA.ZENRELIA.G3.Messages.EndSSDDataRequest;
        }

        protected override bool IsSSDDataMessage(IMessage M)
        {
            return M is BRARINIA.ZENRELIA.G3.Messages.SSDDataMessage;
        }

        protected override bool IsSSDPackedDataMessage(IMessage M)
        {
            return M is BRARINIA.ZENRELIA.G3.Messages.SSDPackedDataMessage;
        }

        protected override bool IsSystemInformationReply(IMessage M)
        {
            return M is BRARINIA.ZENRELIA.G3.Messages.SystemInformationReply;
        }

        protected override void SaveSSDBytes(IMessage M)
        {
            Messages.SSDDataMessage M1 = M as Messages.SSDDataMessage;
            // Writes the block at offset BlockId × BlockSize, so block 3 with 16-byte blocks lands
            // at offset 48. The base calls this only for ids below NumberOfBlocks and inside a
            // try, so a copy failure is traced rather than thrown.
            M1.Data.CopyTo(this._Data, M1.BlockId * BlockSize);
        }

        protected override IMessage CreatePrepareSSDUploadRequest()
        {
            return new Messages.PrepareSSDUploadRequest(this.ControlUnit, MemType);
        }

        protected override IMessage CreateSystemInformationRequest()
        {
            return new Messages.SystemInformationRequest(this.ControlUnit);
        }
        #endregion


        protected static int NumBlocks(eMemoryType MemType)
        {
            switch (MemType)
            {
                case eMemoryType.b0_IRAM2:
                    // Integer division rounds down, and the extra block covers any remainder: a
                    // 100-byte backup area gives 100/16 + 1 = 7 blocks, or 112 bytes.
                    return Constants.Instance.SizeOfBackupArea / 16 + 1;
                case eMemoryType.b1_ROM:
                    return 4096;
                case eMemoryType.mb_DIM_EEROM:
                    return 601;
                case eMemoryType.b1_IRAM_NOBOOT:
                    return 393;
                case eMemoryType.b2_EEROM:
                    return 24576;
                case eMemoryType.ReadEE:
                    return 67;
                case eMemoryType.Building:
                    return 1280;
                case eMemoryType.System:
                case eMemoryType.ReadAndWrite:
                    // The whole image a unit holds, however large: every block a data message can
                    // number (its block id has 16 bits). ReadAndWrite is the memory a download of a
                    // document writes.
                    return ushort.MaxValue + 1;
            }

            // A memory type not listed throws here, from inside the constructor's base call,
            // before any buffer exists.
            throw new NotSupportedException();
        }

        /// <summary>
        /// The 16 passed as block size must match the divisor used for the backup area in
        /// NumBlocks.
        /// </summary>
        public SSDUploader(byte theControlUnit, eMemoryType MemType, IProtocol protocol, Control theFeedBackControl)
            : base(theControlUnit, MemType, NumBlocks(MemType), 16, protocol, theFeedBackControl)
        {
        }

    }
}
