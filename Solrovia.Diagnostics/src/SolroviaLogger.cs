/*
 * Wraps a log4net logger behind level-specific methods that format each message, optionally tag it
 * with a numeric event id, and send it both to log4net and to an optional process-wide live
 * logger. Creating the first logger in the process runs a one-time setup. That setup finds the
 * log4net config file and, when it sits in a "Log" directory, copies it over from the assembly
 * directory. It then rewrites appender file names to include a session number one higher than any
 * found among existing log files. Setup failures are queued and written as errors by the next
 * logging call on any instance. Exceptions are rendered with type, message, indented stack lines
 * and nested AggregateException inners, and the stack of some exception kinds can be turned off
 * per thread through a disposable scope.
 */
namespace Solrovia.Diagnostics
{
    using System;
    using System.Collections.Concurrent;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.ServiceModel;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Xml.Linq;

    using log4net;
    using log4net.Appender;
    using log4net.Config;
    using log4net.Core;
    using log4net.Util;

    using Solrovia.Utilities;

    /// <summary>
    /// Instances come only from the GetLogger factories; each wraps one log4net logger from the
    /// repository of the entry assembly, while initialisation state, the init error queue and the
    /// live logger are static and shared by all instances.
    /// </summary>
    public class SolroviaLogger : ISolroviaLogger
    {
        private const string LOG_SUB_DIR = "Log";
        private const string LOG_FILE_NAME_PREFIX = "Solrovia";

        /// <summary>
        /// When creating file name don't use ':' as the RollingFileAppender will treat the rest of the string as options
        ///         e.g. SOLROVIA+.log::date{yyyyMMddHHmmssfffff}.log 
        ///         
        /// if file name template is given as
        /// 
        /// "SOLROVIA.log::date{yyyyMMdd'T'HHmmssfffff}.log" 
        /// 
        /// the log file name will be 
        /// 
        /// 20150605T102112-493-13064
        /// </summary>
        private const string SESSION_NUMBER_TAG = "+";
        private readonly ILog logger;
        /// <summary>
        /// Passed to the live logger with every message; for type-based loggers it is the short
        /// form built by buildTypeShortName.
        /// </summary>
        private readonly string name;
        /// <summary>
        /// Read once without the lock and again under initialisedLock, so fixLog4NetConfig runs at
        /// most once per process.
        /// </summary>
        private static bool initialised;
        private static readonly object initialisedLock;

        /// <summary>
        /// Filled by fixLog4NetConfig when setup throws, and drained into the log by
        /// checkLog4NetInitError on a later logging call.
        /// </summary>
        private static readonly ConcurrentQueue<string> log4NetInitErrorMessages = new ConcurrentQueue<string>();
        /// <summary>
        /// Set to 1 after each enqueue and swapped back to 0 by exactly one draining caller.
        /// </summary>
        private static int log4NetInitErrorMessagesNotEmpty;

        /// <summary>
        /// Fine messages are written only while this is true and debug is enabled.
        /// </summary>
        public static bool IsUnisonMode = false;
        /// <summary>
        /// Per thread, so only a re-entrant call on the same thread is blocked from the live
        /// logger.
        /// </summary>
        [ThreadStatic]
        private static bool inLiveLogging;
        /// <summary>
        /// A ThreadStatic field starts as null on every new thread, so null is read as true by the
        /// property below.
        /// </summary>
        [ThreadStatic]
        private static bool? enableLoggingStackForVerboseExceptions;

        private static bool EnableLoggingStackForVerboseExceptions
        {
            get
            {
                // A field initialiser would run on only one thread, so the default is applied
                // lazily here for each thread.
                if (!enableLoggingStackForVerboseExceptions.HasValue) enableLoggingStackForVerboseExceptions = true;

                return enableLoggingStackForVerboseExceptions.Value;
            }
        }


        /// <summary>
        /// Creates the lock before any constructor can reach init.
        /// </summary>
        static SolroviaLogger()
        {
            initialisedLock = new object();
        }

        private SolroviaLogger(string name, string fileNameSuffix)
        {
            // Runs before the log4net logger is fetched, so the patched config and session number
            // exist first; the suffix only matters for the first logger ever created, as init runs
            // once.
            init(fileNameSuffix ?? string.Empty);

            this.name = name;
            this.logger = LogManager.GetLogger(getRepositoryAssembly(), name);
        }

