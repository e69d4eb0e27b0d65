using DataWriter.DbLayer;
using DataWriterLib;
using Xunit;

namespace DataWriter.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void ConfigurationIsSavedAndLoadedWithItsDatabaseLayer()
        {
            DataWriterDatabase.Start();
            DWConfiguration config = DWConfiguration.GetInstanceFromFile();
            config.CreateInstancesFromConfig();
            config.WindowsDomain = "WORKGROUP";
            config.EntryPointSpoolFrequency = 2500;
            config.SaveToFile();

            DWConfiguration loaded = DWConfiguration.GetInstanceFromFile();
            loaded.CreateInstancesFromConfig();
            Assert.Equal("WORKGROUP", loaded.WindowsDomain);
            Assert.Equal(2500, loaded.EntryPointSpoolFrequency);
            Assert.Equal("DataWriter.Db.Entity.SQLCompact.dll", loaded.dbLayerPluginDll);
            Assert.Equal("PostgreSQL", DbLayerFactory.GetSingletonInstance().Name);
            Assert.Equal(config.DbLayerConfig.ToString(), loaded.DbLayerConfig.ToString());
        }
    }
}
