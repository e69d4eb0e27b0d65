using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Serialization.Formatters.Asn1;
using System.ComponentModel;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// An implementation of an RS485 port configuration containing properties 
    /// that are specific to OSDP.
    /// </summary>
    public class Port8003RS485OsdpDeviceLoopPortConfiguration : Port8003RS485PortConfiguration
    {
        /// <summary>
        /// Fixed per type; the OSDP-only settings, the secure channel base key and the reader beep,
        /// are declared only on this subclass.
        /// </summary>
        public override PortProtocol PortProtocol
        {
            // Returns OpenSupervisedDeviceProtocol with no setter, so the protocol cannot be
            // changed on this instance.
            get { return PortProtocol.OpenSupervisedDeviceProtocol; }
        }

        /// <summary>
        /// Gets the port type that is associated with the port (derived class)
        /// </summary>
        [Asn1Ignore]
        public override Core.Contracts.PortType PortType
        {
            // Not serialized, because the concrete type already fixes it to OsdpReader.
            get { return PortType.OsdpReader; }
        }
        
        /// <summary>
        /// Gets or sets the secure channel base key.
        /// </summary>
        [Category("General", Order = 4, CategoryFieldOrder = 2)]
        [DefaultValue(null)]
        public byte[] SecureChannelBaseKey { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to beep the reader when a card is presented.
        /// </summary>
        [Category("General")]
        [ControllerConfigurationManagerAttribute(ControllerConfigurationManagerDisplayCategory.Connection)]
        [DefaultValue(false)]
        public bool BeepReaderWhenCardPresent { get; set; }
    }
}