        /// <summary>
        /// Names the logger after the shortened type name, for example "SD.SolroviaLogger" for
        /// Solrovia.Diagnostics.SolroviaLogger.
        /// </summary>
        public static SolroviaLogger GetLogger(Type type, string fileNameSuffix = null)
        {
            return new SolroviaLogger(buildTypeShortName(type), fileNameSuffix);
        }


        public static SolroviaLogger GetLogger(string name, string fileNameSuffix = null)
        {
            return new SolroviaLogger(name, fileNameSuffix);
        }

        /// <summary>
        /// Debug overloads test IsDebugEnabled before formatting, so disabled debug output costs no
        /// string building.
        /// </summary>
        public void Debug(object message, Exception exception)
        {
            if (IsDebugEnabled)
            {
                doLog(Level.Debug, message, exception);
            }
        }

        public void Debug(object message)
        {
            if (IsDebugEnabled)
            {
                doLog(Level.Debug, message);
            }
        }

        public void Debug(EventId id, object message)
        {
            if (IsDebugEnabled)
            {
                doLog(Level.Debug, id, message);
            }
        }

        /// <summary>
        /// The getter is only invoked when debug is enabled, so expensive message text is never
        /// built otherwise.
        /// </summary>
        public void Debug(Func<object> messageGetter)
        {
            if (IsDebugEnabled)
            {
                doLog(Level.Debug, messageGetter());
            }
        }

        public void Debug(EventId id, Func<object> messageGetter)
        {
            if (IsDebugEnabled)
            {
                doLog(Level.Debug, id, messageGetter());
            }
        }

        /// <summary>
        /// string.Format runs inside the check, so a bad format string only throws when debug is
        /// enabled.
        /// </summary>
        public void DebugFormat(string format, object arg0, object arg1, object arg2)
        {
            if (IsDebugEnabled)
            {
                doLog(Level.Debug, string.Format(format, arg0, arg1, arg2));
            }
        }

        public void DebugFormat(string format, object arg0, object arg1)
        {
            if (IsDebugEnabled)
            {
                doLog(Level.Debug, string.Format(format, arg0, arg1));
            }
        }

        public void DebugFormat(string format, object arg0)
        {
            if (IsDebugEnabled)
            {
                doLog(Level.Debug, string.Format(format, arg0));
            }
        }

        public void DebugFormat(string format, params object[] args)
        {
            if (IsDebugEnabled)
            {
                doLog(Level.Debug, string.Format(format, args));
            }
        }

        /// <summary>
        /// Error, Fatal, Info and Warn overloads format unconditionally and leave the level check
        /// to log4net.
        /// </summary>
        public void Error(object message, Exception exception)
        {
            doLog(Level.Error, message, exception);
        }

        public void Error(object message)
        {
            doLog(Level.Error, message);
        }

        public void ErrorFormat(string format, object arg0, object arg1, object arg2)
        {
            doLog(Level.Error, string.Format(format, arg0, arg1, arg2));
        }

        public void ErrorFormat(string format, object arg0, object arg1)
        {
            doLog(Level.Error, string.Format(format, arg0, arg1));
        }

        public void ErrorFormat(string format, object arg0)
        {
            doLog(Level.Error, string.Format(format, arg0));
        }

        public void ErrorFormat(string format, params object[] args)
        {
            doLog(Level.Error, string.Format(format, args));
        }

        /// <summary>
        /// The id is written as an "[ID=n]" prefix and also set as the EventID thread property
        /// while the entry is logged.
        /// </summary>
        public void Error(EventId id, object message, Exception exception)
        {
            doLog(Level.Error, id, message, exception);
        }

        public void Error(EventId id, object message)
        {
            doLog(Level.Error, id, message);
        }

        public void ErrorFormat(EventId id, string format, object arg0, object arg1, object arg2)
        {
            doLog(Level.Error, id, string.Format(format, arg0, arg1, arg2));
        }

        public void ErrorFormat(EventId id, string format, object arg0, object arg1)
        {
            doLog(Level.Error, id, string.Format(format, arg0, arg1));
        }

        public void ErrorFormat(EventId id, string format, object arg0)
        {
            doLog(Level.Error, id, string.Format(format, arg0));
        }

        public void ErrorFormat(EventId id, string format, params object[] args)
        {
            doLog(Level.Error, id, string.Format(format, args));
        }

        public void Fatal(object message, Exception exception)
        {
            doLog(Level.Fatal, message, exception);
        }

