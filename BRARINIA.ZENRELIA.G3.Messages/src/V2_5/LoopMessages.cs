/*
 * Defines the loop-current query pair on the NMAST loop base. Request 1914 carries only control
 * unit and loop. Reply 1915 carries the total current and resistance plus the values for four
 * sub-loops, and exposes them through Get…Parameter overrides.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_5
{
    //1915
    public class GetLoopCurrentReply : NMASTLoopMessage
    {
        public byte RequestedControlUnit { get; private set; }
        public ushort Current { get; private set; }
        public byte Resistance { get; private set; }
        public ushort[] SubLoopCurrent { get; private set; }
        public byte[] SubLoopResistance { get; private set; }

        /// <summary>
        /// After the base header this reads the requested control unit, the total current word and
        /// the resistance byte. Then come four current-and-resistance pairs read interleaved, so
        /// sub-loop 0's current and resistance precede sub-loop 1's.
        /// </summary>
        public GetLoopCurrentReply(ByteArrayReader r) : base(r)
        {
            SubLoopCurrent = new ushort[4];
            SubLoopResistance = new byte[4];
            RequestedControlUnit = r.NextByte();
            Current = r.NextWord();
            Resistance = r.NextByte();
            for (int i = 0; i < 4; i++)
            {
                SubLoopCurrent[i] = r.NextWord();
                SubLoopResistance[i] = r.NextByte();
            }
        }

        /// <summary>
        /// This returns the control unit read from the payload, not the ControlUnit of the base
        /// header.
        /// </summary>
        public override int GetRemoteControlUnitParameter()
        {
            return RequestedControlUnit;
        }
        public override int GetLoopCurrentParameter()
        {
            return Current;
        }
        public override int GetLoopResistanceParameter()
        {
            return Resistance;
        }
        /// <summary>
        /// subloop indexes fixed four-element arrays, so only 0 to 3 are valid and any other value
        /// throws IndexOutOfRangeException.
        /// </summary>
        public override int GetSubLoopCurrentParameter(int subloop)
        {
            return SubLoopCurrent[subloop];
        }
        public override int GetSubLoopResistanceParameter(int subloop)
        {
            return SubLoopResistance[subloop];
        }
        public override string EventDescription
        {
            get
            {
                string routValue = $"GetLoopCurrentReply, CU {ControlUnit}, Loop {Loop}, Resistance {Resistance}, Current {Current}, ";
                for (int i = 0; i < 4; i++)
                {
                    routValue += $"SubLoop {i}, Resistance {SubLoopResistance[i]}, Current {SubLoopCurrent[i]}, ";
                }
                // Every part ends in a comma and a space, so the last two characters are cut off.
                // For example, the text ends in "Current 5" instead of "Current 5, ".
                return routValue.Substring(0, routValue.Length - 2);
            }
        }
    }

    // 1914
    public class GetLoopCurrentRequest : NMASTLoopMessage
    {
        /// <summary>
        /// Takes id 1914 (the reply is 1915) and carries only the control unit and loop from the base
        /// header.
        /// </summary>
        public GetLoopCurrentRequest(byte cu, byte loop) : base((ushort)1914, cu, loop)
        {
        }
        public override string EventDescription
        {
            get
            {
                // Only the control unit and loop from the base header appear in the text.
                string routValue = $"GetLoopCurrentRequest, CU {ControlUnit}, Loop {Loop}";
                return routValue;
            }
        }


    }
}
