/*
 * Holds one area's text name as a fixed 8-byte field at offset 0 of its record, registered under
 * ConfigurationType.AreaDescriptions with a per-area logical id; the one-argument constructor
 * supplies a fresh zeroed buffer of exactly that length.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public abstract class AreaDescriptionsBase : ObjectBase
    {
        public const int DescriptionSize = 8;

        protected AreaDescriptionsBase(int logicalId)
            : this(logicalId, new byte[DescriptionSize])
        {
        }

        protected AreaDescriptionsBase(int logicalId, byte[] configurationData)
            : base(ConfigurationType.AreaDescriptions, logicalId, configurationData)
        {
        }

        private string getField(int offset)
        {
            return GetString(offset, DescriptionSize);
        }

        private void setField(int offset, string value)
        {
            SetString(offset, value, DescriptionSize);
        }

        public string Description
        {
            get { return getField(0); }
            set { setField(0, value); }
        }
    }
}