        public void Fatal(object message)
        {
            doLog(Level.Fatal, message);
        }

        public void FatalFormat(string format, object arg0, object arg1, object arg2)
        {
            doLog(Level.Fatal, string.Format(format, arg0, arg1, arg2));
        }

        public void FatalFormat(string format, object arg0, object arg1)
        {
            doLog(Level.Fatal, string.Format(format, arg0, arg1));
        }

        public void FatalFormat(string format, object arg0)
        {
            doLog(Level.Fatal, string.Format(format, arg0));
        }

        public void FatalFormat(string format, params object[] args)
        {
            doLog(Level.Fatal, string.Format(format, args));
        }

        public void Fatal(EventId id, object message, Exception exception)
        {
            doLog(Level.Fatal, id, message, exception);
        }

        public void Fatal(EventId id, object message)
        {
            doLog(Level.Fatal, id, message);
        }

        public void FatalFormat(EventId id, string format, object arg0, object arg1, object arg2)
        {
            doLog(Level.Fatal, id, string.Format(format, arg0, arg1, arg2));
        }

        public void FatalFormat(EventId id, string format, object arg0, object arg1)
        {
            doLog(Level.Fatal, id, string.Format(format, arg0, arg1));
        }

        public void FatalFormat(EventId id, string format, object arg0)
        {
            doLog(Level.Fatal, id, string.Format(format, arg0));
        }

        public void FatalFormat(EventId id, string format, params object[] args)
        {
            doLog(Level.Fatal, id, string.Format(format, args));
        }

        public void Info(object message, Exception exception)
        {
            doLog(Level.Info, message, exception);
        }

        public void Info(object message)
        {
            doLog(Level.Info, message);
        }

        public void InfoFormat(string format, object arg0, object arg1, object arg2)
        {
            doLog(Level.Info, string.Format(format, arg0, arg1, arg2));
        }

        public void InfoFormat(string format, object arg0, object arg1)
        {
            doLog(Level.Info, string.Format(format, arg0, arg1));
        }

        public void InfoFormat(string format, object arg0)
        {
            doLog(Level.Info, string.Format(format, arg0));
        }

        public void InfoFormat(string format, params object[] args)
        {
            doLog(Level.Info, string.Format(format, args));
        }

        /// <summary>
        /// The provider controls culture-specific formatting of the arguments, for example decimal
        /// separators.
        /// </summary>
        public void InfoFormat(IFormatProvider provider, string format, params object[] args)
        {
            doLog(Level.Info, string.Format(provider, format, args));
        }

        public void Info(EventId id, object message, Exception exception)
        {
            doLog(Level.Info, id, message, exception);
        }

        public void Info(EventId id, object message)
        {
            doLog(Level.Info, id, message);
        }

        public void InfoFormat(EventId id, string format, object arg0, object arg1, object arg2)
        {
            doLog(Level.Info, id, string.Format(format, arg0, arg1, arg2));
        }

        public void InfoFormat(EventId id, string format, object arg0, object arg1)
        {
            doLog(Level.Info, id, string.Format(format, arg0, arg1));
        }

        public void InfoFormat(EventId id, string format, object arg0)
        {
            doLog(Level.Info, id, string.Format(format, arg0));
        }

        public void InfoFormat(EventId id, string format, params object[] args)
        {
            doLog(Level.Info, id, string.Format(format, args));
        }

        public void Warn(object message, Exception exception)
        {
            doLog(Level.Warn, message, exception);
        }

        public void Warn(object message)
        {
            doLog(Level.Warn, message);
        }

        public void WarnFormat(string format, object arg0, object arg1, object arg2)
        {
            doLog(Level.Warn, string.Format(format, arg0, arg1, arg2));
        }

        public void WarnFormat(string format, object arg0, object arg1)
        {
            doLog(Level.Warn, string.Format(format, arg0, arg1));
        }

        public void WarnFormat(string format, object arg0)
        {
            doLog(Level.Warn, string.Format(format, arg0));
        }

        public void WarnFormat(string format, params object[] args)
        {
            doLog(Level.Warn, string.Format(format, args));
        }

        public void WarnFormat(IFormatProvider provider, string format, params object[] args)
        {
            doLog(Level.Warn, string.Format(provider, format, args));
        }

        public void Warn(EventId id, object message, Exception exception)
        {
            doLog(Level.Warn, id, message, exception);
        }

        public void Warn(EventId id, object message)
        {
            doLog(Level.Warn, id, message);
        }

