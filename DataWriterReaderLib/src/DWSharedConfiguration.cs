/*
 * Holds the settings shared by the card reading and writing parts of the program. They are saved
 * as one XML file and read lazily through a process-wide instance. The chip driver is kept as a
 * live factory object but saved only by its name. Its per-device configurations are saved as XML
 * strings that the same factory writes and parses, so the factory must be resolved before those
 * strings are read back. Print settings work the same way, with the nested configuration carried
 * as an XML string. The Check methods derive which features are available from these settings, and
 * ReadIdConfiguration turns the read settings into initialized devices.
 */
using CommonLib;
using libprintingmanager;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace DataWriterReaderLib
{
    /// <summary>
    /// Card reader card writer shared configuration.
    /// </summary>
    [Serializable]
    [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
    public class DWSharedConfiguration
    {
        /// <summary>
        /// Default File Name.
        /// </summary>
        public const string FileName = "sharedconfiguration.xml";
        
        /// <summary>
        /// Base configuration file.
        /// </summary>
        [XmlIgnore]
        [IgnoreDataMember]
        public static string BaseConfigurationFile;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DWSharedConfiguration()
        {
            // XML loading calls this constructor before applying the file's values, so these
            // assignments are the defaults for any element the file lacks. Assigning the driver
            // name here already runs the factory lookup for that name.
            this.ChipDriverName = "GALLADOR - LibLogicalAccess";
            this.BannerFilePath = string.Empty;
            this.ShowLargeCardPreview = false;
            this.AvoidAutomaticDecisions = false;
            this.PlayEncodingSound = true;
            this.EnsureUIIsVisibleOnRecordProcessing = true;
            this.RFIDReaderIsEnabled = true;

            // Creating the nested objects keeps ReadId, Print and HologramConfig non-null on a
            // fresh instance. CheckReadIdIsSupported relies on this, because it dereferences
            // ReadId without a check.
            this.ReadId = new ReadIdConfiguration();
            this.Print = new PrintConfiguration();
            this.HologramConfig = new DataWriterReaderLib.Printing.HologramConfig();
        }               
        
        
        /// <summary>
        /// Private Singleton configuration.
        /// </summary>
        private static DWSharedConfiguration instance;

        /// <summary>
        /// Runs once before the type is first used, so culture loading is on unless a caller turns
        /// it off afterwards.
        /// </summary>
        static DWSharedConfiguration()
        {
            LoadCultureFromConfig = true;
        }


        /// <summary>
        /// Identifier.
        /// </summary>
        [Key]
        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Bindable(false)]        
        public long Identifier { get; set; }


        /// <summary>
        /// Should load culture from config.
        /// </summary>
        [XmlIgnore]
        [IgnoreDataMember]        
        [NotMapped]
        public static bool LoadCultureFromConfig { get; set; }
                

        /// <summary>
        /// Chip driver.
        /// </summary>
        [XmlIgnore]
        [IgnoreDataMember]        
        [NotMapped]
        public ChipDriverFactory ChipDriver { get; set; }

        /// <summary>
        /// Chip driver configurations.
        /// </summary>
        [XmlIgnore]
        [IgnoreDataMember]        
        [NotMapped]
        public EncodingDeviceConfig[] ChipDriverConfigs { get; set; }

        /// <summary>
        /// LLA driver name.
        /// Declared (and so saved) before the configurations, which its driver reads.
        /// </summary>
        public string ChipDriverName
        {
            // The name is not stored but read from the current factory. A configuration with no
            // resolved factory reports an empty string and saves it that way.
            get
            {
                string chipdriverName = string.Empty;
                if (this.ChipDriver != null)
                {
                    chipdriverName = this.ChipDriver.Name;
                }
                return chipdriverName;
            }
            set
            {
                // The factory is swapped whole. ChipDriverConfigs is left as it is, even though
                // those objects were parsed by whichever factory was set before.
                this.ChipDriver = ChipDriverFactory.GetPluginFactoryFromName(value);
            }
        }

        /// <summary>
        /// Xml chip driver configuration strings.
        /// </summary>
        public string[] ChipDriverConfigsXml
        {
            // Produces one string per slot so positions survive a save: a null config becomes an
            // empty string, e.g. [cfgA, null] saves as [xmlA, ""], and a null array saves as null.
            // Each string is written by ChipDriver, so it must be set whenever any slot holds a
            // config.
            get
            {
                string[] configsString = null;
                if (ChipDriverConfigs != null)
                {
                    configsString = new string[ChipDriverConfigs.Length];

                    for (int i = 0; i < ChipDriverConfigs.Length; i++)
                    {
                        string xmlConfig = string.Empty;

                        if (ChipDriverConfigs[i] != null)
                        {
                            xmlConfig = this.ChipDriver.GetEncodingDeviceConfigXml(ChipDriverConfigs[i]);
                        }

                        configsString[i] = xmlConfig;
                    }
                }

                return configsString;
            }
            set
            {
                // Reverses the getter: blank or whitespace-only strings leave a null slot. For
                // example, ["<a/>", " "] loads as [parsed config, null] and keeps the length of 2.
                if (value != null)
                {
                    ChipDriverConfigs = new EncodingDeviceConfig[value.Length];

                    for (int i = 0; i < value.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(value[i].Trim()))
                        {
                            // Parsing goes through ChipDriver, which is why the driver name has to
                            // be applied before this property when loading.
                            ChipDriverConfigs[i] = this.ChipDriver.CreateEncodingDeviceConfigFromXml(value[i]);
                        }
                    }
                }
                else
                {
                    ChipDriverConfigs = null;
                }
            }
        }
        
        /// <summary>
        /// Ignore wait card removal when data are being encoded.
        /// </summary>
        [XmlIgnore]
        [IgnoreDataMember]        
        [NotMapped]
        public bool IgnoreWaitCardRemoval
        {
            get;
            set;
        }




        /// <summary>
        /// Banner file path to be displayed in Data Writer window.
        /// </summary>
        public string BannerFilePath
        {
            get;
            set;
        }

        /// <summary>
        /// Get banner path with resolved environment variables.
        /// </summary>
        /// <returns></returns>
        public string GetBannerFilePath()
        {
            // Only the two Program Files tokens are expanded, each replaced by that folder's path
            // on this machine. Any other %VAR% text is left as written, and null or empty paths
            // come back unchanged. For example, "%ProgramFiles(x86)%\Banner\top.png" becomes the
            // 32-bit Program Files folder followed by "\Banner\top.png".
            string bannerPath = this.BannerFilePath;
            if (!string.IsNullOrEmpty(bannerPath))
            {
                bannerPath = bannerPath.Replace("%ProgramFiles%", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
                // "%ProgramFiles%" cannot match inside "%ProgramFiles(x86)%", because "(" follows
                // the name there, so the order of the two replacements does not matter.
                bannerPath = bannerPath.Replace("%ProgramFiles(x86)%", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86));
            }
                        
            return bannerPath;
        }


        /// <summary>
        /// Show large preview when identification is successful.
        /// </summary>
        public bool ShowLargeCardPreview
        {
            get;
            set;
        }

        /// <summary>
        /// RFID reader is embedded.
        /// </summary>
        public bool RFIDReaderIsEmbedded
        {
            get;
            set;
        }

        /// <summary>
        /// Avoid automatic decisions. 
        /// </summary>
        public bool AvoidAutomaticDecisions
        {
            get;
            set;
        }

        /// <summary>
        /// Play sound when a card is encoded.
        /// </summary>
        public bool PlayEncodingSound
        {
            get;
            set;
        }

        /// <summary>
        /// Ensure User Interface is visible when encoding in progress.
        /// </summary>
        public bool EnsureUIIsVisibleOnRecordProcessing
        {
            get;
            set;
        }


        /// <summary>
        /// RFID Reader is enabled.
        /// </summary>
        public bool RFIDReaderIsEnabled 
        { 
            get; 
            set; 
        }

        
        /// <summary>
        /// Label of the low frequency reader.
        /// </summary>
        public string LowFrequencyReaderLabel
        {
            get;
            set;
        }

        

        /// <summary>
        /// Print configuration.
        /// </summary>
        public PrintConfiguration Print
        { 
            get;
            set;
        }


        /// <summary>
        /// Hologram and black print configuration.
        /// </summary>
        public DataWriterReaderLib.Printing.HologramConfig HologramConfig
        {
            get;
            set;
        }
        

        /// <summary>
        /// Read configuration.
        /// </summary>
        public ReadIdConfiguration ReadId
        { 
            get; 
            set; 
        }


        /// <summary>
        /// Singleton.
        /// </summary>
        /// <returns></returns>
        public static DWSharedConfiguration GetSingletonInstance()
        {                        
            // Created lazily with no locking. The first call decides which file is read, and later
            // changes to BaseConfigurationFile do not reload the instance.
            if (instance == null)
            {
                if (!string.IsNullOrEmpty(BaseConfigurationFile))
                {
                    // BaseConfigurationFile is used as a directory, so "D:\conf" yields
                    // "D:\conf\sharedconfiguration.xml".
                    instance = DWSharedConfiguration.GetInstanceFromFile(Path.Combine(BaseConfigurationFile, DWSharedConfiguration.FileName));
                }
                else
                {                                    
                    instance = DWSharedConfiguration.GetInstanceFromFile();
                }
            }

            return instance;
        }
        
        /// <summary>
        /// Get absolute file name.
        /// </summary>
        /// <param name="ReaderFileName"></param>
        /// <returns></returns>
        private static string GetAbsoluteFileName(string ReaderFileName)
        {
            // A fixed subfolder under the machine-wide application data folder, so the file is
            // shared by every user of the machine.
            var specialfolder = "GALLADOR\\DataWriter";
            var specialfolderpath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            return Path.Combine(Path.Combine(specialfolderpath, specialfolder), ReaderFileName);
        }

        /// <summary>
        /// Get file.
        /// </summary>
        /// <returns></returns>
        public static DWSharedConfiguration GetInstanceFromFile()
        {
            return DWSharedConfiguration.GetInstanceFromFile(DWSharedConfiguration.GetAbsoluteFileName(DWSharedConfiguration.FileName));
        }

        /// <summary>
        /// Get from file.
        /// </summary>
        /// <returns></returns>
        public static DWSharedConfiguration GetInstanceFromFile(string fileName)
        {
            return SerialisationHelper<DWSharedConfiguration>.getParameters(fileName);
        }

        /// <summary>
        /// Check printing is supported.
        /// </summary>
        /// <returns></returns>
        public  bool CheckPrintingIsSupported()
        {
            // All four conditions must hold: a print configuration, a named printing software, a
            // printing configuration object and a named card printer.
            if ((Print != null)
                && (!string.IsNullOrEmpty(Print.PrintingSoftware))
                && (Print.Config != null)
                && (!string.IsNullOrEmpty(Print.Config.CardPrinterName)))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Check hologram is supported.
        /// </summary>
        /// <returns></returns>
        public bool CheckHologramIsSupported()
        {
            if (HologramConfig != null)
            {
                // Either a hologram unit inside the card printer or a separately named hologram
                // printer is enough.
                if ((HologramConfig.CardPrinterHasHologram) || (!string.IsNullOrEmpty(HologramConfig.HologramPrinter)))
                {                    
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Save configuration to disk.
        /// </summary>
        public void SaveToFile()
        {
            string xmlConfig = SerialisationHelper<DWSharedConfiguration>.getXml(this);
            // Uses the same path choice as GetSingletonInstance, so a save lands where the
            // singleton was read from as long as BaseConfigurationFile has not changed.
            // WriteAllText replaces any existing file and throws if the directory does not exist.
            string absoluteFileName = !string.IsNullOrEmpty(BaseConfigurationFile)
                ? Path.Combine(BaseConfigurationFile, DWSharedConfiguration.FileName)
                : GetAbsoluteFileName(DWSharedConfiguration.FileName);
            File.WriteAllText(absoluteFileName, xmlConfig);
        }

        /// <summary>
        /// Is configuration exist.
        /// </summary>
        /// <returns></returns>
        public static bool IsConfigurationExist()
        {
            // Looks only at the default location, whatever BaseConfigurationFile holds.
            string absoluteFileName = DWSharedConfiguration.GetAbsoluteFileName(DWSharedConfiguration.FileName);
            return File.Exists(absoluteFileName);
        }


        /// <summary>
        /// Check read is supported.
        /// </summary>
        /// <returns></returns>
        public bool CheckReadIdIsSupported()
        {
            // Reading through the configured driver counts as supported whenever the reader is
            // enabled, without looking at the device list.
            if (this.RFIDReaderIsEnabled && this.ReadId.UseConfiguredRFIDDriver)
            {
                return true;
            }

            if ((this.ReadId.DeviceConfigurations != null) && (this.ReadId.DeviceConfigurations.Length > 0))
            {
                // A single configured device is accepted whatever its Enabled flag. With two or
                // more, only the second entry's flag decides: [enabled, disabled] returns false
                // and [disabled, enabled] returns true.
                if ((this.ReadId.DeviceConfigurations.Length < 2) || (this.ReadId.DeviceConfigurations[1].Enabled))
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Read configuration.
        /// </summary>
        [Serializable]
        public class ReadIdConfiguration
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            public ReadIdConfiguration()
            {
                // By default reading goes through the configured driver, and a null
                // DeviceConfigurations means there are no separate read devices.
                this.UseConfiguredRFIDDriver = true;
                this.WaitCardRemoval = false;
                this.DeviceConfigurations = null;
            }


            /// <summary>
            /// Use configured RFID driver.
            /// </summary>
            public bool UseConfiguredRFIDDriver
            {
                get;
                set;
            }

            /// <summary>
            /// Wait card removal after read.
            /// </summary>
            public bool WaitCardRemoval
            {
                get;
                set;
            }


            /// <summary>
            /// Read device configurations.
            /// </summary>
            public ReadIdDeviceConfig[] DeviceConfigurations
            {
                get;
                set;
            }
                        
            /// <summary>
            /// Create read devices.
            /// </summary>
            /// <returns></returns>
            public List<IEncodingDevice> CreateReadDevices(ChipDriverFactory factory)
            {                
                List<IEncodingDevice> devices = new List<IEncodingDevice>();

                // In this mode the factory's plugin is created and initialized as it is, with no
                // Config taken from this object. The factory is dereferenced here without a null
                // check.
                if (this.UseConfiguredRFIDDriver)
                {                    
                    var device = factory.CreatePlugin();
                    device.Initialize();
                    devices.Add(device);
                }
                else
                {
                    // A missing list or a missing factory yields an empty list rather than an
                    // error.
                    if ((DeviceConfigurations != null) && (factory != null))
                    {                        
                        for (int i = 0; i < DeviceConfigurations.Length; i++)
                        {
                            IEncodingDevice device = null;
                            // A disabled entry adds null so list positions match
                            // DeviceConfigurations: [on, off, on] yields [device, null, device].
                            if (DeviceConfigurations[i].Enabled)
                            {
                                device = factory.CreatePlugin();

                                // Config is assigned before Initialize so the device starts with
                                // its stored settings.
                                EncodingDeviceConfig config = factory.CreateEncodingDeviceConfigFromXml(DeviceConfigurations[i].DeviceConfiguration);
                                device.Config = config;                                

                                device.Initialize();                                
                            }

                            devices.Add(device);
                        }
                    }                    
                }

                return devices;
            }

            /// <summary>
            /// Read id device config.
            /// </summary>
            [Serializable]
            public class ReadIdDeviceConfig
            {
                /// <summary>
                /// Constructor.
                /// </summary>
                public ReadIdDeviceConfig()
                {
                    // New entries start enabled, with an empty configuration string.
                    this.Enabled = true;
                    this.DeviceConfiguration = string.Empty;
                }

                /// <summary>
                /// Enabled.
                /// </summary>
                public bool Enabled
                {
                    get;
                    set;
                }

                /// <summary>
                /// Device configuration.
                /// </summary>
                public string DeviceConfiguration
                {
                    get;
                    set;
                }

                /// <summary>
                /// To string.
                /// </summary>
                /// <returns></returns>
                public override string ToString()
                {
                    // Every entry shows the same localized label, since nothing specific to the
                    // device is used.
                    return Properties.Resources.Device;
                }
            }
        }

        /// <summary>
        /// Print Configuration.
        /// </summary>
        [Serializable]
        public class PrintConfiguration : ICloneable
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            public PrintConfiguration()
            {
                // The defaults name the printing software and create a printing configuration, so
                // Config is not null on a new object.
                this.PrintingSoftware = "DataPrinter";
                this.Config = new PrintingConfiguration();
            }

            /// <summary>
            /// Printing software.
            /// </summary>
            public string PrintingSoftware
            {
                get;
                set;
            }
            
            /// <summary>
            /// Printing configuration file.
            /// </summary>
            [XmlIgnore]
            [IgnoreDataMember]            
            [NotMapped]
            public PrintingConfiguration Config
            {
                get;
                set;
            }


            /// <summary>
            /// Get/Set Printing configuration.
            /// </summary>
            public string ConfigXml
            {
                get
                {
                    string printConfigXml = string.Empty;
                    // Config is excluded from XML and carried by this string instead. A null
                    // Config saves as an empty string.
                    if (this.Config != null)
                    {
                        printConfigXml = SerialisationHelper<PrintingConfiguration>.getXml(this.Config);
                    }
                    return printConfigXml;
                }
                set
                {
                    // An empty or whitespace-only string keeps the current Config, so an empty
                    // element in the file leaves the constructor's default in place.
                    if (!string.IsNullOrEmpty(value.Trim()))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(value);
                        this.Config = SerialisationHelper<PrintingConfiguration>.getParameters(doc);
                    }
                }
            }

            /// <summary>
            /// Clone.
            /// </summary>
            /// <returns></returns>
            public object Clone()
            {
                // The nested configuration goes through ConfigXml: it is written out to XML and
                // parsed back into the clone's Config.
                return new PrintConfiguration()
                {                    
                    PrintingSoftware = this.PrintingSoftware,
                    ConfigXml = this.ConfigXml
                };
            }
        }

    }

}
