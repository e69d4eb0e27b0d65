using System;
using System.Data;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Cryptography;

namespace Solrovia.ApplicationServer.SiteManagerCommon
{
    /// <summary>
    /// The values one line of a site import file gives a site made from a template: number, name,
    /// region, address and position, the controller's and line cards' IP addresses, the controller
    /// password (kept encrypted) and the user-defined fields.
    /// </summary>
    [Serializable]
    public class SolroviaSiteTemplateConfiguration
    {
        public long SiteNumber { get; set; }

        public string SiteName { get; set; }

        public int Region { get; set; }

        public string Street { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string ZipCode { get; set; }

        public string Country { get; set; }

        public string Phone { get; set; }

        public string Fax { get; set; }

        public string EmailAddress { get; set; }

        public string WebsiteAddress { get; set; }

        public GeographicalLocation Latitude { get; set; }

        public GeographicalLocation Longitude { get; set; }

        public DataTable UserDefined { get; set; }

        public string ControllerIPAddress { get; set; }

        public string ControllerSubnetMask { get; set; }

        public string DefaultRouterIPAddress { get; set; }

        public string AlternativeRouterIPAddress { get; set; }

        public string PublicIPAddress { get; set; }

        public string LinecardAIpAddress1 { get; set; }

        public string LinecardAIpAddress2 { get; set; }

        public string LinecardBIpAddress1 { get; set; }

        public string LinecardBIpAddress2 { get; set; }

        public string BackupLinecardIpAddress1 { get; set; }

        public string BackupLinecardIpAddress2 { get; set; }

        /// <summary>
        /// The controller password as the controllers store it (BasicEncrypt).
        /// </summary>
        public string EncryptedPassword { get; private set; }

        public void AddPassword(string password)
        {
            EncryptedPassword = string.IsNullOrEmpty(password) ? password : new BasicEncrypt().Encrypt(password);
        }
    }

    /// <summary>
    /// One named party of a site import file (for now only timers): the macro data access names
    /// the timers it creates for a templated site from these entries.
    /// </summary>
    [Serializable]
    public class SolroviaSiteTemplateTimerConfiguration
    {
        public PartyType PartyType { get; set; }

        public int LogicalId { get; set; }

        public string ObjectName { get; set; }
    }

    /// <summary>
    /// Kind of object a SolroviaSiteTemplateTimerConfiguration entry names.
    /// </summary>
    public enum PartyType
    {
        None = 0,
        Timer = 1,
    }
}
