/*
 * Keeps process-wide application state in static members: fixed version strings, a folder layout
 * built from two root paths, the open file name with its modified flag, and the network target
 * with its credentials. Each folder property is rebuilt from _ApplicationPath or _LocalDir on
 * every read, so assigning ApplicationPath or LocalDir moves every folder that depends on it.
 * Setting IP to a different value clears the stored telnet and ftp credentials. MyLocal repeats
 * the file, folder and network parts as per-instance state rooted at its own LocalDir, and still
 * takes the version from MyGlobal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.EBLWeb.Utility
{
	public static class MyGlobal
	{
		/// <summary>
		/// Returns the live list, so a caller that adds to it directly skips the duplicate check in
		/// AddUsedPaths.
		/// </summary>
		public static List<string> UsedPaths
		{
			get
			{
				return _UsedPaths;
			}
		}
		/// <summary>
		/// Uses the list's default string equality, which is ordinal and case-sensitive, so "C:\a"
		/// and "c:\a" are both kept.
		/// </summary>
		public static void AddUsedPaths(string path)
		{
			if (!_UsedPaths.Contains(path))
			{
				_UsedPaths.Add(path);
			}
		}

		public static string Version
		{
			get
			{
				return "2.2.0";
			}
		}
		public static string CompatibleVersion
		{
			get
			{
				return "020000.001";
			}
		}

		public static string RTOSVersion
		{
			get
			{
				return "V1.70 FULL";
			}
		}
		public static string RTOSFile
		{
			get
			{
				return "SC1x3V0170_FULL.hex";
			}
		}

		//Log
		public static bool debug = false;

		//Settings
		private static List<string> _UsedPaths = new List<string>();
		/// <summary>
		/// Both roots start at the same EBLWeb folder under roaming ApplicationData, so SettingDir
		/// and CurrentSettingDir give the same path until one root is reassigned.
		/// </summary>
		private static string _ApplicationPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EBLWeb");
		private static string _LocalDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EBLWeb");
		public static string ApplicationPath
		{
			get
			{
				return _ApplicationPath;
			}
			set
			{
				_ApplicationPath = value;
			}
		}
		public static string LocalDir
		{
			get
			{
				return _LocalDir;
			}
			set
			{
				_LocalDir = value;
			}
		}
		/// <summary>
		/// Sits beside the executable rather than under either root, so it does not change when
		/// ApplicationPath or LocalDir is reassigned.
		/// </summary>
		public static string DefaultSettingsFile
		{
			get
			{
				return Path.Combine(Application.StartupPath, "default.eblweb");
			}
		}
		public static string DefaultFileDir
		{
			get
			{
				return Path.Combine(_ApplicationPath, "default");
			}
		}
		public static string SettingDir
		{
			get
			{
				return Path.Combine(_ApplicationPath, "Settings");
			}
		}
		public static string CurrentSettingDir
		{
			get
			{
				return Path.Combine(_LocalDir, "Settings");
			}
		}
		public static string AppDir
		{
			get
			{
				return Path.Combine(_ApplicationPath, "Application");
			}
		}
		public static string LangDir
		{
			get
			{
				return Path.Combine(_LocalDir, "Language");
			}
		}
		public static string LogDir
		{
			get
			{
				return Path.Combine(_ApplicationPath, "LOG");
			}
		}
		public static string BackupDir
		{
			get
			{
				return Path.Combine(_LocalDir, "Backup");
			}
		}
		/// <summary>
		/// Only the file name part is shown, for example FileName "C:\data\plant.eblweb" gives
		/// "EBLWeb 2.2.0 - plant.eblweb". The test is against "" only, so a null FileName takes the
		/// second branch.
		/// </summary>
		public static string TitleString
		{
			get
			{
				if (fileName == "")
				{
					return "EBLWeb " + Version;
				}
				return "EBLWeb " + Version + " - " + Path.GetFileName(FileName);
			}
		}

		//File
		private static string fileName = "";
		private static bool modified = false;
		public static string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				fileName = value;
			}
		}
		public static bool Modified
		{
			get
			{
				return modified;
			}
			set
			{
				modified = value;
			}
		}
		//Network
		private static string ip = "";
		private static string account = "";
		private static List<string> ipList = new List<string>();
		private static string telnetuser = "";
		private static string telnetpass = "";
		private static string ftpuser = "";
		private static string ftppass = "";
		public static string IP
		{
			get
			{
				return ip;
			}
			// Credentials are cleared only when the address actually changes, so assigning the
			// same IP again keeps them; Account is never cleared here.
			set
			{
				if (ip != value)
				{
					telnetuser = "";
					telnetpass = "";
					ftpuser = "";
					ftppass = "";
				}
				ip = value;
			}
		}
		public static string Account
		{
			get
			{
				return account;
			}
			set
			{
				account = value;
			}
		}
		/// <summary>
		/// The setter replaces the list reference, so callers holding the old list no longer see
		/// changes made through IPList.
		/// </summary>
		public static List<string> IPList
		{
			get
			{
				return ipList;
			}
			set
			{
				ipList = value;
			}
		}
		public static string TelnetUsername
		{
			get
			{
				return telnetuser;
			}
			set
			{
				telnetuser = value;
			}
		}
		public static string TelnetPassword
		{
			get
			{
				return telnetpass;
			}
			set
			{
				telnetpass = value;
			}
		}
		public static string FtpUsername
		{
			get
			{
				return ftpuser;
			}
			set
			{
				ftpuser = value;
			}
		}
		public static string FtpPassword
		{
			get
			{
				return ftppass;
			}
			set
			{
				ftppass = value;
			}
		}
	}

	/// <summary>
	/// LocalDir starts empty, and Path.Combine with an empty first part returns the second part
	/// unchanged, so SettingDir reads "Settings" until LocalDir is set.
	/// </summary>
	public class MyLocal
	{
		string _LocalDir = string.Empty;
		public string LocalDir
		{
			get => _LocalDir;
			set => _LocalDir = value;
		}
		public string SettingDir
		{
			get => Path.Combine(_LocalDir, "Settings");
		}
		public string LangDir
		{
			get => Path.Combine(_LocalDir, "Language");
		}
		public string BackupDir
		{
			get => Path.Combine(_LocalDir, "Backup");
		}
		/// <summary>
		/// Follows the same rule as the static title, but uses this instance's file name together
		/// with MyGlobal.Version.
		/// </summary>
		public string TitleString
		{
			get
			{
				if (fileName == "")
				{
					return "EBLWeb " + MyGlobal.Version;
				}
				return "EBLWeb " + MyGlobal.Version + " - " + Path.GetFileName(FileName);
			}
		}

		//File
		private string fileName = "";
		private bool modified = false;
		public string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				fileName = value;
			}
		}
		public bool Modified
		{
			get
			{
				return modified;
			}
			set
			{
				modified = value;
			}
		}
		//Network
		private string ip = "";
		private string telnetuser = "";
		private string telnetpass = "";
		private string ftpuser = "";
		private string ftppass = "";
		public string IP
		{
			get
			{
				return ip;
			}
			// Same rule as the static IP setter: only a real change of address clears this
			// instance's four credentials.
			set
			{
				if (ip != value)
				{
					telnetuser = "";
					telnetpass = "";
					ftpuser = "";
					ftppass = "";
				}
				ip = value;
			}
		}
		public string TelnetUsername
		{
			get
			{
				return telnetuser;
			}
			set
			{
				telnetuser = value;
			}
		}
		public string TelnetPassword
		{
			get
			{
				return telnetpass;
			}
			set
			{
				telnetpass = value;
			}
		}
		public string FtpUsername
		{
			get
			{
				return ftpuser;
			}
			set
			{
				ftpuser = value;
			}
		}
		public string FtpPassword
		{
			get
			{
				return ftppass;
			}
			set
			{
				ftppass = value;
			}
		}
	}
}
