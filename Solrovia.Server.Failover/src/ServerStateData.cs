using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Data.SqlClient;

namespace Solrovia.Server
{
    /// <summary>
    /// A class to store server state data.
    /// </summary>
    public class ServerStateData
    {
        /// <summary>
        /// Items are grouped by the type they were registered under, then keyed by id, so ids need
        /// be unique only within one type.
        /// </summary>
        Dictionary<Type, Dictionary<long, Object>> data = new Dictionary<Type, Dictionary<long, object>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerStateData"/> class.
        /// </summary>
        public ServerStateData()
        {
        }

        /// <summary>
        /// Adds the specified data interface.
        /// </summary>
        /// <param name="dataInterface">The data interface.</param>
        /// <param name="id">The identifier.</param>
        /// <param name="dataItem">The data item.</param>
        internal void Add(Type dataInterface, long id, Object dataItem)
        {
            Dictionary<long, Object> coll;
            // The inner dictionary for a type is made on first use.
            if (!this.data.TryGetValue(dataInterface, out coll))
            {
                coll = new Dictionary<long, object>();
                this.data[dataInterface] = coll;
            }

            // A duplicate id under the same type throws ArgumentException.
            coll.Add(id, dataItem);
        }

        /// <summary>
        /// Gets the data collection.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public IDictionary<Int64, T> GetDataCollection<T>()
        {
            Dictionary<Int64, T> result = new Dictionary<Int64, T>();
            Dictionary<long, Object> coll = null;
            // An unknown type gives an empty dictionary rather than null. The result is a new
            // dictionary, so changing it leaves the stored data untouched.
            if (this.data.TryGetValue(typeof(T), out coll))
            {
                foreach (KeyValuePair<Int64, Object> kvp in coll)
                {
                    // Throws InvalidCastException if an item stored under typeof(T) is not a T.
                    result.Add(kvp.Key, (T)kvp.Value);
                }
            }

            return result;
        }      
    }
}
