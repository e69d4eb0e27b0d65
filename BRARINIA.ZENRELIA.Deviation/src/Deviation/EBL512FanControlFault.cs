using System;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBL512;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Collections;

namespace BRARINIA.ZENRELIA.Deviation
{
    /// <summary>
    /// Fan control fault, identified by control unit and fan number.
    /// </summary>
    public class EBL512FanControlFault : Fault
    {
        private byte _ControlUnit;
        /// <summary>
        /// Gets the number of the control unit, the fault is a part of
        /// </summary>
        public byte ControlUnit
        {
            get { return _ControlUnit; }
        }

        /// <summary>
        /// The fan number comes from the constructor argument named theBoard.
        /// </summary>
        private byte _Fan;
        /// <summary>
        /// Gets the number of the fan, the fault is a part of
        /// </summary>
        public byte Fan
        {
            get { return _Fan; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EBL512FanControlFault"/> class.
        /// </summary>
        /// <param name="origin">The origin.</param>
        /// <param name="theState">The state.</param>
        /// <param name="timestamp">The timestamp.</param>
        /// <param name="theControlUnit">The control unit.</param>
        /// <param name="theBoard">The fan.</param>
        public EBL512FanControlFault(int origin, FaultState theState, DateTime timestamp,
            byte theControlUnit, byte theBoard)
            :
            base(origin, theState, timestamp)
        {
            // Both numbers are read-only after construction, so the hash stays stable while the
            // fault is stored in a hashed collection.
            _ControlUnit = theControlUnit;
            _Fan = theBoard;
        }

        #region base overrides

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter cannot be cast to EBL512FanControlFault return false.
            EBL512FanControlFault p = obj as EBL512FanControlFault;
            if (p == null)
            {
                return false;
            }

            // Return true if the fields match:
            return (this.ControlUnit == p.ControlUnit) && (this.Fan == p.Fan);
        }

        /// <summary>
        /// Determines whether the specified F has same members as this instance.
        /// </summary>
        /// <param name="F">The fault to compare to.</param>
        /// <returns></returns>
        public bool Equals(EBL512FanControlFault F)
        {
            // If parameter is null return false.
            if (F == null)
            {
                return false;
            }

            // Return true if the fields match:
            return (this.ControlUnit == F.ControlUnit) && (this.Fan == F.Fan);
        }

        public override int GetHashCode()
        {
            // The hash is the XOR of the two location bytes, so control unit 1 with fan 2
            // hashes the same as control unit 2 with fan 1.
            return ControlUnit ^ Fan;
        }

        /// <summary>
        /// The pattern receives fan as {0} and control unit as {1}, and two empty strings fill {2}
        /// and {3}.
        /// </summary>
        public override string ToString()
        {
            // The text is cut to 40 characters, so the formatted text must be at least 40
            // characters long or Substring throws.
            return string.Format(EBL512Texts.FanControlFaultPattern, 
                _Fan, _ControlUnit, String.Empty, String.Empty).Substring(0, 40);
        }

        #endregion
    }
}
