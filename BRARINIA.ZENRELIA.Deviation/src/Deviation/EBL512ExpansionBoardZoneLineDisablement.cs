using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.Deviation
{
    /// <summary>
    /// Disablement of one input on a zone line expansion board, identified by control unit, board
    /// and input number.
    /// </summary>
    public class EBL512ExpansionBoardZoneLineDisablement : Disablement
    {
        /// <summary>
        /// Hides the base default so that the parameterized constructor always passes
        /// BlockedByOperator as the reason.
        /// </summary>
        protected new const eDisableReason _DefaultReason = eDisableReason.BlockedByOperator;

        private int _ControlUnit;
        /// <summary>
        /// The number of the control unit, the zoneline disablement is a part of
        /// </summary>
        public int ControlUnit
        {
            get { return _ControlUnit; }
            set { _ControlUnit = value; }
        }

        private int _Board;
        /// <summary>
        /// The number of the zoneline expansion board
        /// </summary>
        public int Board
        {
            get { return _Board; }
            set { _Board = value; }
        }

        private int _Input;
        /// <summary>
        /// The number of the input on the zoneline expansion board
        /// </summary>
        public int Input
        {
            get { return _Input; }
            set { _Input = value; }
        }



        /// <summary>
        /// Initializes a new instance of the <see cref="EBL512ExpansionBoardZoneLineDisablement"/> class.
        /// </summary>
        public EBL512ExpansionBoardZoneLineDisablement()
            :
            base()
        {
            // All three location numbers start at zero, so two default-constructed instances
            // compare equal.
            _ControlUnit = 0;
            _Input = 0;
            _Board = 0;
        }

        /// <summary>
        /// Creates a disablement with the BlockedByOperator reason, taking the location from the
        /// control unit, board and loop arguments.
        /// </summary>
        public EBL512ExpansionBoardZoneLineDisablement(int origin, DateTime dt, int controlunit, int board, int loop)
            :
            base(origin, dt, _DefaultReason)
        {
            // The field assignments set the values that Equals, GetHashCode and ToString read.
            this._ControlUnit = controlunit;
            this._Board = board;
            this._Input = loop;
        }


        #region base overrides

        /// <summary>
        /// The pattern receives input, board and control unit as {0}, {1} and {2}, so the
        /// placeholders in the localized text must follow that order.
        /// </summary>
        public override string ToString()
        {
            return String.Format(EBLG3Texts.ZoneLineInputBlockedEventPattern, _Input,
                _Board, _ControlUnit);
        }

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

            // If parameter cannot be cast to EBL512ExpansionBoardZoneLineDisablement return false.
            EBL512ExpansionBoardZoneLineDisablement p = obj as EBL512ExpansionBoardZoneLineDisablement;
            // A different Disablement subclass with the same numbers never counts as equal,
            // because the cast yields null.
            if (p == null)
            {
                return false;
            }

            // Return true if the fields match:
            return (this._ControlUnit == p.ControlUnit) && (this._Input == p.Input)
                && (this._Board == p.Board);
        }

        /// <summary>
        /// Determines whether the specified F has same members as this instance.
        /// </summary>
        /// <param name="F">The disablement to compare to.</param>
        /// <returns></returns>
        public bool Equals(EBL512ExpansionBoardZoneLineDisablement F)
        {
            // If parameter is null return false.
            if (F == null)
            {
                return false;
            }

            // Return true if the fields match:
            return (this._ControlUnit == F.ControlUnit) && (this._Input == F.Input)
                && (this._Board == F.Board);
        }

        /// <summary>
        /// Mixes the three location numbers with XOR, so swapping two
        /// equal-sized numbers gives the same hash, for example input 1 and board 2 against input 2
        /// and board 1.
        /// </summary>
        public override int GetHashCode()
        {
            return _ControlUnit ^ _Input ^ _Board;
        }

        #endregion
    }
}
