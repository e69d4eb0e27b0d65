/*
 * Abstract base for session protocol settings. Subclasses must supply the properties XML, loading
 * from property rows and checking.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using Solrovia.ApplicationServer.Common;

#endregion

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    [Serializable]
    [TypeConverter(typeof (PropertySorter))]
    [CLSCompliant(false)]
    public abstract class ExternalConnectionSessionProtocol : ExternalSubPropertyObject
    {
        public const string SessionProtocolTag = "SessionProtocol";

        protected ExternalConnectionSessionProtocol(ExternalConnection parent) : base(parent)
        {
        }

        public abstract string GetPropertiesXml();

        public abstract void SetProperties(DataTable properties);

        /// <summary>
        /// Returns empty text, so a subclass that does not override it shows a blank label.
        /// </summary>
        public override string ToString()
        {
            return string.Empty;
        }

        public abstract string VerifyData();
    }
}
