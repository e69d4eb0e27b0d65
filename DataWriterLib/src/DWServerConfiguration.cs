using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

using CommonLib;

namespace DataWriterLib
{
	[Serializable()]
	[Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
	public class DWServerConfiguration
	{
		public const string FileName = "dwserverconfiguration.xml";

		/// <summary>
		/// Used as a folder: FileName is appended to it. When it is null or empty, the file next to
		/// the executing assembly is used instead.
		/// </summary>
		[XmlIgnore]
		public static string BaseConfigurationFile;

		/// <summary>
		/// Filled on the first GetSingletonInstance call and kept afterwards, so later changes to
		/// BaseConfigurationFile do not reload it.
		/// </summary>
		private static DWServerConfiguration instance;

		/// <summary>
		/// Values for a fresh instance. TokenTimeoutMinutes 1440 is 24 * 60, one day.
		/// </summary>
		public DWServerConfiguration()
		{
			Ip = "127.0.0.1";
			Port = 8082;
			ReaderProxyPort = 8083;
			EnableREST = false;
			UseSSL = false;

			TokenTimeoutMinutes = 1440;
			AutoRemoveTokens = true;
			RemoveRecordsWhenRemovingTokens = false;
			AutoStopProcessIfNoClient = false;
			TokenRequireTaskPermission = true;
			
			ServerName = "DataWriter";
			CompanyName = "GALLADOR";
			CompanyWebsite = "http://www.gallador.com";
		}

		//
		// Summary:
		//     Gets or sets server IP address
		public string Ip { get; set; }

		//
		// Summary:
		//     Gets or sets server main port
		public int Port { get; set; }

		//
		// Summary:
		//     Gets or sets server reader proxy port
		public int ReaderProxyPort { get; set; }

		//
		// Summary:
		//     Gets or sets if the server should launch a REST web service
		public bool EnableREST { get; set; }

		//
		// Summary:
		//     Gets or sets if the server should launch SSL services
		public Boolean UseSSL { get; set; }

		//
		// Summary:
		//     Gets or sets the certificate with the server's key that server uses to authenticate
		//     itself
		public string CertificatePath { get; set; }

		//
		// Summary:
		//     Gets or sets the certificate password
		public string CertificatePassword { get; set; }

		//
		// Summary:
		//     Gets or sets if client must provide certificate
		public Boolean ClientCertificateRequired { get; set; }

		//
		// Summary:
		//     Gets or sets the issuer that must be used in order to accept client certificate
		public string ClientCertificateIssuer { get; set; }

		//
		// Summary:
		//     Gets or sets if the client revocation must be verified
		public Boolean CheckClientCertificateRevocation { get; set; }

		//
		// Summary:
		//     Gets or sets Token lifetime in minutes
		public int TokenTimeoutMinutes { get; set; }

		//
		// Summary:
		//     Gets or sets if expired tokens must be removed
		public bool AutoRemoveTokens { get; set; }

		//
		// Summary:
		//     Gets or sets if recod lists inside removed token must be removed too
		public bool RemoveRecordsWhenRemovingTokens { get; set; }

		//
		// Summary:
		//     Gets or sets if the server should stop when no client is connected to it
		public bool AutoStopProcessIfNoClient { get; set; }

		//
		// Summary:
		//     Gets or sets if token must require new authorisation when the user permission is changed
		public bool TokenRequireTaskPermission { get; set; }

		//
		// Summary:
		//     Gets or sets the server name
		public string ServerName { get; set; }

		//
		// Summary:
		//     Gets or sets the company name!
		public string CompanyName { get; set; }

		//
		// Summary:
		//     Gets or sets the url of the company website
		public string CompanyWebsite { get; set; }

		//
		// Summary:
		//     Gets or sets the uri of the company logo
		public string CompanyLogoUri { get; set; }

		/// <summary>
		/// Loads once and caches the result. BaseConfigurationFile must be set before the first
		/// call to have any effect.
		/// </summary>
		public static DWServerConfiguration GetSingletonInstance()
		{
			if (instance == null)
			{
				if (!string.IsNullOrEmpty(BaseConfigurationFile))
				{
					instance = GetInstanceFromFile(Path.Combine(BaseConfigurationFile, FileName));
				}
				else
				{
					instance = GetInstanceFromFile();
				}
			}
			return instance;
		}
		public static DWServerConfiguration GetInstanceFromFile()
		{
			return GetInstanceFromFile(ConfigurationHelper.GetAbsoluteFileName(Assembly.GetExecutingAssembly(), FileName));
		}

		public static DWServerConfiguration GetInstanceFromFile(string fileName)
		{
			return SerialisationHelper<DWServerConfiguration>.getParameters(fileName);
		}

		public void SaveToFile()
		{
			string xml = SerialisationHelper<DWServerConfiguration>.getXml(this);
			// Uses the same path choice as GetSingletonInstance, so a save overwrites the file
			// that was loaded. The cached instance is not replaced.
			File.WriteAllText(!string.IsNullOrEmpty(BaseConfigurationFile) ? Path.Combine(BaseConfigurationFile, FileName) : CommonLib.ConfigurationHelper.GetAbsoluteFileName(Assembly.GetExecutingAssembly(), FileName), xml);
		}

		/// <summary>
		/// Checks only the file next to the executing assembly; BaseConfigurationFile is not taken
		/// into account here.
		/// </summary>
		public static bool IsConfigurationExist()
		{
			return File.Exists(CommonLib.ConfigurationHelper.GetAbsoluteFileName(Assembly.GetExecutingAssembly(), FileName));
		}
	}
}
