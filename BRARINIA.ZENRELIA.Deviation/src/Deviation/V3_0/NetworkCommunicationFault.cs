/*
 * Records a communication fault on the network between two control units, with a channel and a
 * unit number, and formats it with one of two localized patterns. Channel 0 uses the normal
 * pattern and any other channel the backup-channel pattern; both get from, to and unit number plus
 * a trailing empty string. Equality and hashing cover these four bytes only, not the fault state
 * or time.
 */
using System;
using BRARINIA.ZENRELIA.IMsgDev ;

namespace BRARINIA.ZENRELIA.Deviation.V3_0
{
    /// <summary>
    /// NetworkCommunicationFault v3.0
    /// </summary>
    public class NetworkCommunicationFault : Deviation.Fault
    {
        /// <summary>
        /// State and time go to the base Fault; the four bytes are stored through their public
        /// setters.
        /// </summary>
        public NetworkCommunicationFault( Int32 origin , FaultState state , DateTime dt , byte channel, byte fromCU, byte toCU, byte unitNumber ) : base( origin, state, dt )
        {
            Channel = channel;
            FromCU = fromCU;
            ToCU = toCU;
            UnitNumber = unitNumber;
        }

        public byte Channel { get; set; }
        public byte FromCU { get; set; }
        public byte ToCU { get; set; }
        public byte UnitNumber { get; set; }

        public override string ToString()
        {
            if (Channel == 0)
            {
                return string.Format(ControlUnitTexts.Latest.Texts.NetworkCommunicationFaultPattern, FromCU, ToCU, UnitNumber, "");
            }

            return string.Format(ControlUnitTexts.Latest.Texts.NetworkCommunicationBackupChannelFaultPattern, FromCU, ToCU, UnitNumber, ""); 
        }

        #region Comparisons
        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            NetworkCommunicationFault f = obj as NetworkCommunicationFault;
            if (f == null) return false;

            // Equality uses the channel, the from and to control units and the unit number, the
            // fields the acknowledgement sends back.
            return f.Channel == this.Channel &&
                f.FromCU == this.FromCU && f.ToCU == this.ToCU &&
                f.UnitNumber == this.UnitNumber;
        }

        public bool Equals(NetworkCommunicationFault F)
        {
            if (F == null)
            {
                return false;
            }
            return F.Channel == this.Channel &&
                F.FromCU == this.FromCU && F.ToCU == this.ToCU &&
                F.UnitNumber == this.UnitNumber;
        }

        public override int GetHashCode()
        {
            // XOR of four bytes stays within 0 to 255, so many faults share a hash, e.g. from 1 to
            // 2 and from 2 to 1 on the same channel and unit; Equals still tells them apart.
            return this.Channel ^ this.FromCU ^ this.ToCU ^ this.UnitNumber;
        }
        #endregion
    }
}
