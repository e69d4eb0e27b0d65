using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.Interfaces;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
    ///<summary>
    /// Defines a Time Schedule Scope Object
    ///   - Will be a Region attached to a time schedule object
    ///   - Will be a Site attached to a time schedule object
    ///</summary>
    [Serializable]
    [TypeConverter(typeof(TimeScheduleScopeConverter))]
    public abstract class TimeScheduleScope
    {

        #region Private Fields

        /// <summary>
        /// Held as object and compared by reference in the ScopeObjectId setter.
        /// </summary>
        private object scopeObjectId;
        /// <summary>
        /// The controller and display provider are not serialized and must be set again after
        /// deserialization.
        /// </summary>
        [NonSerialized]
        private ITimeScheduleController timeScheduleController;
        [NonSerialized]
        private IDisplayError displayProvider;
        /// <summary>
        /// After deserialization this is null, not empty, because field initializers do not run
        /// then.
        /// </summary>
        [NonSerialized]
        private string errorMessage = string.Empty;
        private bool isScopeChange;

        #endregion

        #region Public Members

        /// <summary>
        /// Raised when the scope object identification is set.
        /// </summary>
        public event EventHandler<EventArgs> TimeScheduleScopeChange;

        #endregion

        #region Public Properties

        /// <summary>
        /// This is a read-only property that indicates whether there was any change
        /// in the time schedule scope.
        /// This is useful for determining whether the replace time schedule element 
        /// should be shown or not, during the save of a time schedule.
        /// </summary>
        [Browsable(false)]
        public bool IsScopeChange
        {
            get { return isScopeChange; }
        }

		/// <summary>
		/// Gets and sets the object identification for the specific
		/// Site/Region the TimeSchedule is to be attached with.
		/// </summary>
		[Browsable(false)]
		protected object ScopeObjectId
		{
			get { return this.scopeObjectId; }
			set 
            {
                // Raised on every set, before the new value is stored, so handlers still see the
                // old id.
                if (TimeScheduleScopeChange != null)
                    TimeScheduleScopeChange(this, new EventArgs());

                // This is a reference comparison, so two boxed ints of equal value count as a
                // change, e.g. setting 5 and then 5 again gives true. The flag reflects only the
                // latest set.
                this.isScopeChange = !(value == this.scopeObjectId);
                this.scopeObjectId = value; 
            }
		}

		/// <summary>
		/// Gets and sets the reference of the Time Schedule Controller to use
		/// to update the database.
		/// </summary>
		[Browsable(false)]
		public ITimeScheduleController TimeScheduleController
		{
			get { return this.timeScheduleController; }
			set { this.timeScheduleController = value; }
		}

		/// <summary>
		/// Gets and sets the reference of the provider for displaying the 
		/// error message.
		/// </summary>
		[Browsable(false)]
        public IDisplayError DisplayProvider
		{
			get { return this.displayProvider; }
			set { this.displayProvider = value; }
		}

        /// <summary>
        /// Contains the error message when anything is wrong in the validation
        /// for the time schedule region scope.
        /// </summary>
        [Browsable(false)]
        public string ErrorMessage
        {
            get
            {
                return this.errorMessage;
            }
            set { this.errorMessage = value; }
        }

        #endregion
    }

}
