using System;
using System.IO;
using System.Reflection;
using CommonLib;

namespace DataWriterLib
{
    /// <summary>
    /// Settings of the kiosk host (kioskconfiguration.xml beside the program): the texts shown to the card holder
    /// instead of the technical messages. The program runs as a kiosk when this file is present.
    /// </summary>
    [Serializable]
    public class KioskConfiguration
    {
        public const string FileName = "kioskconfiguration.xml";

        private static KioskConfiguration instance;

        public KioskConfiguration()
        {
            DefaultMessage = Properties.Resources.ProcessDefaultMessage;
            ProcessingMessage = Properties.Resources.ProcessProcessingMessage;
            ErrorMessage = Properties.Resources.ProcessErrorMessage;
            SuccessMessage = Properties.Resources.ProcessSuccessMessage;
        }

        public string DefaultMessage { get; set; }
        public string ProcessingMessage { get; set; }
        public string ErrorMessage { get; set; }
        public string SuccessMessage { get; set; }

        private static string GetFilePath()
        {
            return ConfigurationHelper.GetAbsoluteFileName(Assembly.GetExecutingAssembly(), FileName);
        }

        public static bool IsKioskMode()
        {
            return File.Exists(GetFilePath());
        }

        public static KioskConfiguration GetSingletonInstance()
        {
            if (instance == null)
            {
                instance = SerialisationHelper<KioskConfiguration>.getParameters(GetFilePath());
            }
            return instance;
        }
    }
}
