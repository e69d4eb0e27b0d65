using System;

using BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Collections;

namespace BRARINIA.ZENRELIA.Deviation
{
    /// <summary>
    /// Fault reported for a repeater on an expansion board, identified by control unit, board and
    /// unit.
    /// </summary>
    [Serializable]
    public class FBP1582Fault : Fault
    {
        /// <summary>
        /// The Unit property exposes this value, and ToString writes it as the first placeholder.
        /// </summary>
        private byte DU;
        /// <summary>
        /// Gets or sets the number of the expansion board containing the repeater
        /// </summary>
        public byte Unit
        {
            get { return DU; }
            set { DU = value; }
        }
        private byte _Board;
        /// <summary>
        /// Gets or sets the number of the repeater not reachable for PODs
        /// </summary>
        public byte Board
        {
            get { return _Board; }
            set { _Board = value; }
        }
        private byte _ControlUnit;
        /// <summary>
        /// Gets or sets the control unit number containing the repeater
        /// </summary>
        public byte ControlUnit
        {
            get { return _ControlUnit; }
            set { _ControlUnit = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FBP1582Fault"/> class.
        /// </summary>
        /// <param name="origin">The origin.</param>
        /// <param name="theState">State of the fault.</param>
        /// <param name="timestamp">The timestamp.</param>
        /// <param name="theControlUnit">The control unit number.</param>
        /// <param name="theBoard">The repeater number.</param>
        /// <param name="theDU">The expansion board number.</param>
        public FBP1582Fault(int origin, FaultState theState, DateTime timestamp,
            byte theControlUnit, byte theBoard, byte theDU)
            :
            base(origin, theState, timestamp)
        {
            // Stores the location numbers that equality, hashing and the display text use; the
            // fault state and timestamp go to the base class.
            _ControlUnit = theControlUnit;
            _Board = theBoard;
            DU = theDU;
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
                // A null argument is never equal to an instance.
                return false;
            }

            // If parameter cannot be cast to FBP1582Fault return false.
            FBP1582Fault p = obj as FBP1582Fault;
            if (p == null)
            {
                return false;
            }

            // Return true if the fields match:
            return (this.ControlUnit == p.ControlUnit) && (this.Board == p.Board)
                && (this.Unit == p.Unit);
        }

        /// <summary>
        /// Determines whether the specified F has same members as this instance.
        /// </summary>
        /// <param name="F">The fault to compare to.</param>
        /// <returns></returns>
        public bool Equals(FBP1582Fault F)
        {
            // If parameter is null return false.
            if (F == null)
            {
                return false;
            }

            // Return true if the fields match:
            return (this.ControlUnit == F.ControlUnit) && (this.Board == F.Board)
                && (this.Unit == F.Unit);
        }

        /// <summary>
        /// Each byte is widened to int before the XOR, so the location part of the hash stays
        /// within 0 to 255.
        /// </summary>
        public override int GetHashCode()
        {
            return ControlUnit ^ Board ^ Unit;
        }

        /// <summary>
        /// The pattern receives unit, board and control unit as {0}, {1} and {2}.
        /// </summary>
        public override string ToString()
        {
            return String.Format(EBLG3Texts.FBPCommunicationExpansionBoardFaultEventPattern,
                DU, _Board, _ControlUnit);
        }
        #endregion
    }
}
