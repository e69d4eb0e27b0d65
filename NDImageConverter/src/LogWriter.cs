using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace n3rConverter
{
    /// <summary>
    /// Writes the converter's log to N3RLOGDIR\NDImageConverterLog_yyyyMMdd.log (the log folder
    /// when the N3RLOGDIR environment variable is unset or empty), one line per
    /// call, formatted with the templates of conf/logMessage.xml:
    /// &lt;logMessage&gt;&lt;message id="1"&gt;[START] {0}&lt;/message&gt;...&lt;/logMessage&gt;.
    /// Nothing is written until the templates are loaded.
    /// </summary>
    public class LogWriter
    {
        private const string LOGFILEPRE = "NDImageConverterLog_";
        private const string LOGEXT = ".log";
        private const string LOGDIR = "log";

        /// <summary>
        /// Template id for an exception: {0} message, {1} stack trace
        /// </summary>
        private const int EXCEPTIONMESSAGE = 4;

        private static readonly object writeLock = new object();
        private Dictionary<int, string> logMessages;

        /// <summary>
        /// Loads the templates; false when the file cannot be read or holds none.
        /// </summary>
        public bool setLogMessage(string fileName)
        {
            try
            {
                Dictionary<int, string> messages = new Dictionary<int, string>();
                foreach (XElement message in XElement.Load(fileName).Descendants("message"))
                {
                    messages[int.Parse((string)message.Attribute("id"))] = message.Value;
                }
                logMessages = messages.Count > 0 ? messages : null;
            }
            catch (Exception)
            {
                logMessages = null;
            }
            return logMessages != null;
        }

        /// <summary>
        /// Drops the templates; later calls write nothing.
        /// </summary>
        public void deleteLogMessage()
        {
            logMessages = null;
        }

        /// <summary>
        /// Writes text with template id (1 method start, 2 method end, 3 information).
        /// </summary>
        public void output(int messageId, string text)
        {
            Dictionary<int, string> messages = logMessages;
            if (messages != null)
            {
                string template;
                write(messages.TryGetValue(messageId, out template) ? string.Format(template, text) : text);
            }
        }

        /// <summary>
        /// Writes an exception's message and stack trace.
        /// </summary>
        public void output(string message, string stackTrace)
        {
            Dictionary<int, string> messages = logMessages;
            if (messages != null)
            {
                string template;
                write(messages.TryGetValue(EXCEPTIONMESSAGE, out template) ? string.Format(template, message, stackTrace) : message + " " + stackTrace);
            }
        }

        private static void write(string line)
        {
            string logDir = Environment.GetEnvironmentVariable("N3RLOGDIR");
            if (string.IsNullOrEmpty(logDir))
            {
                logDir = LOGDIR;
            }
            string fileName = Path.Combine(logDir, LOGFILEPRE + DateTime.Now.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + LOGEXT);
            try
            {
                lock (writeLock)
                {
                    File.AppendAllText(fileName, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + " " + line + Environment.NewLine);
                }
            }
            catch (Exception)
            {
                // A log that cannot be written must not stop the conversion.
            }
        }
    }
}
