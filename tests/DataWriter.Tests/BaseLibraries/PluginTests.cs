using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using DataWriter.DbLayer;
using DataWriterReaderLib;
using Xunit;

namespace DataWriter.Tests
{
    /// <summary>DbLayer plugin of the tests: a folder-less configuration and no database.</summary>
    public class TestDbLayerFactory : DbLayerFactory
    {
        public static int Initialized;

        public override string Name { get { return "Test DbLayer"; } }
        public override Type GetPluginType() { return typeof(TestDbLayerConfig); }
        public override DbLayerConfig CreatePlugin() { return new TestDbLayerConfig { Server = "127.0.0.1" }; }
        public override PluginControl<DbLayerConfig> CreatePluginControl() { return new DbLayerConfigControl(); }
        public override object Clone() { return new TestDbLayerFactory(); }
        public override void Dispose() { }
        protected override void SetLazyLoading(bool lazyLoading) { }
        protected override object GetContext() { return null; }
        public override IDbLayer<T> CreateDbLayer<T>() { return new TestDbLayer<T>(this); }
        public override void ResetContext() { }
        public override void InitializePlugin() { Initialized++; }
    }

    [Serializable]
    public class TestDbLayerConfig : DbLayerConfig
    {
        public string Server { get; set; }
        public int Port { get; set; }
        public override void RecreateDatabase() { }
        public override void MigrateDatabase(bool force = false) { }
    }

    public class TestDbLayer<T> : IDbLayer<T> where T : DWObject<T>
    {
        private readonly DbLayerFactory factory;
        public TestDbLayer(DbLayerFactory factory) { this.factory = factory; }
        public void SetOwner(T owner) { }
        public void SetContext<TContext>(TContext objContext) where TContext : DWObject<TContext> { }
        public void SaveToDB(bool refreshFirst = false) { }
        public void SaveChildrensToDB() { }
        public void LoadFromDB(object dbObject) { }
        public void LoadChildrensFromDB() { }
        public void DeleteFromDB(bool save = true) { }
        public void AddToDB() { }
        public void Attach() { }
        public DbLayerFactory GetFactory() { return factory; }
    }

    public class TestPlugin { }

    /// <summary>A plugin factory of the one-parameter form: its plugins lie in the TestPlugins folder.</summary>
    public class TestPluginFactory : PluginFactory<TestPlugin>
    {
        public override string Name { get { return "Test plugin"; } }
        public override Type GetPluginType() { return typeof(TestPlugin); }
        public override TestPlugin CreatePlugin() { return new TestPlugin(); }
        public override PluginControl<TestPlugin> CreatePluginControl() { return null; }
    }

    public class PluginTests
    {
        [Fact]
        public void DbLayerPluginsLoadFromFolderAndTheirConfigurationRoundTrips()
        {
            string root = Path.Combine(Path.GetTempPath(), "dw-plugins-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "DbLayers"));
            string self = typeof(PluginTests).Assembly.Location;
            File.Copy(self, Path.Combine(root, "DbLayers", Path.GetFileName(self)));
            // Not a plugin folder of this factory: nothing from it is loaded.
            Directory.CreateDirectory(Path.Combine(root, "ChipDrivers"));

            int before = TestDbLayerFactory.Initialized;
            DbLayerFactory.LoadPlugins(root);

            List<DbLayerFactory> factories = PluginFactory<DbLayerFactory, DbLayerConfig>.GetFactories();
            DbLayerFactory factory = Assert.Single(factories);
            Assert.Equal("Test DbLayer", factory.Name);
            Assert.Same(factory, PluginFactory<DbLayerFactory, DbLayerConfig>.GetPluginFactoryFromName("Test DbLayer"));
            Assert.Null(PluginFactory<DbLayerFactory, DbLayerConfig>.GetPluginFactoryFromName("SQLCompact"));
            Assert.Equal(before + 1, TestDbLayerFactory.Initialized);

            // The configuration is kept as base64 of its binary form, then read back.
            var config = (TestDbLayerConfig)factory.CreatePlugin();
            config.Port = 5432;
            var ms = new MemoryStream();
            new BinaryFormatter().Serialize(ms, (DbLayerConfig)config);
            string encoded = Convert.ToBase64String(ms.ToArray());
            var back = (DbLayerConfig)new BinaryFormatter().Deserialize(new MemoryStream(Convert.FromBase64String(encoded)));
            Assert.Equal(factory.GetPluginType().FullName, back.GetType().FullName);
            Assert.Equal("127.0.0.1", back.GetType().GetProperty("Server").GetValue(back));
            Assert.Equal(5432, back.GetType().GetProperty("Port").GetValue(back));

            // Each caller gets its own copy of the default factory.
            DbLayerFactory.SetSingletonInstance(factory);
            DbLayerFactory copy = DbLayerFactory.GetInstance();
            Assert.NotSame(factory, copy);
            Assert.IsAssignableFrom<DbLayerFactory>(copy);
            DbLayerFactory.SetSingletonInstance(null);
            Assert.Null(DbLayerFactory.GetInstance());

            // A factory of the one-parameter form finds its plugins in the folder named for it.
            Directory.CreateDirectory(Path.Combine(root, "TestPlugins"));
            File.Copy(self, Path.Combine(root, "TestPlugins", Path.GetFileName(self)));
            TestPluginFactory.LoadPlugins(root);
            Assert.Equal("Test plugin", Assert.Single(PluginFactory<TestPlugin>.GetFactories()).Name);
        }
    }
}
