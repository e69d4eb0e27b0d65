/*
 * Reads license payload flags into a checker whose properties keep their constructor defaults for
 * any key that is empty or absent. A static helper holds one shared checker plus the software name
 * and checker attributes, and decides from that checker's current flags whether the database can
 * be configured, so its answer depends on whether and when Check has run.
 */
using System;
using liblicensecs;

namespace DataWriterEntryPointLib
{
	public class DataWriterLicenseChecker : XmlLicenseChecker
	{
		public DataWriterLicenseChecker()
		{
			Ultimate = false;
			SDK = false;
			Workstation = true;
			Server = false;
			CanManage = true;
			DataPrinter = true;
			MaxConnections = 0;
			LicenseModule = string.Empty;
		}

		public bool Ultimate { get; set; }

		public bool SDK { get; set; }

		public bool Workstation { get; set; }

		public bool Server { get; set; }

		public bool CanManage { get; set; }

		public bool DataPrinter { get; set; }

		public int MaxConnections { get; set; }

		public string LicenseModule { get; set; }

		/// <summary>
		/// Not set in the constructor, so it stays false unless the payload supplies it.
		/// </summary>
		public bool Identities { get; set; }


		/// <summary>
		/// Each boolean becomes true only for the exact lowercase "true", so "True" or "1" set it
		/// false, while a missing value keeps the prior setting; returns true whatever the payload
		/// holds.
		/// </summary>
		public override bool Check(XmlLicense xmlLicense)
		{
			//load license data...
			string un = xmlLicense.GetPayloadValue("Ultimate");

			if (!string.IsNullOrEmpty(un))
			{
				Ultimate = (un == "true");
			}

			string sdk = xmlLicense.GetPayloadValue("SDK");

			if (!string.IsNullOrEmpty(sdk))
			{
				SDK = (sdk == "true");
			}

			string ws = xmlLicense.GetPayloadValue("Workstation");

			if (!string.IsNullOrEmpty(ws))
			{
				Workstation = (ws == "true");
			}

			string ser = xmlLicense.GetPayloadValue("Server");

			if (!string.IsNullOrEmpty(ser))
			{
				Server = (ser == "true");
			}

			string canman = xmlLicense.GetPayloadValue("CanManage");

			if (!string.IsNullOrEmpty(canman))
			{
				CanManage = (canman == "true");
			}

			string dp = xmlLicense.GetPayloadValue("DataPrinter");

			if (!string.IsNullOrEmpty(dp))
			{
				DataPrinter = (dp == "true");
			}

			string maxc = xmlLicense.GetPayloadValue("MaxConnections");

			if (!string.IsNullOrEmpty(maxc))
			{
				// int.Parse throws on a non-numeric value, which ends Check before the later keys
				// are read.
				MaxConnections = int.Parse(maxc);
			}

			string lm = xmlLicense.GetPayloadValue("LicenseModule");

			if (!string.IsNullOrEmpty(lm))
			{
				LicenseModule = lm;
			}

			string ide = xmlLicense.GetPayloadValue("Identities");

			if (!string.IsNullOrEmpty(ide))
			{
				Identities = (ide == "true");
			}

			return true;
		}
	}

	public static class DataWriterLicenseHelper
	{
		/// <summary>
		/// With constructor defaults CanManage is true, so this returns true until a Check sets
		/// CanManage, Server and SDK all false.
		/// </summary>
		public static bool CanConfigureDatabase()
		{
			return (LicenseChecker.CanManage || LicenseChecker.Server || LicenseChecker.SDK);
		}

		public static string SoftwareName = "DataWriter";

		public static LicenseCheckerAttributes Attributes = new LicenseCheckerAttributes(SoftwareName,
																		  new Version(2, int.MaxValue), Workstation.GetUniqueCode(),
																		  "datawriter-demo");

		public static XmlLicense License = null;

		public static DataWriterLicenseChecker LicenseChecker = new DataWriterLicenseChecker();
	}
}
