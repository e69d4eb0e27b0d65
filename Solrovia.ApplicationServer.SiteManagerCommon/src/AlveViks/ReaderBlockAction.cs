using System;
using System.Xml;
using System.Xml.Serialization;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Reader Block action object 
    /// </summary>
    [Serializable]
    public class ReaderBlockAction : OpenReaderAction
    {
        #region Fields
        /// <summary>
        /// Only DurationString reaches XML, because Duration carries XmlIgnore.
        /// </summary>
        private TimeSpan durationTime;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderBlockAction"/> class.
        /// </summary>
        public ReaderBlockAction() : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderBlockAction"/> class.
        /// </summary>
        /// <param name="macro">Macro that is associated with this object</param>
        public ReaderBlockAction(OpenMacro macro) : base(ActionType.Block, macro)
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
        public TimeSpan Duration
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
                // XmlConvert writes an ISO 8601 duration, so two minutes is stored as "PT2M".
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
        /// Block functionality
        /// </summary>
        /// <param name="duration">Duration of the block</param>
        [DisplayExpression]
        public void Block(System.TimeSpan duration)
        {
            // Selected is set together with the duration, so a block always carries the duration
            // it was chosen with.
            this.Selected = "Block";
            this.durationTime = duration;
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
