/*
 * Wraps a library log writer named "controller_log": the constructor reads and caches its tool log
 * directory once, and each output call creates a new writer, writes one line at the given level,
 * then disposes it.
 */
namespace CALRIVEX.control.GUI.WriteLog
{
	public class ClsOutputCtrLog
	{
		private string tool_LogDir;

		public ClsOutputCtrLog()
		{
			CALRIVEX.Lib.WriteLog.LogWriteClass libWriteLog = new CALRIVEX.Lib.WriteLog.LogWriteClass("controller_log");

			this.tool_LogDir = libWriteLog.getToolLogDir();

			libWriteLog = null;
		}

		public void OutputLog(string strLog, CALRIVEX.Lib.WriteLog.LogLevel logLevel)
		{
			CALRIVEX.Lib.WriteLog.LogWriteClass libWriteLog = new CALRIVEX.Lib.WriteLog.LogWriteClass("controller_log");

			libWriteLog.OutputLog(strLog, logLevel);

			libWriteLog.Dispose();

			libWriteLog = null;
		}

		/// <summary>
		/// A line without a level of its own is written as INFO.
		/// </summary>
		public void OutputLog(string strLog)
		{
			OutputLog(strLog, CALRIVEX.Lib.WriteLog.LogLevel.INFO);
		}

		/// <summary>
		/// Returns the value cached by the constructor; no writer is created here.
		/// </summary>
		public string getToolLogDir()
		{
			return this.tool_LogDir;
		}
	}
}
