using System;

using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;
using BRARINIA.ZENRELIA.Collections;

namespace BRARINIA.ZENRELIA.Deviation
{
    /// <summary>
    /// Fault of an EBL512 expansion board, identified by control unit, board and fault kind.
    /// </summary>
    public class EBL512ExpansionBoardFault : Fault
    {
        private byte _ControlUnit;
        /// <summary>
        /// Gets the number of the control unit, the fault is a part of
        /// </summary>
        public byte ControlUnit
        {
            get { return _ControlUnit; }
        }

        private byte _ExpansionBoard;
        /// <summary>
        /// Gets the number of the EBL512 expansion board, the fault is a part of
        /// </summary>
        public byte ExpansionBoard
        {
            get { return _ExpansionBoard; }
        }

        private eEBL512ExpansionBoardFaultType _FaultType;
        /// <summary>
        /// Gets the type of the fault
        /// </summary>
        public eEBL512ExpansionBoardFaultType FaultType
        {
            get { return _FaultType; }
        }

        /// <summary>
        /// Gets the pattern for the fault type
        /// </summary>
        public string FaultPattern
        {
            // Maps each fault kind to its localized pattern, and ToString relies on the
            // placeholder count of each one.
            get
            {
                switch (_FaultType)
                {
                    case eEBL512ExpansionBoardFaultType.OPU:
                        return EBLG3Texts.OutputBoardFaultPattern;
                    case eEBL512ExpansionBoardFaultType.PRT:
                        return EBLG3Texts.PRTBoardFaultPattern;
                    case eEBL512ExpansionBoardFaultType.PRTFuse:
                        return EBLG3Texts.PRTFuseFaultPattern;
                    case eEBL512ExpansionBoardFaultType.FBP:
                        return EBLG3Texts.FBPBoardFaultPattern;
                    case eEBL512ExpansionBoardFaultType.XTG:
                        return EBLG3Texts.ExtinguisherFaultPattern;
                    case eEBL512ExpansionBoardFaultType.XTWire:
                        return EBLG3Texts.ExtinguisherWireFaultPattern;
                    case eEBL512ExpansionBoardFaultType.DET8Fuse:
                        return EBLG3Texts.DET8FuseFaultPattern;
                    case eEBL512ExpansionBoardFaultType.DET8:
                        return EBLG3Texts.DET8GeneralFaultPattern;
                    case eEBL512ExpansionBoardFaultType.BS4:
                        return EBLG3Texts.BS4GeneralFaultPattern;
                    case eEBL512ExpansionBoardFaultType.BS4Fuse:
                        return EBLG3Texts.BS4FuseFaultPattern;
                    case eEBL512ExpansionBoardFaultType.BS4HighVoltage:
                        return EBLG3Texts.BS4HighVoltageFaultPattern;
                    case eEBL512ExpansionBoardFaultType.DU:
                        return EBLG3Texts.DUBoardFaultPattern;
                    case eEBL512ExpansionBoardFaultType.DUFuse:
                        return EBLG3Texts.DUBoardFuseFaultPattern;
                    // An unmapped kind returns an empty pattern, so ToString then returns an empty
                    // string.
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EBL512ExpansionBoardFault"/> class.
        /// </summary>
        /// <param name="origin">The origin.</param>
        /// <param name="theState">The state.</param>
        /// <param name="timestamp">The timestamp.</param>
        /// <param name="theControlUnit">The control unit.</param>
        /// <param name="theBoard">The board.</param>
        /// <param name="theFaultType">Type of the fault.</param>
        public EBL512ExpansionBoardFault(int origin, FaultState theState, DateTime timestamp,
            byte theControlUnit, byte theBoard, eEBL512ExpansionBoardFaultType theFaultType)
            :
            base(origin, theState, timestamp)
        {
            _ControlUnit = theControlUnit;
            _ExpansionBoard = theBoard;
            _FaultType = theFaultType;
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

            // If parameter cannot be cast to EBL512ExpansionBoardFault return false.
            EBL512ExpansionBoardFault p = obj as EBL512ExpansionBoardFault;
            if (p == null)
            {
                return false;
            }

            // Return true if the fields match:
            return (this.ControlUnit == p.ControlUnit) && (this.ExpansionBoard == p.ExpansionBoard)
                && (this.FaultType == p.FaultType);
        }

        /// <summary>
        /// Determines whether the specified F has same members as this instance.
        /// </summary>
        /// <param name="F">The fault to compare to.</param>
        /// <returns></returns>
        public bool Equals(EBL512ExpansionBoardFault F)
        {
            // If parameter is null return false.
            if (F == null)
            {
                return false;
            }

            // Return true if the fields match:
            return (this.ControlUnit == F.ControlUnit) && (this.ExpansionBoard == F.ExpansionBoard)
                && (this.FaultType == F.FaultType);
        }

        public override int GetHashCode()
        {
            // The fault kind is part of the hash, as it is of equality, so two different faults on
            // one board hash apart in most cases.
            return ControlUnit ^ ExpansionBoard ^ (int)FaultType;
        }

        /// <summary>
        /// The number of arguments depends on the fault kind, because some patterns name only the
        /// control unit.
        /// </summary>
        public override string ToString()
        {
            // The XTG, XTWire and FBP patterns take only the control unit, as {0}.
            if (_FaultType == eEBL512ExpansionBoardFaultType.XTG ||
                _FaultType == eEBL512ExpansionBoardFaultType.XTWire ||
                _FaultType == eEBL512ExpansionBoardFaultType.FBP)
            {
                return string.Format(FaultPattern, _ControlUnit);
            }
            // All other patterns take the board as {0} and the control unit as {1}.
            return string.Format(FaultPattern, _ExpansionBoard, _ControlUnit);
        }

        #endregion
    }
}
