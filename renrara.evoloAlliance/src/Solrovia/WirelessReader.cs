/*
 * Plain data record for a wireless reader: a Guid id, local name, type, device address, firmware
 * version and comment, all settable without validation.
 */
using System;
namespace renrara.evoloAlliance.Solrovia
{
    public class WirelessReader
    {
        private string _LocalName;
        private string _Type;
        private string _DeviceAddress;
        private string _comment;
        private string _fwVersion;
        private Guid _id;

        public WirelessReader() { }

        public Guid Id { get { return _id; } set { _id = value; } }
        public string LocalName { get { return _LocalName; } set { _LocalName = value; } }
        public string Type { get { return _Type; } set { _Type = value; } }
        public string DeviceAddress { get { return _DeviceAddress; } set { _DeviceAddress = value; } }
        /// <summary>
        /// The firmware version is kept as free text, so no parsing or version comparison happens
        /// here.
        /// </summary>
        public string FWVersion { get { return _fwVersion; } set { _fwVersion = value; } }
        public string Comment { get { return _comment; } set { _comment = value; } }
    }
}