        /// <summary>
        /// The id is an <see cref="EventId"/> value given as a number.
        /// </summary>
        public void Warn(int id, object message)
        {
            // Any int converts, including values with no named EventId member, and the number is
            // written as given.
            Warn((EventId)id, message);
        }

        public void WarnFormat(EventId id, string format, object arg0, object arg1, object arg2)
        {
            doLog(Level.Warn, id, string.Format(format, arg0, arg1, arg2));
        }

        public void WarnFormat(EventId id, string format, object arg0, object arg1)
        {
            doLog(Level.Warn, id, string.Format(format, arg0, arg1));
        }

        public void WarnFormat(EventId id, string format, object arg0)
        {
            doLog(Level.Warn, id, string.Format(format, arg0));
        }

        public void WarnFormat(EventId id, string format, params object[] args)
        {
            doLog(Level.Warn, id, string.Format(format, args));
        }

        public void Fine(uint siteId, long sequenceId, MessageDirection direction, Func<string> messagefunc)
        {
            // messagefunc is only invoked when both conditions hold; Enum.GetName returns null for
            // an undefined direction, which interpolates as empty text.
            if (IsUnisonMode && IsDebugEnabled)
            {
                // Fine entries take the Fine branch of doLog, which never forwards to the live
                // logger.
                doLog(Level.Fine,
                $"[SiteId: {siteId}], [SequenceId: {sequenceId}], [Direction: {Enum.GetName(typeof(MessageDirection),direction)}], [Message: {messagefunc()}]");
            }
        }

        /// <summary>
        /// Delegates to log4net, so it reflects the current repository configuration on each read.
        /// </summary>
        public bool IsDebugEnabled
        {
            get
            {
                return this.logger.IsDebugEnabled;
            }
        }

        public bool IsErrorEnabled
        {
            get
            {
                return this.logger.IsErrorEnabled;
            }
        }

        public bool IsFatalEnabled
        {
            get
            {
                return this.logger.IsFatalEnabled;
            }
        }

        public bool IsInfoEnabled
        {
            get
            {
                return this.logger.IsInfoEnabled;
            }
        }

        public bool IsWarnEnabled
        {
            get
            {
                return this.logger.IsWarnEnabled;
            }
        }

        public ILogger Logger
        {
            get
            {
                // Returns a logger from the same repository but named after this class's runtime
                // type, not after the name this instance was created with.
                return ((ILoggerWrapper)logger).Logger.Repository.GetLogger(GetType().ToString());
            }
        }

        /// <summary>
        /// When null, logLive does nothing; set once to mirror every non-Fine message to a live
        /// sink.
        /// </summary>
        public static ILiveLogger LiveLogger { get; set; }

        public void TerminateLogging()
        {
            // Closes every appender in the shared repository, so all SolroviaLogger instances stop
            // writing, and any exception from closing or shutdown is discarded.
            try
            {
                // close appenders
                foreach (IAppender i in ((ILoggerWrapper)logger).Logger.Repository.GetAppenders())
                {
                    // close() blocks until all buffer log entries are flushed
                    i.Close();
                }

                ((ILoggerWrapper)logger).Logger.Repository.Shutdown();
            }
            catch (Exception)
            {
                // Ignore exception.
            }
        }

        /// <summary>
        /// Get log4net file path based on app setting or default name 
        /// 1.	Obtain the value of the appSetting with the key equal to "log4net.Config" or use the string "log4net.config" if no such appSetting exists. 
        ///      It is this file path that will be used to obtain the configuration data
        /// 2.	If the path is not rooted then the directory containing the Base Application Domain is used, 
        ///      in the case of a web application this is is either the web root directory or the /bin directory if the application context has been loaded from the applications /bin directory
        /// 3.	The log file path is as per the log4net.config file i.e. ./Log/Solrovia.28-May-2015.log (day part as per the log4net config file)
        /// </summary>
        /// <returns>log4net file path </returns>
        public static string GetLog4ConfigPath()
        {
            // Stays null when there is no app setting and no XmlConfiguratorAttribute, or when
            // lookup throws.
            string log4NetConfigFilePath = null;

            try
            {
                // First look for the app setting
                var filePath = SystemInfo.GetAppSetting("log4net.Config");

                // Falls back to the first XmlConfiguratorAttribute on the repository assembly; its
                // ConfigFile can itself be null, which again yields null.
                if (filePath == null)
                {
                    var assembly = getRepositoryAssembly();
                    // get and save the value of the XmlConfiguratorAttribute attributes
                    var attributes = Attribute.GetCustomAttributes(assembly, typeof(XmlConfiguratorAttribute), false).Cast<XmlConfiguratorAttribute>().ToArray();
                    if (attributes.Any())
                    {
                        filePath = attributes.First().ConfigFile;
                    }
                }

                if (filePath != null)
                {
                    log4NetConfigFilePath = filePath;

                    // A relative path such as "Log\log4net.config" is resolved against the
                    // directory of the repository assembly.
                    if (!Path.IsPathRooted(filePath))
                    {
                        var appDomainDir = Path.GetDirectoryName(getRepositoryAssembly().Location);
                        System.Diagnostics.Debug.Assert(appDomainDir != null);
                        log4NetConfigFilePath = Path.Combine(appDomainDir, filePath);
                    }
                }
            }
            catch (Exception)
            {
                // Ignore. Not that important.
            }

            return log4NetConfigFilePath;
        }

