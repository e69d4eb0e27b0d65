using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using CommonLib;
using DataWriterReaderLib;

namespace DataWriterStationLib
{
	/// <summary>
	/// Settings of the encoding station (dwstationconfiguration.xml beside the program): the server it connects
	/// to, the local reader WebSocket, and the task it starts once logged on.
	/// </summary>
	[Serializable]
	[Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
	public class DWStationConfiguration
	{
		public const string FileName = "dwstationconfiguration.xml";

		[XmlIgnore]
		public static string BaseConfigurationFile;

		private static DWStationConfiguration instance;

		public DWStationConfiguration()
		{
			Server = new ServerEntryPoint();
			ClientLocal = new ClientLocalEntryPoint();
			AllowServerConnectionConfiguration = true;
		}

		public ServerEntryPoint Server { get; set; }

		public ClientLocalEntryPoint ClientLocal { get; set; }

		/// <summary>
		/// Whether the server connection is set on this station; when false it follows the server chosen in the
		/// server list.
		/// </summary>
		public bool AllowServerConnectionConfiguration { get; set; }

		/// <summary>Task started once the session is open; 0 or less starts none.</summary>
		public long AutoStartTask { get; set; }

		private static string GetFilePath()
		{
			return !string.IsNullOrEmpty(BaseConfigurationFile)
				? Path.Combine(BaseConfigurationFile, FileName)
				: ConfigurationHelper.GetAbsoluteFileName(Assembly.GetExecutingAssembly(), FileName);
		}

		public static DWStationConfiguration GetSingletonInstance()
		{
			if (instance == null)
			{
				instance = SerialisationHelper<DWStationConfiguration>.getParameters(GetFilePath());
			}
			return instance;
		}

		public void SaveToFile()
		{
			File.WriteAllText(GetFilePath(), SerialisationHelper<DWStationConfiguration>.getXml(this));
		}

		public static bool IsConfigurationExist()
		{
			return File.Exists(GetFilePath());
		}
	}
}
