using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Solrovia.Core.Attributes;
using Solrovia.Messaging;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Timer start action object 
    /// </summary>
    [Serializable]
    public class TimerStartAction : OpenTimerAction
    {
        #region Fields
        /// <summary>
        /// The logical duration time
        /// </summary>
        private TimeSpan durationTime;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="TimerStartAction"/> class.
        /// </summary>
        public TimerStartAction() : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimerStartAction"/> class.
        /// </summary>
        /// <param name="macro">Macro that is associated with this object</param>
        public TimerStartAction(OpenMacro macro) : base(ActionType.StartTimer, macro)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the duration of time
        /// </summary>
        [XmlIgnore]
        public TimeSpan Duration
        {
            // Only DurationString reaches XML, because Duration carries XmlIgnore.
            get
            {
                return this.durationTime;
            }

            set
            {
                this.durationTime = value;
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
                // XmlConvert writes an ISO 8601 duration, so five minutes is stored as "PT5M".
                return XmlConvert.ToString(this.Duration);
            }

            set
            {
                // XmlConvert throws FormatException for a malformed duration string.
                this.Duration = XmlConvert.ToTimeSpan(value);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Sets a timer process functionality
        /// </summary>
        /// <param name="duration">The duration that the timer is signalled for</param>
        [DisplayExpression]
        [ControllerName("Start")]
        public void StartTimer(TimeSpan duration)
        {
            // Selected is set together with the duration; ControllerName maps this expression to
            // Start.
            this.Selected = "StartTimer";
            this.durationTime = duration;
        }

        /// <summary>
        /// Clears a timer process functionality
        /// </summary>
        [DisplayExpression]
        [ControllerName("Clear")]
        public void StopTimer()
        {
            // Only Selected changes here, so the last StartTimer duration stays on the object.
            this.Selected = "StopTimer";
        }

        /// <summary>
        /// Creates a new SolroviaTimer named name under the selected controller object.
        /// </summary>
        [DisplayExpression]
        public void Create(string name)
        {
            // Only the Controller filter does anything; every other filter returns without effect.
            if (Filter == FilterType.Controller)
            {
                // Without a controller connection there is nothing to look up or update, so this
                // returns silently.
                if (this.Macro.Controller == null)
                    return;

                if (ControllerId > 0)
                {
                    AlveVik relatedObject = Macro.Controller.GetAlveVik(ControllerId);

                    // The criteria pair is the timer type and the related object's site id, so the
                    // lookup is scoped to that site.
                    Object[] filterCriteria = new object[2] { OpenAlveVikType.SolroviaTimer, relatedObject.SiteId };

                    // The controller call takes the criteria, and returns the details, as
                    // BinaryFormatter byte arrays.
                    byte[] detailsByte = this.Macro.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(filterCriteria));
                    DataTable dataSource = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(detailsByte).Copy();

                    // The next logical id is one above the highest existing one, so ids 1, 2 and 5
                    // give 6. An empty table starts at 1, because Max throws on an empty sequence.
                    int logicalId = 1;
                    if (dataSource.Rows.Count > 0)
                        logicalId = dataSource.AsEnumerable().Max(f => f.Field<int>("LogicalId")) + 1;

                    // The new timer is parented to the related object and placed in the same site.
                    SolroviaTimer timer = new SolroviaTimer() { LogicalId = logicalId, ObjectName = name, ParentId = relatedObject.Id, SiteId = relatedObject.SiteId };
                    this.Macro.Controller.UpdateAlveVik(timer);
                }
                else
                {
                    // A Controller filter with no controller id warns only when a display provider
                    // exists; otherwise nothing happens.
                    if (this.Macro.DisplayProvider != null)
                        this.Macro.DisplayProvider.DisplayWarning("OpemMacro_Error_NoControllerSelected", "OpenMacro_Error_Caption");
                }
            }
        }

        /// <summary>
        /// Deletes the first selected timer after the user confirms in a dialog.
        /// </summary>
        public void Delete()
        {
            if (Filter == FilterType.Controller)
            {
                if (this.Macro.Controller == null)
                    return;

                // Only ObjectIds[0] is deleted, and only on OK. Without a display provider,
                // nothing is deleted.
                if (ObjectIds.Count > 0)
                {
                    if (this.Macro.DisplayProvider != null)
                    {
                        DialogResult result = this.Macro.DisplayProvider.DisplayWarning("OpemMacro_Error_NoControllerSelected", "OpenMacro_Error_Caption");

                        if (result == DialogResult.OK)
                            this.Macro.Controller.DeleteAlveVik(ObjectIds[0]);
                    }
                }
            }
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
