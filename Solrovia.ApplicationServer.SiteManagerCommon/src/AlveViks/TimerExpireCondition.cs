using System;
using Solrovia.Core.Attributes;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Timer expire condition
    /// </summary>
    [Serializable]
    public class TimerExpireCondition : OpenTimerCondition
    {
        #region Fields
        /// <summary>
        /// Expire flag
        /// </summary>
        private bool isExpired = false;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="TimerExpireCondition"/> class.
        /// </summary>
        public TimerExpireCondition() : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimerExpireCondition"/> class.
        /// </summary>
        /// <param name="macro">Macro that is associated with this object</param>
        public TimerExpireCondition(OpenMacro macro) : base(ConditionType.Expire, macro)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets a value indicating whether this timer has been expired
        /// </summary>
        /// <value>
        ///   <c>true</c> if IsExpired; otherwise, <c>false</c>.
        /// </value>
        [DisplayExpression("OpenMacro_IsExpired_", AllowedValues = new object[] { true })]
        [ControllerName("Signalled")]
        public bool IsExpired
        {
            get
            {
                // Plain read; unlike the setter, it does not touch Selected.
                return this.isExpired;
            }

            set
            {
                // Assigning either value selects IsExpired. The display attribute offers only
                // true, and ControllerName maps the expression to Signalled.
                this.Selected = "IsExpired";
                this.isExpired = value;
            }
        }
        #endregion

        /// <summary>
        /// Checks the integrity of the object
        /// </summary>
        /// <returns>
        ///   <c>true</c> if the object contains all the required information, otherwise <c>false</c>.
        /// </returns>
        public override bool Validate()
        {
            bool isValidated = true;

            // No checks are added beyond the base class.
            isValidated = base.Validate();

            return isValidated;
        }
    }
}
