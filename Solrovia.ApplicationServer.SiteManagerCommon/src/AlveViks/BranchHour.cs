using System;
using System.ComponentModel;
using System.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.Attributes;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Provides a base for the branch hours configuration
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(BranchHourConverter))]
    public abstract class BranchHour
    {
        /// <summary>
        /// Defines the length of a block containing information about a particular day of a week
        /// </summary>
        protected const int DayBinaryBlockLength = 8;

        /// <summary>
        /// Starts empty and, unlike the display provider, is serialized with the object, so a
        /// stored message survives a round trip.
        /// </summary>
        private string errorMessage = string.Empty;

        /// <summary>
        /// Gets the properties to save.
        /// </summary>
        /// <param name="propertyPath">Path of the property.</param>
        /// <param name="propertiesToFill">The properties to fill.</param>
        public abstract void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill);

        /// <summary>
        /// Validates that the data set's as desired.
        /// </summary>
        /// <returns></returns>
        public abstract bool ValidateData();

        /// <summary>
        /// Not serialized. It is null after deserialization until it is assigned again.
        /// </summary>
        [NonSerialized]
        private IDisplayError displayProvider;

        /// <summary>
        /// Gets or sets the display provider.
        /// </summary>
        [Browsable(false)]
        public IDisplayError DisplayProvider { get => displayProvider; set => displayProvider = value; }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        [Browsable(false)]
        public string ErrorMessage { get => errorMessage; set => errorMessage = value; }
    }
}
