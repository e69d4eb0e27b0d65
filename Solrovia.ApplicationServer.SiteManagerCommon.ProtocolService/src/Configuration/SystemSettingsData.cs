using System;
using System.ComponentModel;
using System.Diagnostics;
using Solrovia.ApplicationServer.Common;
using Solrovia.Cryptography;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Configuration
{
	/// <summary>
	/// Encapsulates the system settings configuration data held in Controller
	/// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    [CLSCompliant(false)]
	public sealed class SystemSettingsData : ConfigurationPropertyObject
	{
        /// <summary>
        /// General
        /// </summary>
        private bool commPerformanceCountersEnabled;

        /// <summary>
        /// Gets or sets a value indicating whether [communication performance counters enabled].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [communication performance counters enabled]; otherwise, <c>false</c>.
        /// </value>
        [LocDisplayName("SystemConfiguration_PropertyName_CommPerformanceCountersEnabled")]
        [LocCategory("SystemConfiguration_Category_General")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("SystemConfiguration_Description_CommPerformanceCountersEnabled")]
        public bool CommPerformanceCountersEnabled
        {
            // Plain backing field; changing it does not save anything until Save is called.
            get { return commPerformanceCountersEnabled; }
            set { commPerformanceCountersEnabled = value; }
        }

        /// <summary>
        /// Saves this instance of configuration data.
        /// </summary>
        /// <returns></returns>
        public override bool Save()
        {
            // The assert fires only in debug builds; in release a null Controller throws
            // NullReferenceException on the next line.
            Debug.Assert(this.Controller != null, "Must have a non-null controller to save the SystemSettingsData() class.");
            this.Controller.SaveSystemSettingsData(this);
            // Always reports success; any failure in the controller's save comes back as an
            // exception, not as false.
            return true;
        }

        /// <summary>
        /// Validates this instance of configuration data.
        /// </summary>
        /// <returns></returns>
        public override bool ValidateData()
        {
            // No cross-property checks exist for these settings, so every instance passes.
            return true;
        }

        /// <summary>
        /// Validates the data of the individual property
        /// </summary>
        /// <param name="propName">Name of the property.</param>
        /// <param name="newValue">The new value.</param>
        /// <returns>
        /// <c>true</c> if data is valid; otherwise <c>false</c>
        /// </returns>
        public override bool ValidateData(string propName, object newValue)
        {
            // Every value is accepted for every property name, including unknown names and null
            // values.
            return true;
        }
	}
}
