/*
 * Appends timestamped entries to Log.txt in MyGlobal.LogDir, echoes each one to the console, and
 * raises LogAdd with the same text. StartLog must run first: it creates the folder and rotates
 * earlier logs. The short LOG overloads read the caller's file name and line from the stack and
 * pass them to the four-argument overload. That overload writes a date line, one tab-indented line
 * per message, and a last line holding the two extra parameters.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace BRARINIA.ZENRELIA.EBLWeb.Utility
{
	public static class LogClass
	{
		/// <summary>
		/// Handlers receive the same StringBuilder that was printed, so a handler that changes it
		/// only affects what later readers of that object see.
		/// </summary>
		public class LogAddEventArgs : EventArgs
		{
			public StringBuilder Text;
			public LogAddEventArgs(StringBuilder sb)
			{
				Text = sb;
			}
		}
		public delegate void LogAddEventHandler(object sender, LogAddEventArgs e);

		public enum LogType
		{
			Normal,
			Error
		}
		public static event LogAddEventHandler LogAdd;

		private static void DeleteFile(string fileName)
		{
			string path = Path.Combine(MyGlobal.LogDir, fileName);
			if (!File.Exists(path))
			{
				return;
			}
			File.Delete(path);
		}
		private static void RenameFile(string sourceFileName, string destFileName)
		{
			string sourceFileName2 = Path.Combine(MyGlobal.LogDir, sourceFileName);
			string destFileName2 = Path.Combine(MyGlobal.LogDir, destFileName);
			if (!File.Exists(sourceFileName2))
			{
				return;
			}
			File.Move(sourceFileName2, destFileName2);
		}

		/// <summary>
		/// Deleting Log4.txt first and renaming from the oldest down frees each target before
		/// File.Move runs, since File.Move throws when the destination exists. Up to five files are
		/// kept.
		/// </summary>
		public static void StartLog()
		{
			if (!Directory.Exists(MyGlobal.LogDir))
			{
				Directory.CreateDirectory(MyGlobal.LogDir);
			}
			DeleteFile("Log4.txt");
			RenameFile("Log3.txt", "Log4.txt");
			RenameFile("Log2.txt", "Log3.txt");
			RenameFile("Log1.txt", "Log2.txt");
			RenameFile("Log.txt", "Log1.txt");
			File.Create(Path.Combine(MyGlobal.LogDir, "Log.txt")).Close();
		}
		public static void LOG(LogType type, string message, string param1, string param2)
		{
			LOG(type, new string[]
			{
				message
			}, param1, param2);
		}
		/// <summary>
		/// Frame 1 is the method that called LOG. Without debug symbols the file name comes back
		/// null and the line number 0.
		/// </summary>
		public static void LOG(LogType type, string message)
		{
			StackFrame stackFrame = new StackFrame(1, true);
			LOG(type, message, "File " + Path.GetFileName(stackFrame.GetFileName()), "Line " + stackFrame.GetFileLineNumber().ToString());
		}
		/// <summary>
		/// A call with exactly three strings binds to the (message, param1, param2) overload, not
		/// to this params form, so the second and third strings become the location fields.
		/// </summary>
		public static void LOG(LogType type, params string[] messages)
		{
			StackFrame stackFrame = new StackFrame(1, true);
			LOG(type, messages, "File " + Path.GetFileName(stackFrame.GetFileName()), "Line " + stackFrame.GetFileLineNumber().ToString());
		}
		/// <summary>
		/// The file is opened in append mode on every call, so LogDir must already exist, which
		/// StartLog makes sure of. Error entries differ from normal ones only by " - Error" after
		/// the timestamp.
		/// </summary>
		public static void LOG(LogType type, string[] messages, string param1, string param2)
		{
			StreamWriter streamWriter = new StreamWriter(Path.Combine(MyGlobal.LogDir, "Log.txt"), true);
			StringBuilder sb = new StringBuilder();
			switch (type)
			{
			case LogType.Normal:
				streamWriter.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
				sb.AppendLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
				foreach (string text in messages)
				{
					streamWriter.WriteLine("\t" + text);
					sb.AppendLine("\t" + text);
				}
				streamWriter.WriteLine("\t" + param1 + "\t" + param2);
				sb.AppendLine("\t" + param1 + "\t" + param2);
				break;
			case LogType.Error:
				streamWriter.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " - Error");
				sb.AppendLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " - Error");
				foreach (string message in messages)
				{
					streamWriter.WriteLine("\t" + message);
					sb.AppendLine("\t" + message);
				}
				streamWriter.WriteLine("\t" + param1 + "\t" + param2);
				sb.AppendLine("\t" + param1 + "\t" + param2);
				break;
			}
			// Handlers run before the file is closed and get a null sender.
			if (LogClass.LogAdd != null)
			{
				LogClass.LogAdd(null, new LogClass.LogAddEventArgs(sb));
			}
			Console.WriteLine(sb);
			streamWriter.Close();
		}
	}
}
