/*
 * Lets an object owned by an ExternalConnection serve as an IPropertyObject by forwarding the
 * display provider, error message, sort and grid flags, user-defined table and version to that
 * parent, so every read or write acts on the parent's state. Save and both ValidateData overloads
 * do no work and return true.
 */
using System;
using System.ComponentModel;
using System.Data;

using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    /// <summary>
    /// Base class for property objects that belong to an external connection
    /// and pass their common settings through to it.
    /// </summary>
    [Serializable]
    [CLSCompliant(false)]
    public abstract class ExternalSubPropertyObject : IPropertyObject
    {
        /// <summary>
        /// Set once by the constructor and replaceable through Parent; every forwarding member
        /// reads it, so it must be non-null before any of them is used.
        /// </summary>
        private ExternalConnection parent;

        /// <summary>
        /// Format of a child property XML element.
        /// </summary>
        protected const string FormatXmlString = "<Property PropertyName=\"{0}\" PropertyValue=\"{1}\" ChildProperty=\"True\" />";

        /// <summary>
        /// The external connection that owns this object.
        /// </summary>
        [Browsable(false)]
        public ExternalConnection Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }

        protected ExternalSubPropertyObject(ExternalConnection parent)
        {
            Parent = parent;
        }

        [Browsable(false)]
        public IDisplayError DisplayProvider
        {
            get
            {
                return parent.DisplayProvider;
            }
            set
            {
                parent.DisplayProvider = value;
            }
        }

        /// <summary>
        /// Only a getter: the message comes from the parent.
        /// </summary>
        [Browsable(false)]
        public string ErrorMessage
        {
            get
            {
                return parent.ErrorMessage;
            }
        }

        /// <summary>
        /// Writes nothing and always reports success.
        /// </summary>
        public bool Save()
        {
            return true;
        }

        [Browsable(false)]
        public bool SortByImportance
        {
            get
            {
                return Parent.SortByImportance;
            }
            set
            {
                Parent.SortByImportance = value;
            }
        }

        [Browsable(false)]
        public bool UseCustomPropertyGrid
        {
            get
            {
                return Parent.UseCustomPropertyGrid;
            }
            set
            {
                Parent.UseCustomPropertyGrid = value;
            }
        }

        [Browsable(false)]
        public DataTable UserDefined
        {
            get
            {
                return Parent.UserDefined;
            }
            set
            {
                Parent.UserDefined = value;
            }
        }

        public bool ValidateData(string propName, object newValue)
        {
            return true;
        }

        /// <summary>
        /// Always passes; ExternalConnectionZendenexFormat checks its own range in VerifyData,
        /// which returns a message instead of a bool.
        /// </summary>
        public bool ValidateData()
        {
            return true;
        }

        /// <summary>
        /// Read-only here; the value is whatever the parent's Version currently holds.
        /// </summary>
        [Browsable(false)]
        public int Version
        {
            get
            {
                return Parent.Version;
            }
        }
    }
}
