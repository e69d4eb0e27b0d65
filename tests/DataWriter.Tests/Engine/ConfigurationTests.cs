using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using DataWriter.DbLayer;
using DataWriterLib;
using DataWriterReaderLib;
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

        [Fact]
        public void ConfigurationSavedWithoutDatabaseConfigLoadsAgain()
        {
            DataWriterDatabase.Start();
            DWConfiguration config = DWConfiguration.GetInstanceFromFile();
            config.CreateInstancesFromConfig();
            DbLayerConfig dbLayerConfig = config.DbLayerConfig;
            try
            {
                config.DbLayerConfig = null;
                config.SaveToFile();

                DWConfiguration loaded = DWConfiguration.GetInstanceFromFile();
                loaded.CreateInstancesFromConfig();
                Assert.NotNull(loaded.DbLayerConfig);
            }
            finally
            {
                config.DbLayerConfig = dbLayerConfig;
                config.SaveToFile();
            }
        }

        [Fact]
        public void DatabaseConfigOfAnotherTypeIsRefused()
        {
            DataWriterDatabase.Start();
            var ms = new MemoryStream();
            new BinaryFormatter().Serialize(ms, new Uri("http://localhost/"));
            var config = new DWConfiguration { dbLayerConfigEncoded = Convert.ToBase64String(ms.ToArray()) };

            Assert.Throws<SerializationException>(() => config.CreateInstancesFromConfig());
        }

        [Fact]
        public void SharedConfigurationIsSavedWhereItWasLoadedFrom()
        {
            PluginFactory<ChipDriverFactory, IEncodingDevice, EncodingDeviceConfig>.LoadPlugins();
            string folder = Path.Combine(Path.GetTempPath(), "dw-shared-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var config = new DWSharedConfiguration { AvoidAutomaticDecisions = true };
            DWSharedConfiguration.BaseConfigurationFile = folder;
            try
            {
                config.SaveToFile();
            }
            finally
            {
                DWSharedConfiguration.BaseConfigurationFile = null;
            }

            var loaded = DWSharedConfiguration.GetInstanceFromFile(Path.Combine(folder, DWSharedConfiguration.FileName));
            Assert.True(loaded.AvoidAutomaticDecisions);
        }

        [Fact]
        public void DeviceSettingsKeepEachLoadedEncoder()
        {
            PluginFactory<ChipDriverFactory, IEncodingDevice, EncodingDeviceConfig>.LoadPlugins();
            ChipDriverFactory driver = PluginFactory<ChipDriverFactory, IEncodingDevice, EncodingDeviceConfig>.GetFactories().Single(f => f.Name == "SoftwareCard");
            EncodingDeviceConfig first = driver.CreateEncodingDeviceConfig();
            first.Alias = "Encoder A";
            EncodingDeviceConfig second = driver.CreateEncodingDeviceConfig();
            second.Alias = "Encoder B";
            var config = new DWSharedConfiguration { ChipDriver = driver, ChipDriverConfigs = new[] { first, second } };
            var settings = new DevicesSettingsControl();
            using (Screens.Show(settings))
            {
                settings.SetSharedConfiguration(config);

                DWSharedConfiguration saved = settings.GetSharedConfiguration();
                Assert.Equal(new[] { "Encoder A", "Encoder B" }, saved.ChipDriverConfigs.Select(c => c.Alias));
            }
        }

        [Fact]
        public void DeviceSettingsOpenWithoutADriver()
        {
            PluginFactory<ChipDriverFactory, IEncodingDevice, EncodingDeviceConfig>.LoadPlugins();
            var settings = new DevicesSettingsControl();
            using (Screens.Show(settings))
            {
                settings.SetSharedConfiguration(new DWSharedConfiguration());

                Assert.Null(settings.GetSharedConfiguration().ChipDriver);
            }
        }
    }
}
