using System;
using System.Xml;
using System.Xml.Serialization;
using Solrovia.Core.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Output activation action
    /// </summary>
    [Serializable]
    public class OutputActivationAction : OpenOutputAction
    {
        #region Fields
        /// <summary>
        /// Only DurationString reaches XML, because Duration carries XmlIgnore.
        /// </summary>
        private System.TimeSpan durationTime;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="OutputActivationAction"/> class.
        /// </summary>
        public OutputActivationAction() : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputActivationAction"/> class.
        /// </summary>
        /// <param name="macro">Macro that is associated with this object</param>
        public OutputActivationAction(OpenMacro macro) : base(ActionType.Activate, macro)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        /// <value>
        /// The duration.
        /// </value>
        [XmlIgnore]
        public System.TimeSpan Duration
        {
            get
            {
                return durationTime;
            }
            set
            {
                durationTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the duration string.
        /// </summary>
        /// <value>
        /// The duration string.
        /// </value>
        public string DurationString
        {
            get
            {
                // XmlConvert writes an ISO 8601 duration, so 90 seconds is stored as "PT1M30S".
                return XmlConvert.ToString(Duration);
            }
            set
            {
                // XmlConvert throws FormatException for a malformed duration string, so a bad
                // stored value fails at deserialization.
                Duration = XmlConvert.ToTimeSpan(value);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Activate functionality
        /// </summary>
        /// <param name="duration">Duration of the activation</param>
        [DisplayExpression]
        [ControllerName("Set")]
        public void Activate(System.TimeSpan duration)
        {
            // Records Activate as the chosen expression; ControllerName maps it to Set.
            Selected = "Activate";
            // The duration is stored only on the Activate path.
            this.durationTime = duration;
        }

        /// <summary>
        /// Deactivate functionality
        /// </summary>
        [DisplayExpression]
        [ControllerName("Clear")]
        public void Deactivate()
        {
            // Only Selected changes here, so any duration from an earlier Activate call stays on
            // the object.
            Selected = "Deactivate";
        }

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
        #endregion
    }
}