        /// <summary>
        /// </summary>
        /// <param name="fileNameSuffix">regex to filter files</param>
        /// <returns>array of log file names matching regex</returns>
        public static string[] GetLogFileNames(string fileNameSuffix)
        {
            // Returned unchanged when anything fails, for example when the log directory does not
            // exist.
            var ret = new string[0];

            try
            {
                var logDir = GetLogPath();
                var files = Directory.EnumerateFiles(logDir);
                // The suffix is inserted as a regex fragment, so its metacharacters take effect;
                // without one, a date-like "digits-word-digits" pattern such as 28-May-2015 is
                // used.
                string s = string.IsNullOrEmpty(fileNameSuffix) ? "\\d+-\\w+-\\d+" : fileNameSuffix;
                var reStr = $"(SOLROVIA.LOG|SOLROVIA\\.{s}.LOG|SOLROVIA\\.{s}\\.\\d+\\.\\d+\\.LOG)";
                // The pattern is not anchored and is tested against the full upper-cased path, so
                // a match anywhere in the path counts.
                var regex = new Regex(reStr, RegexOptions.IgnoreCase);
                var matchingFiles = files.Where(fn => regex.IsMatch(fn.ToUpper()));
                ret = matchingFiles.ToArray();
            }
            catch (Exception)
            {
                // Ignore. Not that important.
            }

            return ret;
        }

        /// <summary>
        /// The directory is not created here; fixLog4NetConfig creates it when patching.
        /// </summary>
        public static string GetLogPath()
        {
            var appDomainDir = Path.GetDirectoryName(getRepositoryAssembly().Location);
            System.Diagnostics.Debug.Assert(appDomainDir != null);

            return Path.Combine(appDomainDir, LOG_SUB_DIR);
        }

        public static DisposableAction DisableLoggingStackForVerboseExceptions()
        {
            // Affects only the calling thread; the lambda handed to the returned object sets the
            // flag back to true rather than to an earlier value.
            enableLoggingStackForVerboseExceptions = false;
            return new DisposableAction(() => enableLoggingStackForVerboseExceptions = true);
        }


        /// <summary>
        /// Double-checked locking, so concurrent first constructors run fixLog4NetConfig once and
        /// later calls skip the lock.
        /// </summary>
        private static void init(string fileNameSuffix)
        {
            if (!initialised)
            {
                lock (initialisedLock)
                {
                    if (!initialised)
                    {
                        fixLog4NetConfig(fileNameSuffix);
                        initialised = true;
                    }
                }
            }
        }

        /// <summary>
        /// The property lives in the calling thread's log4net context, and disposal sets it to null
        /// rather than removing it.
        /// </summary>
        private static IDisposable setProperty(string name, object value)
        {
            ThreadContext.Properties[name] = value;
            return new DisposableAction(() => ThreadContext.Properties[name] = null);
        }

        /// <summary>
        /// Stored as an int so layouts can print the number.
        /// </summary>
        private static IDisposable setEventId(EventId id)
        {
            return setProperty("EventID", (int)id);
        }

        /// <summary>
        /// Callers must pass a non-null message, since ToString is called on it directly.
        /// </summary>
        private static string toString(object message)
        {
            return message.ToString();
        }

        /// <summary>
        /// For id 42 and message "Timeout" this gives "[ID=42] Timeout"; a null message gives
        /// "[ID=42] ".
        /// </summary>
        private static string toString(object message, EventId eventId)
        {
            return $"[ID={(int)eventId}] {message}";
        }

