using System.Collections.Generic;
using DataWriterReaderLib;

namespace DataWriterLib.DataSource
{
    /// <summary>
    /// Makes the data source a JSON encoding description asks for; one factory per kind of source, loaded from the
    /// DataSources plugin folder.
    /// </summary>
    public abstract class JSONDataSourceFactory
    {
        internal static List<JSONDataSourceFactory> factories;

        /// <summary>The source the description asks for, null when it asks for none of this kind.</summary>
        public abstract DataSource CreateDataSource(string content);

        public static void LoadPlugins(string baseDirectory = null)
        {
            factories = PluginHelper<JSONDataSourceFactory>.GetAll("DataSources", baseDirectory);
        }

        /// <summary>
        /// The source of the first factory that takes the description. With none, the records are created by hand.
        /// </summary>
        public static DataSource GetDataSource(string content, out bool manuallyCreateRecords)
        {
            if (factories != null)
            {
                foreach (JSONDataSourceFactory factory in factories)
                {
                    DataSource source = factory.CreateDataSource(content);
                    if (source != null)
                    {
                        manuallyCreateRecords = false;
                        return source;
                    }
                }
            }
            manuallyCreateRecords = true;
            return null;
        }
    }
}
