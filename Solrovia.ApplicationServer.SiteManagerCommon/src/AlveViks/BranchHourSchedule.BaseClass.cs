/*
 * Defines the abstract contract for a serializable branch hour schedule: a subclass supplies an
 * error message, writes its settings as rows into a DataTable under a property path, and validates
 * itself. The base class keeps only an optional display provider.
 */
using System;
using System.Xml.Serialization;
using System.Data;
using System.ComponentModel;
using System.Drawing.Design;
using Solrovia.ApplicationServer.Common;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks {
    /// <summary>
    /// This class is used for
    /// Branch schedule hour to set branch hour settings
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(BranchHourScheduleConverter))]
    public abstract class BranchHourSchedule {
        // Private fields

        [NonSerialized()]
        IDisplayError displayProvider = null;

        // properties


        [Browsable(false)]
        public abstract String ErrorMessage {
            get;
            set;
        }

        /// <summary>
        /// The provider is held in a NonSerialized field, so it is not carried through
        /// serialization and is null after deserialization until it is set again.
        /// </summary>
        [Browsable(false)]
        public virtual IDisplayError DisplayProvider {
            get { return this.displayProvider; }
            set { this.displayProvider = value; }
        }

        // functions

        public abstract void GetPropertiesToSave(string propertyPath,
            DataTable propertiesToFill);

        /// <summary>
        /// Returns whether the subclass's current settings pass its own checks.
        /// </summary>
        public abstract Boolean ValidateData();
    }
}
