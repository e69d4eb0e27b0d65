namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.ComponentModel;
    using Solrovia.ApplicationServer.Common;
    using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;

    /// <summary>
    /// This provides a generic property object that can be subclassed for use with protocol service
    /// objects (such as port and cross reference) to embed a reference to the protocol service controller
    /// that has responsibility for saving the configuration.
    /// </summary>
    [CLSCompliant(false)]
    [Serializable]
    public abstract class ProtocolServicePropertyObject : PropertyObjectBase
    {
        /// <summary>
        /// When the lower-level stuff saves the object, some details may be provided by the controller, making this the
        /// best place to put this.
        /// </summary>
        [NonSerialized]
        private IProtocolServiceController controller;

        /// <summary>
        /// Gets or sets the controller known by the generic device ref.
        /// </summary>
        [Browsable(false)]
        public IProtocolServiceController Controller
        {
            // The field is not serialized, so after deserialization this is null. It must be set
            // again before Save, ValidateData or SystemId.
            get
            {
                return this.controller;
            }

            set
            {
                this.controller = value;
            }
        }

        /// <summary>
        /// Gets virtual default implementation of ValidateData.
        /// </summary>
        /// <returns>
        /// Returns a value indicating whether the data being validated is acceptable.
        /// </returns>
        public override bool ValidateData()
        {
            // This default accepts everything. Subclasses override it to add real checks, as
            // ProtocolService does.
            return true;
        }

        /// <summary>
        /// Gets virtual default implementation of ValidateData(propName, newValue).
        /// </summary>
        /// <param name="propName">The property name to validate.</param>
        /// <param name="newValue">New property value to validate against.</param>
        /// <returns>
        /// Returns a value indicating whether the data being validated is acceptable.
        /// </returns>
        public override bool ValidateData(string propName, object newValue)
        {
            // Per-property validation also accepts everything unless a subclass overrides it.
            return true;
        }
    }
}
