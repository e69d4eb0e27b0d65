/*
 * Abstract per-area, per-day profile table for ATM cleaner hours, kept as a single record with
 * logical id 0; subclasses map each area and day onto the bytes.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public abstract class AtmCleanerHoursDefinitionsBase : ObjectBase
    {
        public const bool UseProfile = true;

        protected AtmCleanerHoursDefinitionsBase(byte[] configurationData)
            : base(ConfigurationType.AtmCleanerHoursDefinitions, 0, configurationData)
        {
        }

        public abstract void SetProfile(int area, OperationDays day, int profile);
        public abstract int GetProfile(int area, OperationDays day);
    }
}
