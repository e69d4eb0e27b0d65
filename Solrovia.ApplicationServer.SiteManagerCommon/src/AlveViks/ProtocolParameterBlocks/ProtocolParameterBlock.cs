/*
 * Abstract base shared by the parameter blocks. It holds the UI hooks and the last error message
 * that setters and ValidateData write to, and it requires each subclass to persist its values into
 * a DataTable and to validate itself.
 */
using System;
using System.ComponentModel;
using System.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.Attributes;
using Solrovia.Core.Attributes;
using Solrovia.Emcs.Configuration;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    [Serializable]
    [TypeConverter(typeof(ProtocolParameterBlockConverter))]
    public abstract class ProtocolParameterBlock
    {
        /// <summary>
        /// Non-serialized fields come back null after deserialization and must be reassigned by the
        /// owner.
        /// </summary>
        [NonSerialized] private IDisplayCheckedListBox selectionListForDropdown;
        [NonSerialized] private IDisplayError displayProvider;
        /// <summary>
        /// Starts empty rather than null and, unlike the UI hooks, is serialized with the block.
        /// </summary>
        private string errorMessage = string.Empty;
        [NonSerialized] [Browsable(false)] private IAlveVikController controller; 

        #region Implementation of ProtocolParameterBlock

        /// <summary>
        /// Browsable(false) keeps these plumbing properties out of a property grid.
        /// </summary>
        [Browsable(false)]
        public IDisplayError DisplayProvider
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
        /// propertyPath prefixes every row written, and nested blocks receive an extended path.
        /// </summary>
        public abstract void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill);
        public abstract bool ValidateData();

        #endregion
    }
}
