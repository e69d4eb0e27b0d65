using System;

namespace Solrovia.Licensing
{
    /// <summary>
    /// Statuses a license could have
    /// </summary>
    public enum LicenseStatus
    {
        /// <summary>
        /// License has been verified
        /// </summary>
        Verified,

        /// <summary>
        /// This license is not valid
        /// </summary>
        Invalid
    }

    /// <summary>
    /// Type of license.
    /// </summary>
    public enum LicenseType
    {
        /// <summary>
        /// No license available
        /// </summary>
        NoLicense,

        /// <summary>
        /// Demo license
        /// </summary>
        Demo,

        /// <summary>
        /// Developer license
        /// </summary>
        Developer,

        /// <summary>
        /// Normal license
        /// </summary>
        Normal
    }
}