        private static Assembly getRepositoryAssembly()
        {
            // GetEntryAssembly returns null when there is no managed entry point, so the calling
            // method's assembly is used instead.
            return Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();
        }

        /// <summary>
        /// Log auto archiving didn't work as expected when the file specified in the log4net.config file had the extension ~.log, as a result the log files aren't closed in time. 
        /// When the extension is changed to .log the automatic archiving does work.
        /// 
        /// Auto archiving works when the log file format is configured in the log4net.config like with this format : Solrovia.22-Apr-2015.log 
        /// (the file name can be anything e.g. test.222-Apr-2015.log as well but an extension must be specified after the day part). 
        /// 
        /// Reason for failure could be:
        /// 1. SolroviaFile.1.22-Apr-2015~.log (time part after the file number)
        /// or
        /// 2. Solrovia~.1.22-Apr-2015.log (time part instead of the file number)
        /// </summary>
        private static void fixLog4NetConfig(string fileNameSuffix)
        {
            // Failures are queued instead of thrown, so creating a logger never fails because of
            // config patching.
            try
            {
                var path = GetLog4ConfigPath();

                if (path != null)
                {
                    // System wide session number (process)
                    var sessionNumber = string.Format("{0,3:D3}", getNextSessionNumber(fileNameSuffix));

                    // Copy log4net to log dir and fix the config (first copy to overcome editor file locks)
                    var logDir = Path.GetDirectoryName(path);
                    System.Diagnostics.Debug.Assert(logDir != null);
                    // Only a config whose own directory is named "Log", in any letter case, is
                    // copied and rewritten; otherwise only the session number property is set.
                    var temp = logDir.Split('/', '\\');

                    // Patch log4net config file if it is under LOG_SUB_DIR
                    if (temp.Last().ToUpper().Equals(LOG_SUB_DIR.ToUpper()))
                    {
                        // Create log folder it if not exists
                        Directory.CreateDirectory(logDir);

                        // Copy log4net.config from app dir
                        var log4NetConfigFileName = Path.GetFileName(path);
                        System.Diagnostics.Debug.Assert(log4NetConfigFileName != null);
                        var appDomainDir = Path.GetDirectoryName(getRepositoryAssembly().Location);
                        System.Diagnostics.Debug.Assert(appDomainDir != null);
                        var log4NetConfigRepoFile = Path.Combine(appDomainDir, log4NetConfigFileName);
                        // The config next to the assembly overwrites the copy in the Log directory
                        // on every start, and the read-only bit is then cleared so doc.Save can
                        // write it.
                        File.Copy(log4NetConfigRepoFile, path, true);
                        var attributes = File.GetAttributes(path);
                        if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                            File.SetAttributes(path, attributes & ~FileAttributes.ReadOnly);

                        var doc = XDocument.Load(path);
                        var updated = false;

                        // Only appender elements directly under a root log4net element are
                        // visited, and those without a file element or value attribute are left
                        // untouched.
                        foreach (var appender in doc.Elements("log4net").Elements("appender"))
                        {
                            var fileElement = appender.Elements("file").FirstOrDefault();
                            if (fileElement == null) continue;

                            var fileAttribute = fileElement.Attribute("value");
                            if (fileAttribute == null) continue;

                            // Patch up log file names if they end with "+" or are empty
                            var fileName = fileAttribute.Value.Trim();

                            string updatedFileName;

                            // An empty value or a bare "+" becomes "Solrovia" or
                            // "Solrovia.<suffix>"; a value ending in "+" loses the marker; any
                            // other value is kept.
                            if (string.IsNullOrEmpty(fileName) || fileName == SESSION_NUMBER_TAG)
                            {
                                updatedFileName = LOG_FILE_NAME_PREFIX;

                                if (!string.IsNullOrEmpty(fileNameSuffix))
                                {
                                    updatedFileName = updatedFileName + "." + fileNameSuffix;
                                }
                            }
                            else if (fileName.EndsWith(SESSION_NUMBER_TAG))
                            {
                                updatedFileName = fileName.Substring(0, fileName.Length - SESSION_NUMBER_TAG.Length);
                            }
                            else
                            {
                                updatedFileName = fileName;
                            }

                            // Tests the original value, so a bare "+" also gets the session
                            // number; with suffix "svc" and session "007" it becomes
                            // "Solrovia.svc.007", then "Log" joined with "Solrovia.svc.007.log".
                            if (fileName.EndsWith(SESSION_NUMBER_TAG))
                                updatedFileName = updatedFileName + "." + sessionNumber;

                            // A value with a path separator keeps its directory and only gets
                            // ".log"; a bare name is placed under the Log subdirectory.
                            if (updatedFileName.Contains("\\") || updatedFileName.Contains("/"))
                                updatedFileName += ".log";
                            else
                                updatedFileName = Path.Combine(LOG_SUB_DIR, updatedFileName + ".log");

                            appender.Elements("file").FirstOrDefault().Attribute("value").SetValue(updatedFileName);
                            updated = true;
                        }

                        // Every appender that has a file value is rewritten, so the file is saved
                        // whenever at least one such appender exists.
                        if (updated) doc.Save(path);
                    }

                    // Update log context with current session number
                    ThreadContext.Properties["SessionNumber"] = sessionNumber;
                }
            }
            catch (Exception ex)
            {
                log4NetInitErrorMessages.Enqueue(ex.ToString());
                log4NetInitErrorMessagesNotEmpty = 1;
            }
        }

