/*
 * Plain data record for an offline reader: a Guid id, local name, comment, device address and type
 * string, all settable without checks.
 */
using System;
namespace renrara.evoloAlliance.Solrovia
{
    public class OfflineReader
    {

        private string _LocalName;
        private string _Comment;
        private Guid _id;
        private string _type;
        private string _deviceAddress;

        public OfflineReader() { }

         /// <summary>
         /// Id is capitalised here, while AccessGrid and DoorGroup expose a lowercase id, so code
         /// that reads ids from several record types must use each spelling.
         /// </summary>
         public Guid Id { get { return _id; } set { _id = value; } }
        public string LocalName { get { return _LocalName; } set { _LocalName = value; } }
        public string Comment { get { return _Comment; } set { _Comment = value; } }

        public string DeviceAddress { get { return _deviceAddress; } set { _deviceAddress = value; } }

        public string Type { get { return _type; } set { _type = value; } }

    }
}
