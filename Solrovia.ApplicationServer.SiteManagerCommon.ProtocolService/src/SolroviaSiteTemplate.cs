/*
 * Wraps a LogicalSite either as a reusable template or as a complete saved site, and moves it to
 * and from files. Building a template clears the site's identity, region, controller secrets, port
 * addresses, linecard lines and physical ids, and IsValidTemplate later re-checks those same
 * fields. A template is exported as a zip that holds a binary-serialized .dat and a header-only
 * .csv, both named after the zip; a non-template is written as a bare .dat. Import reads either
 * form back, and ImportConfig reads the zip's CSV rows, one per site, into configurations keyed by
 * site number, relying on the column order Export writes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols;
using Solrovia.Serialization;
using Ionic.Zip;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon
{
    /// <summary>
    /// Class SolroviaSiteTemplate
    /// </summary>
    [Serializable]
    public class SolroviaSiteTemplate : IEquatable<SolroviaSiteTemplate>
    {
        #region Properties
        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        /// <value>The label.</value>
        public string Label { get; set; }
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; }
        /// <summary>
        /// Gets the logical site template.
        /// </summary>
        /// <value>The logical site template.</value>
        public LogicalSite LogicalSiteTemplate { get; private set; }
        /// <summary>
        /// Gets a value indicating whether this instance is template.
        /// </summary>
        /// <value><c>true</c> if this instance is template; otherwise, <c>false</c>.</value>
        public bool IsTemplate { get; private set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SolroviaSiteTemplate"/> class.
        /// </summary>
        /// <param name="site">The site.</param>
        public SolroviaSiteTemplate(LogicalSite site)
            : this(site, true)
        { }
        /// <summary>
        /// Initializes a new instance of the <see cref="SolroviaSiteTemplate"/> class.
        /// </summary>
        /// <param name="site">The site.</param>
        /// <param name="isTemplate">if set to <c>true</c> [is template].</param>
        public SolroviaSiteTemplate(LogicalSite site, bool isTemplate)
        {
            // The property holds the caller's own LogicalSite, so scrubbing a template changes
            // that instance too, not a copy.
            LogicalSiteTemplate = site;
            IsTemplate = isTemplate;
            // Only templates are scrubbed; a non-template keeps its ids, credentials and addresses
            // so it can be saved and restored as a full site.
            if (IsTemplate)
                RemoveNonTemplateInfo();
        }
        #endregion

        /// <summary>
        /// Determines whether [is valid template].
        /// </summary>
        /// <returns><c>true</c> if [is valid template]; otherwise, <c>false</c>.</returns>
        public bool IsValidTemplate()
        {
            // The checks below mirror RemoveNonTemplateInfo; they fail when a template's site was
            // edited after construction. Region 0 is the value the scrub assigns.
            if (!IsTemplate)
                return false;
            if (LogicalSiteTemplate.Region != 0)
                return false;
            // Both controller secrets must be null or empty, as the scrub leaves them.
            if (!string.IsNullOrEmpty(LogicalSiteTemplate.SolroviaController.EncryptedMasterKey) ||
                !string.IsNullOrEmpty(LogicalSiteTemplate.SolroviaController.EncryptedPassword))
                return false;
            // Counts every offending item across ports, keypads and areas, and any count above
            // zero fails the template. For example, two Ethernet ports that each have a router
            // address set, plus one keypad with PhysicalId 3, give a count of 3, so the method
            // returns false.
            int wrongConfig = 0;
            if (LogicalSiteTemplate.Ports != null)
            {
                // A port of any type with a non-empty Areas string counts once.
                wrongConfig += LogicalSiteTemplate.Ports.Values.Where(p => !string.IsNullOrEmpty(p.Areas)).Count();
                wrongConfig +=
                  LogicalSiteTemplate.Ports.Values.Where(
                      p =>
                      p.PortType == SolroviaPortType.Ethernet &&
                      ((UdpTcpOverIPProtocol)p.PortProtocolSetting).SessionLevel.UdpIPSetting.IPAddressOfLocalNode !=
                      "0.0.0.0").Count();
                wrongConfig +=
                  LogicalSiteTemplate.Ports.Values.Where(
                      p =>
                      p.PortType == SolroviaPortType.Ethernet &&
                      ((UdpTcpOverIPProtocol)p.PortProtocolSetting).SessionLevel.UdpIPSetting.SubnetMaskOfLocalNode !=
                      "0.0.0.0").Count();
                wrongConfig +=
                  LogicalSiteTemplate.Ports.Values.Where(
                      p =>
                      p.PortType == SolroviaPortType.Ethernet &&
                      ((UdpTcpOverIPProtocol)p.PortProtocolSetting).SessionLevel.UdpIPSetting.IPAddressOfRouter != "0.0.0.0").Count();
                wrongConfig +=
                  LogicalSiteTemplate.Ports.Values.Where(
                      p =>
                      p.PortType == SolroviaPortType.Ethernet &&
                      ((UdpTcpOverIPProtocol)p.PortProtocolSetting).SessionLevel.UdpIPSetting.IPAddressOfAnotherRouter != "0.0.0.0").Count();
                wrongConfig +=
                  LogicalSiteTemplate.Ports.Values.Where(
                      p =>
                      p.PortType == SolroviaPortType.Ethernet &&
                      !string.IsNullOrEmpty(((UdpTcpOverIPProtocol)p.PortProtocolSetting).BaseStationLevel.LinecardSetting.LinecardA.Line1Address)).Count();
                wrongConfig +=
                  LogicalSiteTemplate.Ports.Values.Where(
                      p =>
                      p.PortType == SolroviaPortType.Ethernet &&
                      !string.IsNullOrEmpty(((UdpTcpOverIPProtocol)p.PortProtocolSetting).BaseStationLevel.LinecardSetting.LinecardA.Line2Address)).Count();
                wrongConfig +=
                  LogicalSiteTemplate.Ports.Values.Where(
                      p =>
                      p.PortType == SolroviaPortType.Ethernet &&
                      !string.IsNullOrEmpty(((UdpTcpOverIPProtocol)p.PortProtocolSetting).BaseStationLevel.LinecardSetting.LinecardB.Line1Address)).Count();
                wrongConfig +=
                  LogicalSiteTemplate.Ports.Values.Where(
                      p =>
                      p.PortType == SolroviaPortType.Ethernet &&
                      !string.IsNullOrEmpty(((UdpTcpOverIPProtocol)p.PortProtocolSetting).BaseStationLevel.LinecardSetting.LinecardB.Line2Address)).Count();
                wrongConfig +=
                  LogicalSiteTemplate.Ports.Values.Where(
                      p =>
                      p.PortType == SolroviaPortType.Ethernet &&
                      !string.IsNullOrEmpty(((UdpTcpOverIPProtocol)p.PortProtocolSetting).BaseStationLevel.LinecardSetting.BackupLinecard.Line1Address)).Count();
                wrongConfig +=
                  LogicalSiteTemplate.Ports.Values.Where(
                      p =>
                      p.PortType == SolroviaPortType.Ethernet &&
                      !string.IsNullOrEmpty(((UdpTcpOverIPProtocol)p.PortProtocolSetting).BaseStationLevel.LinecardSetting.BackupLinecard.Line2Address)).Count();
            }
            // Keypads and areas must still carry PhysicalId -1, the marker the scrub assigns.
            if (LogicalSiteTemplate.Keypads != null)
                wrongConfig += LogicalSiteTemplate.Keypads.Values.Where(k => k.PhysicalId != -1).Count();
            if (LogicalSiteTemplate.SolroviaAreas != null)
                wrongConfig += LogicalSiteTemplate.SolroviaAreas.Values.Where(a => a.PhysicalId != -1).Count();
            if (wrongConfig > 0)
                return false;
            return true;
        }
        #region Methods
        /// <summary>
        /// Exports the specified template.
        /// </summary>
        /// <param name="template">The template.</param>
        /// <param name="fileName">Name of the file.</param>
        public static void Export(SolroviaSiteTemplate template, string fileName)
        {
            // The file name is checked before anything is written.
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentNullException("fileName");
            // A template becomes a zip holding a .dat and a .csv; a non-template becomes a single
            // .dat written next to the requested path.
            if (template.IsTemplate)
            {
                if (template == null)
                    throw new ArgumentNullException("template");
                // Stops the export if the template was changed after scrubbing.
                if (!template.IsValidTemplate())
                    throw new InvalidOperationException("Invalid template");
                string filePath = fileName;
                string temp = Path.GetTempPath();
                // The last extension of the bare file name is swapped, so "Site.zip" gives
                // "Site.dat" and "Site.csv" in the temp folder. Import and ImportConfig derive the
                // same entry names from the zip's own name, so the zip has to keep the name it was
                // exported under.
                string temporaryDAT = Regex.Replace(Path.GetFileName(fileName), "\\.[^.]*$", ".dat");
                string temporaryCSV = Regex.Replace(Path.GetFileName(fileName), "\\.[^.]*$", ".csv");
                var dataPathFinal = Path.Combine(temp, temporaryDAT);
                var dataPathFinalCsv = Path.Combine(temp, temporaryCSV);
                // Save Datafile
                File.WriteAllBytes(dataPathFinal, SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(template));
                // Create Headers
                FileStream fileCsv = File.Create(dataPathFinalCsv);
                // The header row starts with the names of SolroviaSiteTemplateConfigProperties,
                // which Enum.GetNames orders by their underlying values. One column per
                // user-defined row follows, taken from its "Name" field. ImportConfig reads data
                // rows in this same order.
                var headers = new StringBuilder();
                foreach (string header in Enum.GetNames(typeof (SolroviaSiteTemplateConfigProperties)))
                {
                    headers.Append(header + ",");
                }
                var table = template.LogicalSiteTemplate.UserDefined;
                if (table != null && table.Rows.Count > 0)
                {
                    foreach (DataRow row in table.Rows) {
                        headers.Append(row["Name"]?.ToString() + ",");
                    }
                }
                // Drops the trailing comma; the header is written with no line terminator after
                // it.
                headers.Remove(headers.Length - 1, 1);
                // GetBytes emits no byte-order mark, so the file starts directly with the first
                // header name.
                UTF8Encoding encoding = new UTF8Encoding();
                var headerBytes = encoding.GetBytes(headers.ToString());
                // Only the header goes into the CSV; the rows that follow it are what ImportConfig
                // reads back.
                fileCsv.Write(headerBytes, 0, headerBytes.Length);
                fileCsv.Close();
                // Create zip with the Dat and NonBinary 
                using (ZipFile zip = new ZipFile())
                {
                    // An empty directory argument places both entries at the zip root under their
                    // bare file names, which is how Import looks them up.
                    zip.AddFile(dataPathFinal, "");
                    zip.AddFile(dataPathFinalCsv, "");
                    // The zip is saved to the path the caller supplied, including its original
                    // extension.
                    zip.Save(filePath);
                }
                //Delete Temp files
                File.Delete(dataPathFinalCsv);
                // The temp copies are removed once the zip is saved, since the archive holds its
                // own copies.
                File.Delete(dataPathFinal);
            }
            else
            {
                // Replaces everything after the last run of dots in the full path, so
                // "C:\sites\Site.tpl" becomes "C:\sites\Site.dat"; a path with no dot does not
                // match and is used unchanged.
                string outputPath = Regex.Replace(fileName, @"(?<file>.+[.]+)(.+)", "${file}dat");
                // The whole object is serialized, including the IsTemplate flag, so Import
                // restores it as a non-template.
                File.WriteAllBytes(outputPath, SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(template));
            }
        }
        /// <summary>
        /// Imports the specified file name.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>SolroviaSiteTemplate.</returns>
        public static SolroviaSiteTemplate Import(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentNullException("fileName");
            // The extension match is case-sensitive, so a name ending in ".DAT" falls through to
            // the null return.
            if (fileName.EndsWith(".dat"))
            {
                SolroviaSiteTemplate template = SerializationUtil.DeserializeFromFileUsingBinaryFormatter<SolroviaSiteTemplate>(fileName);
                return template;
            }
            if (fileName.EndsWith(".zip"))
            {
                string temp = Path.GetTempPath();
                ZipFile zip;
                // A file that has a .zip name but is not a zip archive raises FileLoadException.
                if (ZipFile.IsZipFile(fileName))
                    zip = new ZipFile(fileName);
                else
                    throw new FileLoadException("Invalid File");
                // The entry name comes from the zip's own name, matching what Export stored.
                string temporaryDAT = Regex.Replace(Path.GetFileName(fileName), "\\.[^.]*$", ".dat");
                // Extracts to the temp folder, overwriting any earlier copy of the same name,
                // deserializes from there and then deletes that copy.
                zip[temporaryDAT].Extract(temp, ExtractExistingFileAction.OverwriteSilently);
                SolroviaSiteTemplate template = SerializationUtil.DeserializeFromFileUsingBinaryFormatter<SolroviaSiteTemplate>(Path.Combine(temp, temporaryDAT));
                File.Delete(Path.Combine(temp, temporaryDAT));
                return template;
            }
            // Any other extension yields null, so callers must check for it.
            return null;
        }
        /// <summary>
        /// Imports the configuration.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="password">The password.</param>
        /// <param name="userDefinedInfo">UserDefinedInfo</param>
        /// <returns>IDictionary&lt;long, SolroviaSiteTemplateConfiguration&gt;.</returns>
        public static IDictionary<long, SolroviaSiteTemplateConfiguration> ImportConfig(string fileName, string password,
            IDictionary<string, int> regions, DataTable userDefinedInfo, out IList<string> summary)
        {
            var temp = Path.GetTempPath();
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentNullException("fileName");
            // Sites are keyed by the number in column 0 of each row.
            Dictionary<long, SolroviaSiteTemplateConfiguration> result = new Dictionary<long, SolroviaSiteTemplateConfiguration>();
            ZipFile zip;
            if (ZipFile.IsZipFile(fileName))
                zip = new ZipFile(fileName);
            else
                throw new FileLoadException("Invalid File");
            // Reads the CSV entry named after the zip, the one Export created.
            string temporaryCSV = Regex.Replace(Path.GetFileName(fileName), "\\.[^.]*$", ".csv");
            zip[temporaryCSV].Extract(temp, ExtractExistingFileAction.OverwriteSilently);
            TextReader tr = new StreamReader(Path.Combine(temp, temporaryCSV));
            tr.ReadLine(); // Header
            string line;
            int iterationline = 1;
            summary = new List<string>();
            while ((line = tr.ReadLine()) != null)
            {
                iterationline++;
                // A plain comma split with no quoting support: a value containing a comma shifts
                // every later column. A row also needs at least the fixed columns up to index 31,
                // or indexing throws.
                var data = line.Split(',');
                SolroviaSiteTemplateConfiguration toImport = new SolroviaSiteTemplateConfiguration();
                // Parsed with the invariant culture; a non-numeric site number throws
                // FormatException and aborts the whole import.
                toImport.SiteNumber = Int64.Parse(data[0], CultureInfo.InvariantCulture);
                toImport.SiteName = data[1];
                // A row's own password wins; an empty cell falls back to the password passed in
                // for all sites.
                if (!string.IsNullOrEmpty(data[2]))
                    toImport.AddPassword(data[2]);
                else
                    toImport.AddPassword(password);
                // Region names are looked up in the supplied map. An unknown name or an empty cell
                // sets region 1 and adds two localized summary lines naming the site, or its
                // number when the name is empty.
                if (!string.IsNullOrEmpty(data[3]))
                {
                    if (regions.ContainsKey(data[3]))
                        toImport.Region = regions[data[3]];
                    else
                    {
                        summary.Add(string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("SiteManager_ConfigurationImport_InvalidRegionFromTemplate"), (!string.IsNullOrEmpty(data[3])) ? "\"" + data[3] + "\"" : string.Empty, (!string.IsNullOrEmpty(toImport.SiteName)) ? toImport.SiteName : toImport.SiteNumber.ToString(CultureInfo.CurrentCulture)));
                        summary.Add(string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("SiteManager_ConfigurationImport_InvalidRegionAction"), (!string.IsNullOrEmpty(toImport.SiteName)) ? toImport.SiteName : toImport.SiteNumber.ToString(CultureInfo.CurrentCulture)));
                        toImport.Region = 1;
                    }
                }
                else
                {
                    toImport.Region = 1;
                    if (summary != null)
                    {
                        summary.Add(string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("SiteManager_ConfigurationImport_RegionNotSpecified"), (!string.IsNullOrEmpty(toImport.SiteName)) ? toImport.SiteName : toImport.SiteNumber.ToString(CultureInfo.CurrentCulture)));
                        summary.Add(string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("SiteManager_ConfigurationImport_InvalidRegionAction"), (!string.IsNullOrEmpty(toImport.SiteName)) ? toImport.SiteName : toImport.SiteNumber.ToString(CultureInfo.CurrentCulture)));
                    }
                }
                
                // Columns 4 to 12 are copied as plain text with no validation.
                toImport.Street = data[4];
                toImport.City = data[5];
                toImport.State = data[6];
                toImport.ZipCode = data[7];
                toImport.Country = data[8];
                toImport.Phone = data[9];
                toImport.Fax = data[10];
                toImport.EmailAddress = data[11];
                toImport.WebsiteAddress = data[12];
                // Latitude is set only when all four cells are filled. Degrees, minutes and
                // seconds are bytes, so each must be 0 to 255 or the parse throws; for example,
                // "45", "30", "15" and "N" give 45° 30' 15" N.
                if (!string.IsNullOrEmpty(data[13]) && !string.IsNullOrEmpty(data[14]) && !string.IsNullOrEmpty(data[15]) && !string.IsNullOrEmpty(data[16]))
                {
                    toImport.Latitude = new GeographicalLocation();
                    toImport.Latitude.Degrees = byte.Parse(data[13], CultureInfo.InvariantCulture);
                    toImport.Latitude.Minutes = byte.Parse(data[14], CultureInfo.InvariantCulture);
                    toImport.Latitude.Seconds = byte.Parse(data[15], CultureInfo.InvariantCulture);
                    toImport.Latitude.Direction = data[16];
                }
                // Longitude follows the same all-or-nothing rule as latitude, using columns 17 to
                // 20.
                if (!string.IsNullOrEmpty(data[17]) && !string.IsNullOrEmpty(data[18]) && !string.IsNullOrEmpty(data[19]) && !string.IsNullOrEmpty(data[20]))
                {
                    toImport.Longitude = new GeographicalLocation();
                    toImport.Longitude.Degrees = byte.Parse(data[17], CultureInfo.InvariantCulture);
                    toImport.Longitude.Minutes = byte.Parse(data[18], CultureInfo.InvariantCulture);
                    toImport.Longitude.Seconds = byte.Parse(data[19], CultureInfo.InvariantCulture);
                    toImport.Longitude.Direction = data[20];
                }
                // Each site gets its own copy of the user-defined table. Values are read from the
                // column whose index equals the number of enum names, then from each following
                // column, in the table's row order, the same order Export used for the header. An
                // empty cell keeps the copied row's existing Value. A filled cell is converted to
                // the type named in the row's "Type" field using the invariant culture.
                if (userDefinedInfo != null && userDefinedInfo.Rows.Count > 0)
                {
                    var udiondemand = userDefinedInfo.Copy();
                    int iUDI = Enum.GetNames(typeof(SolroviaSiteTemplateConfigProperties)).Count();
                    foreach (DataRow row in udiondemand.Rows)
                    {
                        if (!string.IsNullOrEmpty(data[iUDI]))
                        {
                            var tipo = Type.GetType((string)row["Type"]);
                            row["Value"] = Convert.ChangeType((data[iUDI]), tipo, CultureInfo.InvariantCulture);
                        }
                        iUDI++;
                    }
                    toImport.UserDefined = udiondemand;
                }
                // Columns 21 to 31 hold eleven addresses. Each must be empty or a valid dotted
                // quad; the first invalid one stops the import with an InvalidOperationException
                // that gives the line number.
                var ip = data[21];
                if (IsValidIP(ip))
                    toImport.ControllerIPAddress = ip;
                else
                    throw new InvalidOperationException("Invalid IP Address in line " + iterationline.ToString(CultureInfo.InvariantCulture));
                ip = data[22];
                if (IsValidIP(ip))
                    toImport.ControllerSubnetMask = ip;
                else
                    throw new InvalidOperationException("Invalid IP Address in line " + iterationline.ToString(CultureInfo.InvariantCulture));
                ip = data[23];
                if (IsValidIP(ip))
                    toImport.DefaultRouterIPAddress = ip;
                else
                    throw new InvalidOperationException("Invalid IP Address in line " + iterationline.ToString(CultureInfo.InvariantCulture));
                ip = data[24];
                if (IsValidIP(ip))
                    toImport.AlternativeRouterIPAddress = ip;
                else
                    throw new InvalidOperationException("Invalid IP Address in line " + iterationline.ToString(CultureInfo.InvariantCulture));
                ip = data[25];
                if (IsValidIP(ip))
                    toImport.PublicIPAddress = ip;
                else
                    throw new InvalidOperationException("Invalid IP Address in line " + iterationline.ToString(CultureInfo.InvariantCulture));
                ip = data[26];
                if (IsValidIP(ip))
                    toImport.LinecardAIpAddress1 = ip;
                else
                    throw new InvalidOperationException("Invalid IP Address in line " + iterationline.ToString(CultureInfo.InvariantCulture));
                ip = data[27];
                if (IsValidIP(ip))
                    toImport.LinecardAIpAddress2 = ip;
                else
                    throw new InvalidOperationException("Invalid IP Address in line " + iterationline.ToString(CultureInfo.InvariantCulture));
                ip = data[28];
                if (IsValidIP(ip))
                    toImport.LinecardBIpAddress1 = ip;
                else
                    throw new InvalidOperationException("Invalid IP Address in line " + iterationline.ToString(CultureInfo.InvariantCulture));
                ip = data[29];
                if (IsValidIP(ip))
                    toImport.LinecardBIpAddress2 = ip;
                else
                    throw new InvalidOperationException("Invalid IP Address in line " + iterationline.ToString(CultureInfo.InvariantCulture));
                ip = data[30];
                if (IsValidIP(ip))
                    toImport.BackupLinecardIpAddress1 = ip;
                else
                    throw new InvalidOperationException("Invalid IP Address in line " + iterationline.ToString(CultureInfo.InvariantCulture));
                ip = data[31];
                if (IsValidIP(ip))
                    toImport.BackupLinecardIpAddress2 = ip;
                else
                    throw new InvalidOperationException("Invalid IP Address in line " + iterationline.ToString(CultureInfo.InvariantCulture));
                // A site number that appears on two rows makes Add throw ArgumentException on the
                // second row.
                result.Add(toImport.SiteNumber, toImport);
            }
            return result;
        }
        #endregion
        #region Helpers
        private static bool IsValidIP(string address)
        {
            if (string.IsNullOrEmpty(address))
                return true;
            Match match = Regex.Match(address, @"^([0-9]{1,3})\.([0-9]{1,3})\.([0-9]{1,3})\.([0-9]{1,3})$");
            if (!match.Success)
                return false;
            // Do the IP or mask exceed 255?
            for (int i = 1; i <= 4; i++)
            {
                // Each group has at most three digits, so the parse cannot overflow.
                if (int.Parse(match.Groups[i].Value, CultureInfo.InvariantCulture) > 255)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Clears everything that ties the template to one installed site: its id, region,
        /// pending-save flag, controller secrets and commissioned state, then its port, area and
        /// keypad details.
        /// </summary>
        private void RemoveNonTemplateInfo()
        {
            LogicalSiteTemplate.LogicalId = 0;
            LogicalSiteTemplate.Region = 0;
            LogicalSiteTemplate.EnableSavePendingConfigBlock = false;
            LogicalSiteTemplate.SolroviaController.EncryptedPassword = null;
            LogicalSiteTemplate.SolroviaController.EncryptedMasterKey = null;
            LogicalSiteTemplate.SolroviaController.IsCommissioned = false;
            if (LogicalSiteTemplate.Ports != null)
            {
                foreach (var port in LogicalSiteTemplate.Ports.Values)
                {
                    // Area assignments are cleared on every port, whatever its type.
                    port.Areas = string.Empty;
                    if (port.PortType == SolroviaPortType.Ethernet)
                    {
                        // Only Ethernet ports whose protocol setting is a UdpTcpOverIPProtocol
                        // have their addresses reset; any other setting leaves the port untouched.
                        var tcpudp = port.PortProtocolSetting as UdpTcpOverIPProtocol;
                        if (tcpudp != null)
                        {
                            tcpudp.SessionLevel.UdpIPSetting.IPAddressOfLocalNode = "0.0.0.0";

                            tcpudp.SessionLevel.UdpIPSetting.SubnetMaskOfLocalNode = "0.0.0.0";

                            tcpudp.SessionLevel.UdpIPSetting.IPAddressOfRouter = "0.0.0.0";

                            tcpudp.SessionLevel.UdpIPSetting.IPAddressOfAnotherRouter = "0.0.0.0";

                            tcpudp.SessionLevel.UdpIPSetting.PublicIPAddress = "0.0.0.0";

                            // Each linecard line is reset to the IP address type with an empty
                            // address, which IsValidTemplate requires.
                            tcpudp.BaseStationLevel.LinecardSetting.LinecardA.Line1AddressType = AddressType.IPAddress;
                            tcpudp.BaseStationLevel.LinecardSetting.LinecardA.Line1Address = string.Empty;
                            tcpudp.BaseStationLevel.LinecardSetting.LinecardA.Line2AddressType = AddressType.IPAddress;
                            tcpudp.BaseStationLevel.LinecardSetting.LinecardA.Line2Address = string.Empty;

                            tcpudp.BaseStationLevel.LinecardSetting.LinecardB.Line1AddressType = AddressType.IPAddress;
                            tcpudp.BaseStationLevel.LinecardSetting.LinecardB.Line1Address = string.Empty;
                            tcpudp.BaseStationLevel.LinecardSetting.LinecardB.Line2AddressType = AddressType.IPAddress;
                            tcpudp.BaseStationLevel.LinecardSetting.LinecardB.Line2Address = string.Empty;

                            tcpudp.BaseStationLevel.LinecardSetting.BackupLinecard.Line1AddressType = AddressType.IPAddress;
                            tcpudp.BaseStationLevel.LinecardSetting.BackupLinecard.Line1Address = string.Empty;
                            tcpudp.BaseStationLevel.LinecardSetting.BackupLinecard.Line2AddressType = AddressType.IPAddress;
                            tcpudp.BaseStationLevel.LinecardSetting.BackupLinecard.Line2Address = string.Empty;
                        }
                    }
                }

            }
            // -1 marks an area as not bound to physical hardware; IsValidTemplate rejects any
            // other value.
            if (LogicalSiteTemplate.SolroviaAreas != null)
            {
                foreach (var area in LogicalSiteTemplate.SolroviaAreas.Values)
                    area.PhysicalId = -1;
            }
            // Keypads get the same -1 marker as areas.
            if (LogicalSiteTemplate.Keypads != null)
            {
                foreach (var keypad in LogicalSiteTemplate.Keypads.Values)
                    keypad.PhysicalId = -1;
            }
        }
        #endregion

        #region IEquatable<SolroviaSiteTemplate> Members
        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
        public bool Equals(SolroviaSiteTemplate other)
        {
            // Compares label, description and the wrapped site, the last through LogicalSite's own
            // Equals; IsTemplate is not part of the comparison.
            return this.Label.Equals(other.Label) && this.Description.Equals(other.Description) &&
                this.LogicalSiteTemplate.Equals(other.LogicalSiteTemplate);
        }
        #endregion

        #region Operators
        /// <summary>
        /// Equalses the specified template1.
        /// </summary>
        /// <param name="template1">The template1.</param>
        /// <param name="template2">The template2.</param>
        /// <returns>true if the templates are equal; otherwise, false.</returns>
        public static bool operator ==(SolroviaSiteTemplate template1, SolroviaSiteTemplate template2)
        {
            // The same reference, including two nulls, is equal. Exactly one null is unequal.
            // Otherwise the contents are compared. The casts to object stop this operator from
            // calling itself.
            if (ReferenceEquals(template1, template2))
            {
                return true;
            }
            if ((object)template1 == null || (object)template2 == null)
            {
                return false;
            }
            return template1.Equals(template2);
        }
        /// <summary>
        /// Notequalses the specified template1.
        /// </summary>
        /// <param name="template1">The template1.</param>
        /// <param name="template2">The template2.</param>
        /// <returns>true if the templates are not equal; otherwise, false.</returns>
        public static bool operator !=(SolroviaSiteTemplate template1, SolroviaSiteTemplate template2)
        {
            // Defined as the exact negation of ==, so the two operators always agree.
            return !(template1 == template2);
        }
        #endregion

        /// <summary>
        /// The hash comes from object, so it is tied to the instance rather than to the compared
        /// fields.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// This overload uses object's reference equality, so comparisons typed as object see only
        /// identity, while == and the typed Equals compare contents.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
    }
}
