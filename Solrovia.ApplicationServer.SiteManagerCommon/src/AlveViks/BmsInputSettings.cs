/*
 * Abstract base for the type-specific settings an input holds. It carries the controller, display
 * provider, site and parent id that the owning input copies in, plus an ErrorMessage for
 * validation results. Subclasses implement GetPropertiesToSave to write their own rows under a
 * given path.
 */
using System;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using System.ComponentModel;
using System.Data;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    [TypeConverter(typeof (ClassExpandConverter<BmsInputSettings>))]
    public abstract class BmsInputSettings
    {
        /// <summary>
        /// Like the display provider below, this field is NonSerialized, so it is null after
        /// deserialization until the owner sets it again.
        /// </summary>
        [NonSerialized]
        private IAlveVikController controller;

        [Browsable(false)]
        public IAlveVikController Controller
        {
            get { return controller; }
            set { controller = value; }
        }

        [NonSerialized]
        private IDisplayError displayProvider;

        [Browsable(false)]
        public IDisplayError DisplayProvider
        {
            get { return displayProvider; }
            set { displayProvider = value; }
        }

        [Browsable(false)]
        public Int64 SiteId { get; set; }

        [Browsable(false)]
        public Int64 ParentId { get; set; }

        [Browsable(false)]
        public string ErrorMessage { get; set; }

        public abstract void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill);
    }
}
