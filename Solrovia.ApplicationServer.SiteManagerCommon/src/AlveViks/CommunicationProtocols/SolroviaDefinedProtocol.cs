/*
 * Abstract base for a complete communication protocol. It has the same state as the layer
 * parameter base: a serialized error message, and display, controller and list-box links that are
 * not serialized. It adds DefaultSetting, so a subclass can reset every setting to a preset.
 * Subclasses provide saving to a property table and validation, and the concrete protocol in this
 * document does both by delegating to its levels.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    [Serializable] [TypeConverter(typeof (SolroviaDefinedProtocolConverter))]
    public abstract class SolroviaDefinedProtocol
    {
        /// <summary>
        /// NonSerialized, so after deserialization these links are null until reassigned.
        /// </summary>
        [NonSerialized] private IDisplayCheckedListBox selectionListForDropdown;
        [NonSerialized] private Attributes.IDisplayError displayProvider;
        private string errorMessage = string.Empty;
        [NonSerialized] [Browsable(false)] private IAlveVikController controller;

        [Browsable(false)]
        public Attributes.IDisplayError DisplayProvider
        {
            get { return displayProvider; }
            set { displayProvider = value; }
        }

        [Browsable(false)]
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        [Browsable(false)]
        public IDisplayCheckedListBox SelectionListForDropDown
        {
            get { return selectionListForDropdown; }
            set { selectionListForDropdown = value; }
        }

        [Browsable(false)]
        public virtual IAlveVikController Controller
        {
            get { return controller; }
            set { controller = value; }
        }

        /// <summary>
        /// Implementations add their rows to propertiesToFill, with names built from propertyPath.
        /// </summary>
        public abstract void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill);

        public abstract bool ValidateData();

        /// <summary>
        /// Implementations overwrite the protocol's settings with fixed preset values.
        /// </summary>
        public abstract void DefaultSetting();
    }
}
