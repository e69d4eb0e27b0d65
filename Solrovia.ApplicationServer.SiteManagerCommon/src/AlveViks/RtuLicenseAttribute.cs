/*
 * An attribute that can be applied several times to a class or property. Each instance holds one
 * ControllerLicenseType, set in the constructor and then read-only through License.
 */
using System;

using Solrovia.Messaging.Enums;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true)]
    public sealed class RtuLicenseAttribute : Attribute
    {
        #region constructors
        public RtuLicenseAttribute(ControllerLicenseType license)
        {
            this.license = license;
        }       
       
        #endregion constructors

        #region properties
        private readonly ControllerLicenseType license;

        public ControllerLicenseType License
        {
            get { return license; }
        }
        #endregion properties
    }
}
