/*
 * Holds the filter values for an audit search as one serializable object that a caller fills in
 * before the search runs. The constructor puts every backing field into a known starting state:
 * dates at DateTime.MinValue, the site number and the ids at -1, names at the empty string, a
 * limit of 200 results and the record type at AuditRecordType.All. Each property then reads or
 * writes its field with no checks. Any value, including null or a negative limit, is stored as
 * given, and the search code is left to interpret it.
 */
using System;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// This class contains the search parameters
    /// </summary>
    [Serializable]
    public class SearchCriteria
    {
        /// <summary>
        /// From/to date and start/end time are four separate DateTime fields, and nothing here
        /// checks that a start comes before its end.
        /// </summary>
        private DateTime fromDateTime;
        private DateTime toDateTime;
        private DateTime startTime;
        private DateTime endTime;
        private long siteNumber;
        private string siteName;
        private int objLogicalId;
        private OpenAlveVikType objType;
        private int siteGroupId;
        private string siteGroupName;
        private int searchResultLimit;
        private int searchModeType;
        private int applicationId;
        private string roleName;
        private string taskName;
        private string reportName;
        private string commandName;
        /// <summary>
        /// This is the only field with an expression-bodied property over it; the other backing
        /// fields use full get/set blocks.
        /// </summary>
        private AuditRecordType recordType;

        /// <summary>
        /// Creates a search criterion instance
        /// </summary>
        public SearchCriteria()
        {
            // The record type is set first, but the order of these assignments does not matter,
            // because none of them reads another field.
            recordType = AuditRecordType.All;
            // All four dates start at DateTime.MinValue, the same value an unassigned DateTime
            // field holds, so an unset date cannot be told apart from one set to MinValue.
            this.fromDateTime = DateTime.MinValue;
            this.toDateTime = DateTime.MinValue;
            this.startTime = DateTime.MinValue;
            this.endTime = DateTime.MinValue;
            // The site number, object id, site group id and user id start at -1 rather than at the
            // int default of 0.
            this.siteNumber = -1;
            // Name fields start as empty strings, so their getters return non-null text until a
            // caller assigns null.
            this.siteName = string.Empty;
            this.objLogicalId = -1;
            // default(OpenAlveVikType) is the enum's zero value, the same value the field would
            // hold without this line.
            this.objType = default(OpenAlveVikType);
            this.siteGroupId = -1;
            this.siteGroupName = string.Empty;
            this.applicationId = -1;
            this.roleName = string.Empty;
            this.taskName = string.Empty;
            this.reportName = string.Empty;
            this.commandName = string.Empty;
            // A new search is capped at 200 results, and nothing here enforces any bound on values
            // set later.
            this.searchResultLimit = 200;
            // Search mode 0 and the two audit choices set to false repeat the values these members
            // would hold anyway.
            this.searchModeType = 0;
            this.AdminAuditTypeChoice = false;
            this.SiteAuditTypeChoice = false;
        }

        public DateTime FromDateTime
        {
            get
            {
                return this.fromDateTime;
            }
            set
            {
                this.fromDateTime = value;
            }
        }

        public DateTime ToDateTime
        {
            get
            {
                return this.toDateTime;
            }
            set
            {
                this.toDateTime = value;
            }
        }

        public DateTime StartTime
        {
            get
            {
                return this.startTime;
            }
            set
            {
                this.startTime = value;
            }
        }

        public DateTime EndTime
        {
            get
            {
                return this.endTime;
            }
            set
            {
                this.endTime = value;
            }
        }

        public long SiteNumber
        {
            get
            {
                return this.siteNumber;
            }
            set
            {
                this.siteNumber = value;
            }
        }

        public string SiteName
        {
            get
            {
                return this.siteName;
            }
            set
            {
                this.siteName = value;
            }
        }

        public int ObjLogicalId
        {
            get
            {
                return this.objLogicalId;
            }
            set
            {
                this.objLogicalId = value;
            }
        }

        public OpenAlveVikType ObjType
        {
            get
            {
                return this.objType;
            }
            set
            {
                this.objType = value;
            }
        }

        public int SiteGroupId
        {
            get
            {
                return this.siteGroupId;
            }
            set
            {
                this.siteGroupId = value;
            }
        }

        public string SiteGroupName
        {
            get
            {
                return this.siteGroupName;
            }
            set
            {
                this.siteGroupName = value;
            }
        }

        /// <summary>
        /// The getter returns whatever was last stored, including zero or a negative number.
        /// </summary>
        public int SearchResultLimit
        {
            get
            {
                return this.searchResultLimit;
            }
            set
            {
                this.searchResultLimit = value;
            }
        }

        public int SearchModeType
        {
            get
            {
                return this.searchModeType;
            }
            set
            {
                this.searchModeType = value;
            }
        }

        /// <summary>
        /// ApplicationUserId reads and writes the field named applicationId, so it keeps the
        /// constructor's -1 until a caller sets it.
        /// </summary>
        public int ApplicationUserId
        {
            get
            {
                return this.applicationId;
            }
            set
            {
                this.applicationId = value;
            }
        }

        public string RoleName
        {
            get
            {
                return this.roleName;
            }
            set
            {
                this.roleName = value;
            }
        }

        public string TaskName
        {
            get
            {
                return this.taskName;
            }
            set
            {
                this.taskName = value;
            }
        }

        public string ReportName
        {
            get
            {
                return this.reportName;
            }
            set
            {
                this.reportName = value;
            }
        }

        public string CommandName
        {
            get
            {
                return this.commandName;
            }
            set
            {
                this.commandName = value;
            }
        }

        /// <summary>
        /// DayTypeName, StandardWeekName, RegionName and TimeScheduleName below are auto-properties
        /// that the constructor never sets, so they start as null, not as the empty string the
        /// other name fields use.
        /// </summary>
        public AuditRecordType RecordType { get => recordType; set => recordType = value; }

        /// <summary>
        /// User choice for admin audit search
        /// </summary>
        public bool AdminAuditTypeChoice { get; set; }

        /// <summary>
        /// User choice for site audit search
        /// </summary>
        public bool SiteAuditTypeChoice { get; set; }

        /// <summary>
        /// Day type name for audit search
        /// </summary>
        public string DayTypeName { get; set; }

        /// <summary>
        /// Standard week name for audit search
        /// </summary>
        public string StandardWeekName { get; set; }

        /// <summary>
        /// Region name for audit search
        /// </summary>
        public string RegionName { get; set; }

        /// <summary>
        /// Time schedule name for audit search
        /// </summary>
        public string TimeScheduleName { get; set; }
    } // SearchCriteria
}
