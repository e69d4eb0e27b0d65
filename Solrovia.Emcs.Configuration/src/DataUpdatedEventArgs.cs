namespace Solrovia.Emcs.Configuration
{
    using System;
    using System.Data;

    /// <summary>
    ///     Event arguments carrying updated configuration data.
    /// </summary>
    public class DataUpdatedEventArgs : EventArgs
    {
        /// <summary>
        ///     <see cref="DataTable"/>
        /// </summary>
        private readonly DataTable data;

        /// <summary>
        ///     Initializes a new instance of the <see cref="DataUpdatedEventArgs"/> class. 
        /// </summary>
        public DataUpdatedEventArgs(DataTable data)
        {
            // The table is stored as given, not copied. Later changes to it are seen through Data.
            this.data = data;
        }

        /// <summary>
        ///     Gets the <see cref="DataTable"/>
        /// </summary>
        public DataTable Data
        {
            get { return data; }
        }
    }
}
