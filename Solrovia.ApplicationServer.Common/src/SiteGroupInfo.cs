/*
 * Holds one site group's id, name, version and site ranges, the ranges as a DataTable, all fixed
 * at construction, and can render the ranges as XML.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;

namespace Solrovia.ApplicationServer.Common
{
    [Serializable]
    public class SiteGroupInfo
    {
        private readonly int siteGroupId;
        private readonly string siteGroupName;
        private readonly int version;
        private readonly DataTable siteRanges;

        /// <summary>
        /// The parameterless constructor leaves the id and version at 0 and the name and ranges
        /// null.
        /// </summary>
        public SiteGroupInfo() { }

        public SiteGroupInfo(int siteGroupId, string siteGroupName, int version, DataTable siteRanges)
        {
            this.siteGroupId = siteGroupId;
            this.siteGroupName = siteGroupName;
            this.version = version;

            // An empty table is dropped, so SiteRanges is null both when there are no ranges and
            // after the parameterless constructor. A null table throws here when Rows is read.
            if (siteRanges.Rows.Count > 0)
                this.siteRanges = siteRanges;
        }

        public int SiteGroupId
        {
            get { return siteGroupId; }
        }

        public string SiteGroupName
        {
            get { return siteGroupName; }
        }

        public int Version
        {
            get { return version; }
        }

        public DataTable SiteRanges
        {
            get { return siteRanges; }
        }

        public string SiteRangesXml
        {
            get
            {
                if (siteRanges != null)
                    return getSiteRangesXml(siteRanges);
                return null;
            }
        }

        private static string getSiteRangesXml(DataTable dt)
        {
            // DataTable.WriteXml writes into an invariant-culture StringWriter and the collected
            // text is returned, so the XML is rebuilt on every read of SiteRangesXml.
            TextWriter tw = new StringWriter(CultureInfo.InvariantCulture);
            dt.WriteXml(tw);
            string xmlString = tw.ToString();
            return xmlString;
        }
    }
}
