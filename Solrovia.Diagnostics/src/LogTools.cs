/*
 * Helpers for log output: writing the running executable's configuration to a logger line by line,
 * mapping a numeric log4net level back to its Level object, and reading a session number out of a
 * log file name. LogConfig and GetSessionNumber swallow exceptions, so a failure gives no config
 * lines or a null result instead of an error.
 */
using System;
using System.Configuration;
using System.IO;
using log4net.Core;

namespace Solrovia.Diagnostics
{
    public static class LogTools
    {
        public static void LogConfig(SolroviaLogger logger)
        {
            try
            {
                var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // The configuration is saved to a temporary file so that its full XML can be read
                // back as text and logged between the start and end marker lines.
                var tempFilename = Path.GetTempFileName();
                config.SaveAs(tempFilename);

                logger.Info("------------------ Config start -----------------------------");

                using (var sr = new StreamReader(tempFilename))
                {
                    for (;;)
                    {
                        var line = sr.ReadLine();
                        if (line == null)
                            break;
                        logger.Info(line);
                    }
                }

                logger.Info("------------------ Config end -------------------------------");
            }
            catch (Exception)
            {
            }
        }

        public static Level LevelValueToLevel(int value)
        {
            if (value == Level.Fatal.Value)
                return Level.Fatal;
            if (value == Level.Error.Value)
                return Level.Error;
            if (value == Level.Warn.Value)
                return Level.Warn;
            if (value == Level.Info.Value)
                return Level.Info;
            if (value == Level.Debug.Value)
                return Level.Debug;
            // Only the five levels Fatal through Debug are recognised, so any other value, such as
            // that of Level.All, throws.
            throw new ArgumentException(string.Format("Invalid level value={0}", value));
        }

        /// <summary>
        /// Takes the third part from the end of the dot-separated file name, so "Solrovia.Server.007.2.log"
        /// gives 7.
        /// </summary>
        public static int? GetSessionNumber(string logFileName)
        {
            int? sessionNumber=null;
            try
            {
                int sess=0;
                var parts = Path.GetFileName(logFileName).Split(new[] { '.' });
                // At least four parts are needed so that the number comes before two more parts;
                // "app.log" has two parts and gives null, as does a part that is not numeric.
                if (parts.Length >= 4 && int.TryParse(parts[parts.Length - 3], out sess))
                    sessionNumber = sess;

            }
            catch (Exception)
            {                
            }
            return sessionNumber;
        }
    }
}
