/*
 * Adds a sub-loop byte to the NMAST loop message base. Each constructor passes the id and location
 * up and then sets SubLoop. Reading and writing both handle it after the base fields, so it comes
 * last among them.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_5
{
    public class NMASTSubLoopMessage : NMASTLoopMessage
    {
        public byte SubLoop
        {
            get;
        }

        public override int GetSubLoopParameter()
        {
            return SubLoop;
        }

        protected NMASTSubLoopMessage(ushort id, byte controlunit, byte loop, byte subloop)
            : base(id, controlunit, loop)
        {
            this.SubLoop = subloop;
        }

        protected NMASTSubLoopMessage(ByteArrayReader D)
            : base(D)
        {
            // Read only after the base constructor has consumed its fields, which matches the
            // order used by Put.
            this.SubLoop = D.NextByte();
        }

        protected NMASTSubLoopMessage(byte origin, ushort id, DateTime dt, bool is_sync, byte controlunit, byte loop, byte subloop)
            : base(origin, id, dt, is_sync, controlunit, loop)
        {
            this.SubLoop = subloop;
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = SubLoop;
        }
    }
}
