/*
 * Reassembles external fault text that arrives split over several messages, grouping parts by
 * fault number and slotting each by its text part index. Each incoming message is offered to the
 * stored holders with the same fault number, and the first holder it completes is turned into a
 * user programmable fault. A message that completes no holder starts a new holder, and the call
 * returns null. Unicode messages use six slots and decode UTF-16 text; plain messages use three
 * slots and decode through the supplied string converter.
 */
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace BRARINIA.ZENRELIA.G3.MsgDevBridge
{
    class ExternalFaultComposer
    {
        public class Holder
        {
            /// <summary>
            /// Slots are indexed by TextPart, and the array length sets how many parts make a
            /// complete fault.
            /// </summary>
            private BRARINIA.ZENRELIA.IMsgDev.IExternalFaultMessage[] M;
            private byte _FaultNumber;

            public byte FaultNumber { get => _FaultNumber; set => _FaultNumber = value; }

            public Holder(BRARINIA.ZENRELIA.G3.Messages.V1_1.ExternalUnicodeFaultMessage Msg)
            {
                // A message whose TextPart lies outside 0 to 5 is not stored, but the holder still
                // takes its fault number and waits for the other parts.
                M = new ExternalUnicodeFaultMessage[6] { null, null, null, null, null, null };
                if (IsValidPart((int)Msg.TextPart))
                    M[(int)Msg.TextPart] = Msg;
                _FaultNumber = Msg.FaultNumber;
            }

            public Holder(BRARINIA.ZENRELIA.G3.Messages.V1_1.ExternalFaultMessage Msg)
            {
                M = new ExternalFaultMessage[3] { null, null, null };
                if (IsValidPart((int)Msg.TextPart))
                    M[(int)Msg.TextPart] = Msg;
                _FaultNumber = Msg.FaultNumber;
            }

            private bool IsValidPart(int part)
            {
                return part >= 0 && part < M.Length;
            }

            public bool FaultComplete
            {
                get
                {
                    foreach (var m in M)
                        if (m == null) return false;
                    return true;
                }
            }

            public void HandleMessage(BRARINIA.ZENRELIA.IMsgDev.IExternalFaultMessage Msg)
            {
                // Messages with another fault number or an out of range part are ignored entirely,
                // state included.
                if (Msg.FaultNumber == _FaultNumber && IsValidPart((int)Msg.TextPart))
                {
                    // A repeated part keeps the first copy, yet its state is still copied to every
                    // stored part, so the latest message's state wins.
                    if (M[(int)Msg.TextPart] == null)
                        M[(int)Msg.TextPart] = Msg;
                    foreach (var m in M)
                        if (m != null)
                            m.State = Msg.State;
                }
            }

            public BRARINIA.ZENRELIA.G3.Deviation.UserProgrammableFault CreateUnicodeFault()
            {
                List<byte> bytes = new List<byte>();
                foreach (var m in M)
                    if (m != null)
                        bytes.AddRange(m.TextData);
                byte[] ba = bytes.ToArray();
                int length;
                // Scans aligned two-byte units for the first UTF-16 zero terminator: for bytes 41
                // 00 00 00 the check fails at 0 and stops at 2, giving "A". With no terminator the
                // length stops at the last even index, so an odd trailing byte is dropped.
                for (length = 0; length + 1 < ba.Length; length += 2)
                    if (ba[length] == 0 && ba[length + 1] == 0) break;

                string s = Encoding.Unicode.GetString(ba, 0, length);
                // Metadata comes from part 0, which FaultComplete guarantees is present, while the
                // raw byte array still holds everything after the terminator.
                return new BRARINIA.ZENRELIA.G3.Deviation.UserProgrammableFault(M[0].OriginId,
                    M[0].State, M[0].TimeStamp.Year, M[0].TimeStamp.Month,
                    M[0].TimeStamp.Day, M[0].TimeStamp.Hour, M[0].TimeStamp.Minute,
                    M[0].TimeStamp.Second, M[0].ControlUnit,
                    s,
                    ba, M[0].FaultNumber);
            }

            public BRARINIA.ZENRELIA.Deviation.EBL512UserProgrammableFault CreateFault(StringConverter stringconverter)
            {
                List<byte> bytes = new List<byte>();
                foreach (var m in M)
                    if (m != null)
                        bytes.AddRange(m.TextData);
                byte[] ba = bytes.ToArray();
                // The converter decodes the whole concatenation; no terminator search is made
                // here.
                string s = stringconverter.FromControlUnitString(ba);
                BRARINIA.ZENRELIA.Deviation.EBL512UserProgrammableFault ret =
                    new BRARINIA.ZENRELIA.Deviation.EBL512UserProgrammableFault(M[0].OriginId,
                    M[0].State, M[0].TimeStamp.Year, M[0].TimeStamp.Month,
                    M[0].TimeStamp.Day, M[0].TimeStamp.Hour, M[0].TimeStamp.Minute,
                    M[0].TimeStamp.Second, M[0].ControlUnit,
                    s,
                    ba, M[0].FaultNumber);
                return ret;
            }
        }

        ArrayList Holders = new ArrayList();

        public ExternalFaultComposer()
        {
        }

        public BRARINIA.ZENRELIA.G3.Deviation.UserProgrammableFault CreateUnicodeUserProgrammableFault(BRARINIA.ZENRELIA.G3.Messages.V1_1.ExternalUnicodeFaultMessage M)
        {
            // Null means the parts seen so far do not yet form a complete fault.
            Holder h = FindCompleteHolder(M);
            if (h != null)
                return h.CreateUnicodeFault();
            else
                Holders.Add(new Holder(M));
            return null;
        }

        public BRARINIA.ZENRELIA.Deviation.EBL512UserProgrammableFault CreateEBL512UserProgrammableFault(BRARINIA.ZENRELIA.G3.Messages.V1_1.ExternalFaultMessage M, StringConverter stringconverter)
        {
            Holder h = FindCompleteHolder(M);
            if (h != null)
                return h.CreateFault(stringconverter);
            else
                Holders.Add(new Holder(M));
            return null;
        }

        Holder FindCompleteHolder(BRARINIA.ZENRELIA.IMsgDev.IExternalFaultMessage M)
        {
            // Stops at the first holder that becomes complete, so later holders with the same
            // fault number do not receive this message.
            foreach (Holder h in Holders)
                if (h.FaultNumber == M.FaultNumber)
                {
                    h.HandleMessage(M);
                    if (h.FaultComplete) return h;
                }
            return null;
        }
    }
}
