using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace Solrovia.ComponentState
{
    /// <summary>
    /// The values of the first row of a query result, by column name. A result without rows gives
    /// no values.
    /// </summary>
    [Serializable]
    public abstract class TableStateItem : IStateItem
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        protected TableStateItem(string name, DataTable table)
        {
            Name = name;
            if (table == null || table.Rows.Count == 0)
                return;

            foreach (DataColumn column in table.Columns)
            {
                var value = table.Rows[0][column];
                values[column.ColumnName] = value is DBNull ? null : value;
            }
        }

        public string Name { get; private set; }

        public IDictionary<string, object> Values
        {
            get { return values; }
        }

        protected double GetDouble(string column)
        {
            object value;
            return values.TryGetValue(column, out value) && value != null ? Convert.ToDouble(value, CultureInfo.InvariantCulture) : 0d;
        }
    }

    /// <summary>The server the databases run on (dbo.GetServerSystemInfo).</summary>
    [Serializable]
    public class ServerStaticInfo : TableStateItem
    {
        public ServerStaticInfo(DataTable table)
            : base("Server", table)
        {
        }
    }

    /// <summary>The replication state of the main server (three result tables).</summary>
    [Serializable]
    public class ServerDynamicInfo : IStateItem
    {
        private readonly List<DataTable> tables = new List<DataTable>();

        public ServerDynamicInfo(DataSet data)
        {
            if (data != null)
                foreach (DataTable table in data.Tables)
                    tables.Add(table.Copy());
        }

        public IList<DataTable> Tables
        {
            get { return tables; }
        }

        public string Name
        {
            get { return "Replication"; }
        }
    }

    /// <summary>A database's name and its files.</summary>
    [Serializable]
    public class DatabaseStaticInfo : IStateItem
    {
        private readonly List<string> fileNames = new List<string>();

        public DatabaseStaticInfo(string name, DataTable table)
        {
            Name = name;
            if (table == null)
                return;
            foreach (DataRow row in table.Rows)
            {
                DatabaseName = Convert.ToString(row["DbName"], CultureInfo.InvariantCulture);
                fileNames.Add(Convert.ToString(row["FileName"], CultureInfo.InvariantCulture));
            }
        }

        public string Name { get; private set; }

        public string DatabaseName { get; private set; }

        public IList<string> FileNames
        {
            get { return fileNames; }
        }
    }

    /// <summary>The size of a database and its free space, in megabytes.</summary>
    [Serializable]
    public class DatabaseSpaceSnapshot : TableStateItem
    {
        public DatabaseSpaceSnapshot(DataTable table)
            : base("Space", table)
        {
        }

        public double TotalSizeMb
        {
            get { return GetDouble("TotalSizeMb"); }
        }

        public double FreeSizeMb
        {
            get { return GetDouble("FreeSizeMb"); }
        }
    }

    /// <summary>The read and write counters of a database's files at one moment.</summary>
    [Serializable]
    public class DatabaseReadWriteSnapshot : TableStateItem
    {
        public DatabaseReadWriteSnapshot(DataTable table)
            : base("Reads and writes", table)
        {
            TimeStamp = DateTime.UtcNow;
        }

        public DateTime TimeStamp { get; private set; }

        public double NumberReads { get { return GetDouble("NumberReads"); } }
        public double BytesRead { get { return GetDouble("BytesRead"); } }
        public double NumberWrites { get { return GetDouble("NumberWrites"); } }
        public double BytesWritten { get { return GetDouble("BytesWritten"); } }
    }

    /// <summary>How many connections a database has.</summary>
    [Serializable]
    public class DatabaseConnectionsInfo : TableStateItem
    {
        public DatabaseConnectionsInfo(DataTable table)
            : base("Connections", table)
        {
        }

        public int NumConnections
        {
            get { return (int)GetDouble("NumConnections"); }
        }
    }

    /// <summary>
    /// The live figures of a database: its space, its connections, and its reads and writes per
    /// second between two snapshots (zero when both are the same snapshot).
    /// </summary>
    [Serializable]
    public class DatabaseDynamicInfo : IStateItem
    {
        public DatabaseDynamicInfo(string name, DatabaseSpaceSnapshot space, DatabaseReadWriteSnapshot previous,
            DatabaseReadWriteSnapshot current, DatabaseConnectionsInfo connections)
        {
            Name = name;
            Space = space;
            Connections = connections;
            if (previous != null && current != null)
            {
                var seconds = (current.TimeStamp - previous.TimeStamp).TotalSeconds;
                if (seconds > 0)
                {
                    ReadsPerSecond = (current.NumberReads - previous.NumberReads) / seconds;
                    WritesPerSecond = (current.NumberWrites - previous.NumberWrites) / seconds;
                    BytesReadPerSecond = (current.BytesRead - previous.BytesRead) / seconds;
                    BytesWrittenPerSecond = (current.BytesWritten - previous.BytesWritten) / seconds;
                }
            }
        }

        public string Name { get; private set; }
        public DatabaseSpaceSnapshot Space { get; private set; }
        public DatabaseConnectionsInfo Connections { get; private set; }
        public double ReadsPerSecond { get; private set; }
        public double WritesPerSecond { get; private set; }
        public double BytesReadPerSecond { get; private set; }
        public double BytesWrittenPerSecond { get; private set; }
    }
}
