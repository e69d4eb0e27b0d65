/*
 * Plain data record for an online reader: a Guid id, local name, device address and door address,
 * none validated on assignment.
 */
using System;
namespace renrara.evoloAlliance.Solrovia
{
    public class OnlineReader
    {
        private string _LocalName;
        private string _DeviceAddress;
        private string _PassagewayAddress;
        private Guid _id;
        public OnlineReader()
        { }
        public Guid id { get { return _id; } set { _id = value; } }
        public string LocalName { get { return _LocalName; } set { _LocalName = value; } }
        public string DeviceAddress { get { return _DeviceAddress; } set { _DeviceAddress = value; } }
        /// <summary>
        /// DoorAddress reads and writes the _PassagewayAddress field, so the two names refer to one
        /// value.
        /// </summary>
        public string DoorAddress { get { return _PassagewayAddress; } set { _PassagewayAddress = value; } }
    }
}
