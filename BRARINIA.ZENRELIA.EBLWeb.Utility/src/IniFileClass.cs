/*
 * Reads and writes one INI file through the Windows private-profile API, aiming at the path fixed
 * by OpenIniFile, so that call has to come first. Opening decodes the file strictly in the chosen
 * encoding (UTF-8 without BOM by default), falls back to the system default code page if the bytes
 * are invalid, and rewrites the file in the chosen encoding. Dispose reads and rewrites the file
 * again in that encoding. SetKeyString writes through the wide-character entry point. Reads and
 * deletes go through the ANSI entry points, because ANSI is the DllImport default.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace BRARINIA.ZENRELIA.EBLWeb.Utility
{
	public class IniFileClass : IDisposable
	{
		[DllImport("KERNEL32.DLL")]
		private static extern uint GetPrivateProfileString(
		string lpAppName,
		string lpKeyName,
		string lpDefault,
		StringBuilder lpReturnedString,
		uint nSize,
		string lpFileName);

		/// <summary>
		/// Takes a byte buffer so list results, with their embedded nulls, survive marshalling and
		/// can be split by GetStringArrayInByteArray.
		/// </summary>
		[DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringA")]
		private static extern uint GetPrivateProfileStringByByteArray(
		string lpAppName,
		string lpKeyName,
		string lpDefault,
		byte[] lpReturnedString,
		uint nSize,
		string lpFileName);

		[DllImport("KERNEL32.DLL")]
		private static extern uint GetPrivateProfileInt(
		string lpAppName,
		string lpKeyName,
		int nDefault,
		string lpFileName);

		[DllImport("KERNEL32.DLL")]
		private static extern uint WritePrivateProfileString(
		string lpAppName,
		string lpKeyName,
		string lpString,
		string lpFileName);

		/// <summary>
		/// CharSet.Unicode sends section, key and value as UTF-16, unlike the other imports.
		/// </summary>
		[DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode)]
		private static extern uint WritePrivateProfileStringW(
		string lpAppName,
		string lpKeyName,
		string lpString,
		string lpFileName);

		private string _IniFileName;
		private Encoding FileEncoding;

		public bool OpenIniFile(string localDirectory, string fileName)
		{
			return OpenIniFile(localDirectory, fileName, new UTF8Encoding(false));
		}
		/// <summary>
		/// The path and encoding are stored before the existence check, so when the method returns
		/// false the later calls still target that missing path. ExceptionFallback makes invalid
		/// bytes throw instead of being replaced, and that throw is the trigger for rereading the
		/// file with Encoding.Default and converting it.
		/// </summary>
		public bool OpenIniFile(string localDirectory, string fileName, Encoding encoding)
		{
			_IniFileName = Path.Combine(localDirectory, fileName);
			FileEncoding = encoding;
			if (!File.Exists(_IniFileName))
			{
				return false;
			}
			string text;
			try
			{
				text = File.ReadAllText(_IniFileName, Encoding.GetEncoding(FileEncoding.CodePage, EncoderFallback.ReplacementFallback, DecoderFallback.ExceptionFallback));
			}
			catch (DecoderFallbackException)
			{
				text = File.ReadAllText(_IniFileName, Encoding.Default);
			}
			File.WriteAllText(_IniFileName, text, encoding);
			LogClass.LOG(LogClass.LogType.Normal, new string[]
			{
				"Open IniFile " + new Uri(MyGlobal.SettingDir).MakeRelativeUri(new Uri(_IniFileName)).ToString(),
				"Encoding " + encoding.EncodingName
			});
			return true;
		}

		/// <summary>
		/// Explicit interface member that forwards to the public Dispose, so using blocks and
		/// direct calls run the same code.
		/// </summary>
		void IDisposable.Dispose()
		{
			Dispose();
		}
		/// <summary>
		/// When OpenIniFile was never called, _IniFileName is null and File.Exists returns false,
		/// so nothing is rewritten or logged.
		/// </summary>
		public void Dispose()
		{
			if (!File.Exists(_IniFileName))
			{
				return;
			}
			string text = File.ReadAllText(_IniFileName, FileEncoding);
			File.WriteAllText(_IniFileName, text, FileEncoding);
			LogClass.LOG(LogClass.LogType.Normal, "Close IniFile " + new Uri(MyGlobal.SettingDir).MakeRelativeUri(new Uri(_IniFileName)).ToString());
		}

		public void SetKeyString(string Section, string Key, string Value)
		{
			WritePrivateProfileStringW(Section, Key, Value, _IniFileName);
		}
		/// <summary>
		/// The buffer holds 1024 characters, and the API truncates any longer value to fit. A null
		/// Default gives an empty string for a missing key.
		/// </summary>
		public string GetKeyString(string Section, string Key, string Default)
		{
			StringBuilder stringBuilder = new StringBuilder(1024);
			GetPrivateProfileString(Section, Key, Default, stringBuilder, (uint)stringBuilder.Capacity, _IniFileName);
			return stringBuilder.ToString();
		}
		public string GetKeyString(string Section, string Key)
		{
			return GetKeyString(Section, Key, null);
		}

		/// <summary>
		/// A null key name makes the API return every key name in the section, each ending in a
		/// null character, with an extra null at the end.
		/// </summary>
		public string[] GetAllKeysInSection(string Section, string Default)
		{
			byte[] array = new byte[1024];
			uint resultSize = GetPrivateProfileStringByByteArray(Section, null, Default, array, (uint)array.Length, _IniFileName);
			return GetStringArrayInByteArray(resultSize, array);
		}
		public string[] GetAllKeysInSection(string Section)
		{
			return GetAllKeysInSection(Section, null);
		}
		/// <summary>
		/// A null section makes the API return every section name in the file in the same
		/// null-separated form.
		/// </summary>
		public string[] GetAllSectionsInFile()
		{
			byte[] array = new byte[1024];
			uint resultSize = GetPrivateProfileStringByByteArray(null, null, null, array, (uint)array.Length, _IniFileName);
			return GetStringArrayInByteArray(resultSize, array);
		}

		/// <summary>
		/// A null value makes the API remove the key. In the next method a null key removes the
		/// whole section, header included.
		/// </summary>
		public void DeleteKey(string Section, string Key)
		{
			WritePrivateProfileString(Section, Key, null, _IniFileName);
		}
		public void DeleteAllKeysInSection(string Section)
		{
			WritePrivateProfileString(Section, null, null, _IniFileName);
		}

		/// <summary>
		/// The API count leaves out the final terminator, so "a\0b\0\0" gives 4. Since ar[3] is 0
		/// the count drops to 3, and splitting "a\0b" on the null character yields ["a","b"]. A
		/// zero count returns null, not an empty array.
		/// </summary>
		private string[] GetStringArrayInByteArray(uint resultSize, byte[] ar)
		{
			if (resultSize == 0U)
			{
				return null;
			}
			if (ar[(int)resultSize - 1] == 0)
			{
				resultSize -= 1U;
			}
			return Encoding.Default.GetString(ar, 0, (int)resultSize).Split(new char[1]);
		}
	}
}
