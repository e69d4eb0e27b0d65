using System;
using System.IO;
using System.Reflection;
using CommonLib;
using DataWriterLib.Database;

namespace DataWriterLib.Identification
{
    /// <summary>
    /// Settings of the identity and badge screens (identityconfiguration.xml beside the program): the task that
    /// produces the badges, and how badges get their identifier and owner.
    /// </summary>
    [Serializable]
    public class IdentityConfiguration
    {
        public const string FileName = "identityconfiguration.xml";

        private static IdentityConfiguration instance;

        /// <summary>Identifier of the task that produces the badges; 0 for none.</summary>
        public long TaskIdentifier { get; set; }

        /// <summary>A badge takes its identifier from the record produced for it.</summary>
        public bool GetIdentifiantFromTaskRecord { get; set; }

        /// <summary>A badge is only made for an identity, never on its own.</summary>
        public bool BadgeMustBeAssociated { get; set; }

        /// <summary>The manual fields of the badge record are entered with the identity.</summary>
        public bool DefineManualFieldsFromIdentity { get; set; }

        /// <summary>A badge ready to produce is encoded at once.</summary>
        public bool AutoStartProduction { get; set; }

        private static string GetFilePath()
        {
            return ConfigurationHelper.GetAbsoluteFileName(Assembly.GetExecutingAssembly(), FileName);
        }

        public static IdentityConfiguration GetSingletonInstance()
        {
            if (instance == null)
            {
                instance = SerialisationHelper<IdentityConfiguration>.getParameters(GetFilePath());
            }
            return instance;
        }

        public void SaveToFile()
        {
            File.WriteAllText(GetFilePath(), SerialisationHelper<IdentityConfiguration>.getXml(this));
        }

        /// <summary>The badge task, null when none is set or it no longer exists.</summary>
        public EncodingTask GetEncodingTask()
        {
            if (TaskIdentifier <= 0)
                return null;
            return DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTaskQueryDb().GetEncodingTaskByIdentifier(TaskIdentifier);
        }
    }
}
