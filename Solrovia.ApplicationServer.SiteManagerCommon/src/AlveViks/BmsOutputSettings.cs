using System;
using System.ComponentModel;
using System.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.Messaging;
using Solrovia.Serialization;
using Solrovia.Attributes;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Provides a base for all general BMS outputs settings
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ClassExpandConverter<BmsOutputSettings>))]
    public abstract class BmsOutputSettings
    {
        /// <summary>
        /// Runtime links are not serialized. After deserialization they are null until the owner
        /// assigns them again.
        /// </summary>
        [NonSerialized]
        private IAlveVikController controller;

        [NonSerialized]
        private IDisplayError displayProvider;

        /// <summary>
        /// Gets the properties to save.
        /// </summary>
        /// <param name="propertyPath">Path of the property.</param>
        /// <param name="propertiesToFill">The properties to fill.</param>
        public abstract void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill);

        /// <summary>
        /// Gets or sets the controller.
        /// </summary>
        [Browsable(false)]
        public IAlveVikController Controller { get => controller; set => controller = value; }

        /// <summary>
        /// Hidden from the property grid. Like the controller, it is not saved and must be set
        /// again after deserialization.
        /// </summary>
        [Browsable(false)]
        public IDisplayError DisplayProvider { get => displayProvider; set => displayProvider = value; }
    }
}
