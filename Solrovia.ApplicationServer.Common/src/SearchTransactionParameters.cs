/*
 * Carries the transaction-log search settings (filter, date and time bounds, result limit,
 * real-time flag and source Guid) as a serializable value type whose properties store values
 * without checks.
 */
using System;
using Solrovia.ApplicationServer.Common.EventFiltering;

namespace Solrovia.ApplicationServer.Common
{

    /// <summary>
    /// This structure contains the criterias by which you would like to search the transaction log 
    /// </summary>
    [Serializable]
    public struct SearchTransactionParameters
    {
        /// <summary>
        /// This struct has no constructor, so a default instance has its dates at
        /// DateTime.MinValue, a results limit of 0, IsRealTime false and an empty Guid.
        /// </summary>
        private Filter transactionFilter;
        private DateTime fromDate;
        private DateTime toDate;
        private DateTime fromTime;
        private DateTime toTime;
        private int resultsLimit;
        private bool isRealTime;
        private Guid sourceGuid;

        /// <summary>
        /// Assignment copies the whole struct, so setting a property on a copy, such as one read
        /// from another property or from a collection, changes only that copy.
        /// </summary>
        public Filter TransactionFilter
        {
            get { return transactionFilter; }
            set { transactionFilter = value; }
        }

        public DateTime FromDate
        {
            get { return fromDate; }
            set { fromDate = value; }
        }

        public DateTime ToDate
        {
            get { return toDate; }
            set { toDate = value; }
        }

        public DateTime FromTime
        {
            get { return fromTime; }
            set { fromTime = value; }
        }

        public DateTime ToTime
        {
            get { return toTime; }
            set { toTime = value; }
        }

        public int ResultsLimit
        {
            get { return resultsLimit; }
            set { resultsLimit = value; }
        }

        public bool IsRealTime
        {
            get { return isRealTime; }
            set { isRealTime = value; }
        }

        public Guid SourceGuid
        {
            get { return sourceGuid; }
            set { sourceGuid = value; }
        }
    } // SearchTransactionParameters

}
