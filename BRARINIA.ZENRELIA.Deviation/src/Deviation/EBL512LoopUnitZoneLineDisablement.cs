using BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.Types;
using System;
using BRARINIA.ZENRELIA.Collections;

namespace BRARINIA.ZENRELIA.Deviation
{
    /// <summary>
    /// Disablement of a loop unit, identified only by its technical number.
    /// </summary>
    public class EBL512LoopUnitZoneLineDisablement : Disablement
    {
        /// <summary>
        /// Hides the base default so that the parameterized constructor always passes
        /// BlockedByOperator as the reason.
        /// </summary>
        protected new const eDisableReason _DefaultReason = eDisableReason.BlockedByOperator;


        /// <summary>
        /// This stays null after the parameterless constructor, and Equals and GetHashCode then
        /// throw NullReferenceException when they call into it.
        /// </summary>
        private TechnicalNumber _TechNo;
        /// <summary>
        /// Gets the tech no of the device that produced the disablement
        /// </summary>
        public TechnicalNumber TechNo
        {
            get { return _TechNo; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EBL512LoopUnitZoneLineDisablement"/> class.
        /// </summary>
        public EBL512LoopUnitZoneLineDisablement()
            :
            base()
        {
        }

        /// <summary>
        /// Creates a disablement with the BlockedByOperator reason for the device with the given
        /// technical number.
        /// </summary>
        public EBL512LoopUnitZoneLineDisablement(int origin, DateTime dt, TechnicalNumber techno)
            :
            base(origin, dt, _DefaultReason)
        {
            this._TechNo = techno;
        }


        #region base overrides

        public override string ToString()
        {
            // The technical number is formatted through its own ToString into placeholder {0}.
            return String.Format(EBLG3Texts.LoopUnitLoopBlockedEventPattern, _TechNo);
        }

        /// <summary>
        /// Two disablements are equal when their technical numbers are equal according to
        /// TechnicalNumber.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter cannot be cast to EBL512LoopUnitZoneLineDisablement return false.
            EBL512LoopUnitZoneLineDisablement p = obj as EBL512LoopUnitZoneLineDisablement;
            if (p == null)
            {
                return false;
            }

            // Return true if the fields match:
            return this._TechNo.Equals(p.TechNo);
        }

        /// <summary>
        /// Determines whether the specified F has same members as this instance.
        /// </summary>
        /// <param name="F">The disablement to compare to.</param>
        /// <returns></returns>
        public bool Equals(EBL512LoopUnitZoneLineDisablement F)
        {
            // If parameter is null return false.
            if (F == null)
            {
                return false;
            }

            // Return true if the fields match:
            return this._TechNo.Equals(F.TechNo);
        }

        public override int GetHashCode()
        {
            // The hash depends on TechnicalNumber.GetHashCode, so it needs a non-null technical
            // number.
            return _TechNo.GetHashCode();
        }
        #endregion
    }
}
