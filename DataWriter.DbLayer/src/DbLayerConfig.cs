/*
 * Abstract configuration whose implementations recreate or migrate the database, migration
 * optionally forced.
 */
using System;

namespace DataWriter.DbLayer
{
    [Serializable]
    public abstract class DbLayerConfig
    {
        public abstract void RecreateDatabase();
        public abstract void MigrateDatabase(bool force = false);
    }
}
