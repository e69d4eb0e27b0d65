/*
 * Keeps the application's settings in an XML file and builds one shared instance of them for the
 * process. GetSingletonInstance loads the file from the BaseConfigurationFile folder when it is
 * set, otherwise from beside the executing assembly. It then runs CreateInstancesFromConfig. That
 * method picks the loaded database-layer factory whose assembly file name matches dbLayerPluginDll
 * and registers it as the DbLayerFactory singleton. It then restores that factory's configuration
 * from a base64 binary blob, or asks the factory for a new one. SaveToFile does the reverse,
 * recording the current factory's assembly name and encoding its configuration before writing the
 * XML.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using log4net;
using log4net.Appender;
using CommonLib;
using DataWriter.DbLayer;
using DataWriterLib.Database;
using DataWriterReaderLib;

namespace DataWriterLib
{
    [Serializable]
    [global::System.Reflection.Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
    public class DWConfiguration
    {
        public const string FileName = "configuration.xml";

        public const string DefaultSkinName = "Office 2010 Blue";
        public const string ServiceName = "DataWriterSvc";
        public const string DesktopUIName = "DataWriterEngineTray";

        /// <summary>
        /// Filled once by GetSingletonInstance; calling GetInstanceFromFile or SaveToFile later
        /// does not replace it.
        /// </summary>
        static DWConfiguration instance = null;

        /// <summary>
        /// The configuration root folder (workspace) : adapted to be both usable by the service and the GUI
        /// </summary>
        [XmlIgnore]
        public static string BaseConfigurationFile = null;

        /// <summary>
        /// Excluded from both XML and binary serialization; it reaches disk only as the base64 text
        /// in dbLayerConfigEncoded.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private DbLayerConfig dbLayerConfig = null;

        /// <summary>
        /// Assembly file name without a directory, compared case-insensitively against loaded
        /// plugins; empty or missing selects the default plugin assembly.
        /// </summary>
        [XmlElement]
        public string dbLayerPluginDll = null;
        /// <summary>
        /// Empty means no saved settings, so CreateInstancesFromConfig asks the matched factory for
        /// a new configuration instead.
        /// </summary>
        [XmlElement]
        public string dbLayerConfigEncoded = null;

        public DWConfiguration()
        {
            SkinStyleName = DefaultSkinName;
            UseInternalLogs = true;
            PreferedRunMode = RunMode.Standalone;
            EntryPointSpoolFrequency = 10000;
            EnableEncodingCredits = false;
        }

        #region Methods

        public string SkinStyleName
        {
            get;
            set;
        }
        public bool UseInternalLogs
        {
            get;
            set;
        }
        public RunMode PreferedRunMode
        {
            get;
            set;
        }
        public int EntryPointSpoolFrequency
        {
            get;
            set;
        }

        [XmlIgnore]
        public DbLayerConfig DbLayerConfig
        {
            get { return this.dbLayerConfig; }
            set { this.dbLayerConfig = value; } 
        }
        public string WindowsDomain
        {
            get;
            set;
        }

        public string DefaultAPIKey
        {
            get; set;
        }

        public bool EnableEncodingCredits
        {
            get;
            set;
        }

        #endregion Methods

        #region static Methods

        /// <summary>
        /// The first call both reads the file and wires up the database plugin; later calls return
        /// the cached object untouched.
        /// </summary>
        public static DWConfiguration GetSingletonInstance()
        {
            if (instance == null)
            {
                if (!string.IsNullOrEmpty(BaseConfigurationFile))
                    instance = GetInstanceFromFile(Path.Combine(BaseConfigurationFile, FileName));
                else
                    instance = GetInstanceFromFile();

                // Must follow loading, because the plugin name and encoded settings it reads come
                // from the file.
                instance.CreateInstancesFromConfig();
            }
            return instance;
        }

        public static DWConfiguration GetInstanceFromFile()
        {
            return GetInstanceFromFile(ConfigurationHelper.GetAbsoluteFileName(Assembly.GetExecutingAssembly(), FileName));
        }
        public static DWConfiguration GetInstanceFromFile(string fileName)
        {
            var config = SerialisationHelper<DWConfiguration>.getParameters(fileName);

            return config;
        }

        public void SaveToFile()
        {
            var dbLayer = DbLayerFactory.GetSingletonInstance();
            // Reset first so that, with no registered factory, an empty name is saved and the next
            // load falls back to the default assembly.
            this.dbLayerPluginDll = string.Empty;
            if (dbLayer != null)
                this.dbLayerPluginDll = Path.GetFileName(dbLayer.GetType().Assembly.Location);

            this.dbLayerConfigEncoded = string.Empty;
            if (this.DbLayerConfig != null)
            {
                MemoryStream ms = new MemoryStream();
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(ms, DbLayerConfig);
                // MemoryStream.ToArray still returns the written bytes after Close, so the order
                // here is fine.
                ms.Close();
                this.dbLayerConfigEncoded = Convert.ToBase64String(ms.ToArray());
            }

            var result = SerialisationHelper<DWConfiguration>.getXml(this);
            // Uses the same path rule as IsConfigurationExist and GetSingletonInstance, so a save
            // is read back by the next load.
            File.WriteAllText(!string.IsNullOrEmpty(BaseConfigurationFile) ? Path.Combine(BaseConfigurationFile, FileName) : ConfigurationHelper.GetAbsoluteFileName(Assembly.GetExecutingAssembly(), FileName), result);
        }

        public static bool IsConfigurationExist()
        {
            return File.Exists(!string.IsNullOrEmpty(BaseConfigurationFile) ? Path.Combine(BaseConfigurationFile, FileName) : ConfigurationHelper.GetAbsoluteFileName(Assembly.GetExecutingAssembly(), FileName));
        }

        public void CreateInstancesFromConfig()
        {
            if (string.IsNullOrEmpty(this.dbLayerPluginDll))
                this.dbLayerPluginDll = "DataWriter.Db.Entity.SQLCompact.dll";

            DbLayerFactory factory = null;
            // When the plugin system has not loaded, factory stays null.
            if (PluginFactory<DbLayerFactory, DbLayerConfig, DbLayerConfig>.IsLoaded)
            {
                foreach(DbLayerQueryFactory item in PluginFactory<DbLayerFactory, DbLayerConfig, DbLayerConfig>.GetFactories())
                {
                    if (string.Equals(Path.GetFileName(item.GetType().Assembly.Location), this.dbLayerPluginDll, StringComparison.CurrentCultureIgnoreCase))
                    {
                        factory = item;
                        break;
                    }
                }
            }

            // Set even when null, which clears any earlier factory and leaves DbLayerConfig as it
            // was.
            DbLayerFactory.SetSingletonInstance(factory);

            if (factory != null)
            {
                if (!string.IsNullOrEmpty(this.dbLayerConfigEncoded))
                {
                    var base64EncodedBytes = Convert.FromBase64String(this.dbLayerConfigEncoded);
                    MemoryStream ms = new MemoryStream();
                    ms.Write(base64EncodedBytes, 0, base64EncodedBytes.Length);
                    ms.Seek(0, SeekOrigin.Begin);
                    // The binder limits which types the blob may produce.
                    BinaryFormatter formatter = new BinaryFormatter { Binder = new DbLayerConfigBinder() };
                    this.DbLayerConfig = (DbLayerConfig)formatter.Deserialize(ms);
                    ms.Close();
                }
                else
                    this.DbLayerConfig = factory.CreatePlugin();
            }
        }
        #endregion Static Methods

        /// <summary>
        /// Binds only database layer configurations, the one kind of object that SaveToFile encodes; their fields
        /// are plain values.
        /// </summary>
        private sealed class DbLayerConfigBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Builds an assembly-qualified name; if the assembly or type cannot be found, the
                // null check below rejects it.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                // Accepts DbLayerConfig and its subclasses only; any other type stops the whole
                // deserialization with an exception.
                if (type == null || !typeof(DbLayerConfig).IsAssignableFrom(type))
                    throw new SerializationException("Unexpected type: " + typeName);
                return type;
            }
        }
    }
}