        /// <summary>
        /// Takes the highest session number parsed from matching log file names and adds one; with
        /// no matches or none parseable the result is 1, and numbers 3 and 12 give 13.
        /// </summary>
        private static int getNextSessionNumber(string fileNameSuffix)
        {
            var sessionNumber = 0;

            var files = GetLogFileNames(fileNameSuffix);
            foreach (var f in files)
            {
                var sn = LogTools.GetSessionNumber(f);
                if (sn != null) sessionNumber = Math.Max(sessionNumber, sn.Value);
            }

            return sessionNumber + 1;
        }


        /// <summary>
        /// Each queued setup failure is written once as an error through whichever instance first
        /// logs after it was queued.
        /// </summary>
        private void checkLog4NetInitError()
        {
            // Using Interlocked because calls to Enqueue in init method above.
            if (Interlocked.CompareExchange(ref log4NetInitErrorMessagesNotEmpty, 0, 1) == 1)
            {
                while (!log4NetInitErrorMessages.IsEmpty)
                {
                    string message;
                    if (log4NetInitErrorMessages.TryDequeue(out message))
                        logger.ErrorFormat("Log4InitError: {0}", message);
                }
            }
        }

        /// <summary>
        /// The thread flag stops a live logger that logs back through SolroviaLogger from recursing
        /// into itself.
        /// </summary>
        private void logLive(Level level, string message)
        {
            // live logging is only publishing, so doesn't mind failures in future implementation
            if (!inLiveLogging && LiveLogger != null)
            {
                // defensive against revertive calls (from Log() to its loggers)
                using (flagInLiveLogging())
                {
                    // The message is forwarded after log4net has already written it.
                    LiveLogger.Log(level, this.name, message);
                }
            }
        }
        private static IDisposable flagInLiveLogging()
        {
            inLiveLogging = true;
            return new DisposableAction(() => inLiveLogging = false);
        }

        private void formatException(StringBuilder bld, int indentLevel, Exception exception)
        {
            // Two spaces per nesting level, so inner exceptions of an AggregateException at level
            // 1 start with two spaces and their stack lines with four.
            var indent = "".PadRight(indentLevel * 2);

            // The header is "type message"; the first stack line is appended straight after it
            // with no line break, and later lines are joined with "\n".
            bld.AppendFormat("{0}{1} {2}", indent, exception.GetType(), exception.Message);

            // Stack lines need the process-wide VerboseErrorMessage flag and a non-blank stack;
            // for the exception kinds in isVerboseException, the thread flag must also be on.
            if (SolroviaLoggerFlag.Instance.VerboseErrorMessage && !string.IsNullOrWhiteSpace(exception.StackTrace))
            {
                // only log stack of verbose exceptions when enableLoggingStackForVerboseExceptions is true; 
                // log stack trace for all non verbose exceptions
                if (!isVerboseException(exception) || EnableLoggingStackForVerboseExceptions)
                {
                    // Splits on both CRLF and LF and drops blank lines, so output is the same
                    // whichever line ending the stack uses.
                    var lines = exception.StackTrace.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None)
                        .Where(t => !string.IsNullOrWhiteSpace(t));

                    bool first = true;
                    foreach (var line in lines)
                    {
                        if (!first)
                            bld.Append("\n");
                        first = false;

                        bld.Append(indent);
                        bld.Append(indent);
                        bld.Append(line);
                    }
                }
            }

