using System;

using BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBL512;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Collections;

namespace BRARINIA.ZENRELIA.Deviation
{
    /// <summary>
    /// Display unit fault, identified by control unit, expansion board, display unit and fault
    /// kind.
    /// </summary>
    [Serializable]
    public class DisplayUnit1587Fault : Fault
    {
        /// <summary>
        /// The values stay mutable through the setters, so changing one after the instance is
        /// stored in a hashed collection changes its hash.
        /// </summary>
        private byte _DisplayUnit;
        /// <summary>
        /// Gets or sets the display unit number.
        /// </summary>
        /// <value>The display unit.</value>
        public byte DisplayUnit
        {
            get { return _DisplayUnit; }
            set { _DisplayUnit = value; }
        }
        private byte _ExpansionBoard;
        /// <summary>
        /// Gets or sets the board.
        /// </summary>
        /// <value>The board.</value>
        public byte Board
        {
            get { return _ExpansionBoard; }
            set { _ExpansionBoard = value; }
        }
        private byte _ControlUnit;
        /// <summary>
        /// Gets or sets the control unit.
        /// </summary>
        /// <value>The control unit.</value>
        public byte ControlUnit
        {
            get { return _ControlUnit; }
            set { _ControlUnit = value; }
        }

        /// <summary>
        /// The fault kind is read-only and is set only by the constructor.
        /// </summary>
        private e1587DUFaultType _FaultType;
        public e1587DUFaultType FaultType
        {
            get { return _FaultType; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayUnit1587Fault"/> class.
        /// </summary>
        /// <param name="origin">The origin.</param>
        /// <param name="theState">State of the fault.</param>
        /// <param name="timestamp">The timestamp.</param>
        /// <param name="theControlUnit">The control unit.</param>
        /// <param name="theBoard">The board.</param>
        /// <param name="theDU">The Display Unit.</param>
        /// <param name="theFaultType">Type of the fault.</param>
        public DisplayUnit1587Fault(int origin, FaultState theState, DateTime timestamp,
            byte theControlUnit, byte theBoard, byte theDU, e1587DUFaultType theFaultType)
            :
            base(origin, theState, timestamp)
        {
            // The board value 0xFF stored here selects the control unit text set in ToString.
            _ControlUnit = theControlUnit;
            _ExpansionBoard = theBoard;
            _DisplayUnit = theDU;
            _FaultType = theFaultType;
        }

        #region base overrides

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/>, is equal to this instance.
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

            // If parameter cannot be cast to DisplayUnit1587Fault return false.
            DisplayUnit1587Fault p = obj as DisplayUnit1587Fault;
            if (p == null)
            {
                return false;
            }

            // Return true if the fields match:
            return (this.ControlUnit == p.ControlUnit) && (this.Board == p.Board)
                && (this.DisplayUnit == p.DisplayUnit) && (this.FaultType == p.FaultType);
        }

        /// <summary>
        /// Determines whether the specified F has same members as this instance.
        /// </summary>
        /// <param name="F">The fault to compare to.</param>
        /// <returns></returns>
        public bool Equals(DisplayUnit1587Fault F)
        {
            // If parameter is null return false.
            if (F == null)
            {
                return false;
            }

            // Return true if the fields match:
            return (this.ControlUnit == F.ControlUnit) && (this.Board == F.Board)
                && (this.DisplayUnit == F.DisplayUnit) && (this.FaultType == F.FaultType);
        }

        public override int GetHashCode()
        {
            // The enum is cast to int so that it can join the XOR with the byte location numbers.
            return ControlUnit ^ Board ^ DisplayUnit ^ (int)FaultType;
        }

        /// <summary>
        /// Chooses the localized text by where the display unit is attached and by the fault kind.
        /// </summary>
        public override string ToString()
        {
            // Board 0xFF marks a display unit attached directly to the control unit, which uses
            // the shorter EBLG3 patterns with display unit as {0} and control unit as {1}.
            if (_ExpansionBoard == 0xFF)
            {
                // fault related to the control unit
                switch (_FaultType)
                {
                    case e1587DUFaultType.AAUCommLoss:
                        return String.Format(EBLG3Texts.AAUCommFaultPattern, _DisplayUnit, _ControlUnit);
                    case e1587DUFaultType.AAUFault:
                        return String.Format(EBLG3Texts.AAUFaultPattern, _DisplayUnit, _ControlUnit);
                    case e1587DUFaultType.AAUShortCut:
                        return String.Format(EBLG3Texts.AAUSSDFaultPattern, _DisplayUnit, _ControlUnit);
                    case e1587DUFaultType.EPUCommLoss:
                        return String.Format(EBLG3Texts.EPUCommFaultPattern, _DisplayUnit, _ControlUnit);
                    case e1587DUFaultType.EPUFault:
                        return String.Format(EBLG3Texts.EPUFaultPattern, _DisplayUnit, _ControlUnit);
                    case e1587DUFaultType.EPUShortCut:
                        return String.Format(EBLG3Texts.EPUSSDFaultPattern, _DisplayUnit, _ControlUnit);
                    case e1587DUFaultType.FBPCommLoss:
                        return String.Format(EBLG3Texts.FBPCommFaultPattern, _DisplayUnit, _ControlUnit);
                    case e1587DUFaultType.FBPFault:
                        return String.Format(EBLG3Texts.FBPFaultPattern, _DisplayUnit, _ControlUnit);
                    case e1587DUFaultType.FBPShortCut:
                        return String.Format(EBLG3Texts.FBPSSDFaultPattern, _DisplayUnit, _ControlUnit);
                    // An unlisted fault kind still produces readable text that names the kind and
                    // the location.
                    default:
                        return String.Format("Unknown fault type DisplayUnit1587Fault {0} {1} {2}",
                            _FaultType, _DisplayUnit, _ControlUnit);
                }
            }
            // For display units on an expansion board, the EBL512 patterns take display unit,
            // board and control unit as {0} to {2}, and two empty strings fill {3} and {4}.
            switch (_FaultType)
            {
                case e1587DUFaultType.AAUCommLoss:
                    // The text is cut to its first 40 characters, so Substring throws
                    // ArgumentOutOfRangeException if the formatted text is shorter than 40.
                    return String.Format(EBL512Texts.AAUCommFaultPattern,
                        _DisplayUnit, _ExpansionBoard, _ControlUnit, String.Empty, String.Empty).Substring(0, 40);
                case e1587DUFaultType.AAUFault:
                    return String.Format(EBL512Texts.AAUFaultPattern,
                        _DisplayUnit, _ExpansionBoard, _ControlUnit, String.Empty, String.Empty).Substring(0, 40);
                case e1587DUFaultType.AAUShortCut:
                    return String.Format(EBL512Texts.AAUSSDFaultPattern,
                        _DisplayUnit, _ExpansionBoard, _ControlUnit, String.Empty, String.Empty).Substring(0, 40);
                case e1587DUFaultType.EPUCommLoss:
                    return String.Format(EBL512Texts.EPUCommFaultPattern,
                        _DisplayUnit, _ExpansionBoard, _ControlUnit, String.Empty, String.Empty).Substring(0, 40);
                case e1587DUFaultType.EPUFault:
                    return String.Format(EBL512Texts.EPUFaultPattern, 
                        _DisplayUnit, _ExpansionBoard, _ControlUnit, String.Empty, String.Empty).Substring(0, 40);
                case e1587DUFaultType.EPUShortCut:
                    return String.Format(EBL512Texts.EPUSSDFaultPattern, 
                        _DisplayUnit, _ExpansionBoard, _ControlUnit, String.Empty, String.Empty).Substring(0, 40);
                case e1587DUFaultType.FBPCommLoss:
                    return String.Format(EBL512Texts.FBPCommFaultPattern, 
                        _DisplayUnit, _ExpansionBoard, _ControlUnit, String.Empty, String.Empty).Substring(0, 40);
                case e1587DUFaultType.FBPFault:
                    return String.Format(EBL512Texts.FBPFaultPattern, 
                        _DisplayUnit, _ExpansionBoard, _ControlUnit, String.Empty, String.Empty).Substring(0, 40);
                case e1587DUFaultType.FBPShortCut:
                    return String.Format(EBL512Texts.FBPSSDFaultPattern, 
                        _DisplayUnit, _ExpansionBoard, _ControlUnit, String.Empty, String.Empty).Substring(0, 40);
                // This fallback is also cut to 40 characters, and its text can be shorter than
                // that with small numbers, for example when all three numbers are single digits.
                default:
                    return String.Format("Unknown fault type DisplayUnit1587Fault {0} {1} {2} {3}", 
                        _FaultType, _DisplayUnit, _ExpansionBoard, _ControlUnit, String.Empty, String.Empty).Substring(0, 40);
            }
        }
        #endregion
    }
}
