/*
 * Abstract base for the parameter objects of one protocol layer. Each instance carries an error
 * message, which is serialized, and three links for display and control (error display,
 * controller, checked-list box), which are not. Subclasses must write their values into a property
 * table under a given path and must check their own data. Every public member is marked
 * Browsable(false), so none of them shows in a property grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    [Serializable] [System.ComponentModel.TypeConverter(typeof (ProtocolLayerParameterConverter))]
    public abstract class ProtocolLayerParameter
    {
        /// <summary>
        /// These three links are NonSerialized, so a deserialized instance has them null until a
        /// caller assigns them again.
        /// </summary>
        [NonSerialized] private IDisplayCheckedListBox selectionListForDropdown;
        /// <summary>
        /// Starts empty rather than null, so a fresh instance reports an empty message.
        /// </summary>
        private string errorMessage = string.Empty;
        [NonSerialized] private Attributes.IDisplayError displayProvider;
        [NonSerialized] [System.ComponentModel.Browsable(false)] private IAlveVikController controller;

        [System.ComponentModel.Browsable(false)]
        public Attributes.IDisplayError DisplayProvider
        {
            get { return displayProvider; }
            set { displayProvider = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual IAlveVikController Controller
        {
            get { return controller; }
            set { controller = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public IDisplayCheckedListBox SelectionListForDropDown
        {
            get { return selectionListForDropdown; }
            set { selectionListForDropdown = value; }
        }

        /// <summary>
        /// Implementations add their values as rows to propertiesToFill, keyed under propertyPath.
        /// </summary>
        public abstract void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill);

        /// <summary>
        /// Returns false when the instance's data is inconsistent.
        /// </summary>
        public abstract bool ValidateData();
    }
}
