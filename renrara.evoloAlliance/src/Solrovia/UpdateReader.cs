/*
 * Plain data record for an update reader holding only a local name and device address; unlike the
 * other reader records it carries no Guid id.
 */
namespace renrara.evoloAlliance.Solrovia
{
    public class UpdateReader
    {
        private string _LocalName;
        private string _deviceAddress;

        public UpdateReader()
        { }

        public string LocalName { get { return _LocalName; } set { _LocalName = value; } }

        public string DeviceAddress { get { return _deviceAddress; } set { _deviceAddress = value; } }
    }
}