            // Only AggregateException inners are expanded, each on a new line one level deeper;
            // InnerException of other exceptions is not written.
            if (exception is AggregateException)
            {
                foreach (var innerEx in ((AggregateException)exception).InnerExceptions)
                {
                    bld.Append("\n");
                    formatException(bld, indentLevel + 1, innerEx);
                }
            }
        }

        /// <summary>
        /// Exception kinds whose stack is dropped while the thread flag is off; subclasses of the
        /// listed types match too.
        /// </summary>
        private static bool isVerboseException(Exception exception)
        {
            return exception is EndpointNotFoundException || exception is CommunicationException
                   || exception is ObjectDisposedException || exception is TimeoutException
                   || exception is AggregateException;
        }

        private static string buildTypeShortName(Type type)
        {
            // Keeps the first letter of every namespace and outer type segment plus the full last
            // segment, so "Solrovia.Diagnostics.SolroviaLogger" gives "SD.SolroviaLogger" and
            // "A.B+C" gives "AB.C".
            var splitted = type.FullName.Split(new[] { '.', '+' });
            return string.Join(string.Empty, splitted.SubArray(0, splitted.Length - 1).Select(t => t.First()))
                   + "." + splitted.Last();
        }


        private void doLog(Level level, EventId id, object message, Exception exception)
        {
            // The EventID property is set only for the duration of this call and cleared
            // afterwards.
            using (setEventId(id))
                doLog(level, toString(message, id), exception);
        }

        private void doLog(Level level, object message, Exception exception)
        {
            // Pending setup errors are written before this entry, so they show up ahead of it.
            checkLog4NetInitError();

            var bld = new StringBuilder();

            var msg = toString(message);
            // A blank message is dropped so the output starts with the exception; otherwise
            // "Failed" plus an IOException gives "Failed System.IO.IOException ...".
            if (!string.IsNullOrWhiteSpace(msg))
            {
                bld.Append(msg);
                bld.Append(" ");
            }

            if (exception != null)
                formatException(bld, 0, exception);

            doLog(level, bld.ToString());
        }
        private void doLog(Level level, object message)
        {
            checkLog4NetInitError();

            // An EventId boxes to object, so Debug(object) and similar overloads would otherwise
            // accept an id with no message.
            if (message is EventId)
                throw new ArgumentException("Cannot pass only EventId");

            var msg = toString(message);
            doLog(level, msg);
        }
        private void doLog(Level level, EventId id, object message)
        {
            checkLog4NetInitError();

            using (setEventId(id))
            {
                var msg = toString(message, id);
                doLog(level, msg);
            }
        }

        private void doLog(Level level, string message)
        {
            // Levels are matched by name; Fine goes straight to the underlying log4net logger and
            // skips the live logger, and any other level throws.
            if (level.Name == Level.Debug.Name)
            {
                logger.Debug(message);
                logLive(Level.Debug, message);
            }
            else if (level.Name == Level.Info.Name)
            {
                logger.Info(message);
                logLive(Level.Info, message);
            }
            else if (level.Name == Level.Fine.Name)
            {
                ((ILoggerWrapper)logger).Logger.Log(null, Level.Fine, message, null);
            }
            else if (level.Name == Level.Warn.Name)
            {
                logger.Warn(message);
                logLive(Level.Warn, message);
            }
            else if (level.Name == Level.Error.Name)
            {
                logger.Error(message);
                logLive(Level.Error, message);
            }
            else if (level.Name == Level.Fatal.Name)
            {
                logger.Fatal(message);
                logLive(Level.Fatal, message);
            }
            else
            {
                // This exception is not going to be logged anywhere!
                throw new InvalidOperationException();
            }
        }
    }

    /// <summary>
    /// Process-wide switch read through Instance by formatException; setting VerboseErrorMessage to
    /// false suppresses every stack trace, while other instances created with the public
    /// constructor have no effect.
    /// </summary>
    public class SolroviaLoggerFlag
    {
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
        public static readonly SolroviaLoggerFlag Instance = new SolroviaLoggerFlag();

        public SolroviaLoggerFlag()
        {
            // Stack traces are written by default.
            VerboseErrorMessage = true;
        }

        public bool VerboseErrorMessage
        {
            get;
            set;
        }
    }
}
