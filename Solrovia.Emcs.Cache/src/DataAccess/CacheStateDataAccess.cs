/*
 * Saves and loads the cache's persisted state in the database named by the "Log" connection
 * string. Saving binary-serializes a Snapshot to a byte array and stores it together with the id
 * of the last processed message and the current UTC time. Loading reads back the first returned
 * row and deserializes the same byte array into a Snapshot, handing back the stored message id
 * through an out parameter.
 */
using System;
using System.Data;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.IO;

using Solrovia.Diagnostics;
using Solrovia.Emcs.Cache.Interfaces;
using Solrovia.Serialization;
using Solrovia.Server;

namespace Solrovia.Emcs.Cache.DataAccess
{
    internal class CacheStateDataAccess : DataAccessBaseMain, ICacheStatusDataAccess
    {
        public CacheStateDataAccess() :
            base(ConfigurationManager.ConnectionStrings["Log"].ConnectionString)
        {
        }

        #region ICacheStatusDataAccess Members

        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        public bool SaveCacheState(long lastMessageProcessed, Snapshot snapShot)
        {
            bool result = false;

            using (var memoryStream = new MemoryStream())
            {
                using (var writer = new BinaryWriter(memoryStream))
                {
                    var bytes = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(snapShot);
                    ExecuteSpParamsVoid(
                        "dbo.SaveCacheStatus",
                        bytes, lastMessageProcessed,
                        DateTime.UtcNow);
                    // Set only after the stored procedure call returns without throwing; any
                    // exception from serialization or the database propagates to the caller.
                    result = true;
                }
            }

            return result;
        }

        public Snapshot LoadCacheState(out long lastMessageProcessed)
        {
            Snapshot cacheSnapShot = null;
            // If there is no dataset, no table or no row, the method returns null and leaves
            // lastMessageProcessed at -1; when several rows come back, only the first is read.
            lastMessageProcessed = -1;

            var ds = ExecuteScriptDataSet("dbo.LoadCacheStatus", 30);

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                lastMessageProcessed = ds.Tables[0].Rows[0].Field<long>("LastMessageUId");
                var b = ds.Tables[0].Rows[0].Field<byte[]>("CacheStatus");
                cacheSnapShot = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<Snapshot>(b);
            }

            return cacheSnapShot;
        }

        #endregion
    }
}
