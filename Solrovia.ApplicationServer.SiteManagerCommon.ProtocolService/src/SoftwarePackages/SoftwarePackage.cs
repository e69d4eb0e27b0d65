/*
 * Serializable description of a software package: id, name, description and the hardware types it
 * lists.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.SiteManagerCommon.SoftwarePackages
{
    [Serializable]
    public class SoftwarePackage
    {

        #region --- Properties ---

        public int    Id                                    { get; set; }
        public string PackageName                           { get; set; }
        public string PackageDescription                    { get; set; }
        public Collection<HardwareType> HardwareTypes
        {
            get { return hardwareTypes; }
        }
        #endregion --- Properties ---
        #region --- Members ---
        /// <summary>
        /// Created with the object and exposed without a setter, so callers add and remove hardware
        /// types on this one instance instead of replacing it.
        /// </summary>
        private Collection<HardwareType> hardwareTypes  = new Collection<HardwareType>();

        #endregion --- Members ---
    }
}
