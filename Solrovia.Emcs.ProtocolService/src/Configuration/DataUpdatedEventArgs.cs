/*
 * Event arguments that carry a DataTable, stored at construction and exposed read-only through
 * Data.
 */
using System;
using System.Data;


namespace Solrovia.Emcs.ProtocolService.Configuration
{
    public class DataUpdatedEventArgs : EventArgs
    {
        private DataTable data;
        public DataUpdatedEventArgs(DataTable data)
        {
            this.data = data;
        }
        public DataTable Data
        {
            get { return this.data; }
        }
    }
}
