using System;
using System.ComponentModel;
using System.Data;
using System.Xml.Serialization;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// Base for objects edited in the grid. The converters cast the edited instance to
    /// IPropertyObject and report errors through DisplayProvider, so that provider must be set
    /// before editing.
    /// </summary>
    [Serializable]
    public abstract class PropertyObjectBase : IPropertyObject
    {
        private bool sortByImportance = true;
        private string errorMessage = String.Empty;
        private DataTable userDefined;
        private int version;

        //This is used when we need to show the CustomPropertyGrid instead of
        //standard one
        private bool useCustomPropertyGrid;
        
        /// <summary>
        /// Left out of binary serialization and, through XmlIgnore, out of XML. A deserialized
        /// object therefore has no display provider until one is assigned again.
        /// </summary>
        [NonSerialized]
        private IDisplayError displayProvider;

        public abstract bool Save();

        /// <summary>
        /// Gets or sets the user defined table which holds custom properties for the object.
        /// </summary>
        [Browsable(false)]
        public DataTable UserDefined
        {
            get { return userDefined; }
            set { this.userDefined = value; }
        }

        /// <summary>
        /// Read by PropertySorter to pick the ordering. True by default, which gives category and
        /// priority order.
        /// </summary>
        [Browsable(false)]
        public virtual bool SortByImportance
        {
            get
            {
                return this.sortByImportance;
            }
            set
            {
                this.sortByImportance = value;
            }
        }

        [Browsable(false)]
		[XmlIgnoreAttribute]
        public IDisplayError DisplayProvider
        {
            get { return this.displayProvider; }
            set { this.displayProvider = value; }
        }

        [Browsable(false)]
        public string ErrorMessage
        {
            get { return this.errorMessage; }
            set { this.errorMessage = value; }
        }

        /// <summary>
        /// Gets and Sets Version Number of this Object
        /// </summary>
        [Browsable(false)]
        public int Version
        {
            get { return this.version; }
            set { this.version = value; }
        }

        /// <summary>
        /// Gets or Sets the declaration to use CustomPropertyGrid instead of the 
        /// standard one. By default this is false.
        /// </summary>
        [Browsable(false)]
        public bool UseCustomPropertyGrid
        {
            get { return useCustomPropertyGrid; }
            set { useCustomPropertyGrid = value; }
        }

        public abstract bool ValidateData();
        public abstract bool ValidateData(string propName, object newValue);
    }
}
