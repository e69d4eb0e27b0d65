using Solrovia.Core.Attributes;
using System.ComponentModel;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// A configuration for a port representing a specific RS485 protocol.
    /// </summary>
    public abstract class Port8003RS485PortConfiguration : Port8003ConfigurationBase
    {
        /// <summary>
        /// Port protocol which is associated with the derived RS number.
        /// </summary>
        public virtual PortProtocol PortProtocol
        {
            // Unused is the fallback for the abstract base; the concrete Asis and OSDP port types
            // both override it.
            get { return PortProtocol.Unused; }
        }

        /// <summary>
        ///     Gets or sets the port number, no setting is required as it doesn't change.
        /// </summary>
        [DefaultValue(Solrovia8003PhysicalPort.RS485)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Port)]
        public override Solrovia8003PhysicalPort PortNumberOnParent { get; set; }

        /// <summary>
        ///     Gets or sets the RS485 baudrate.
        /// </summary>
        [Category("General", Order = 4, CategoryOrder = 1, CategoryFieldOrder = 3)]
        [DefaultValue(RS485BaudRate.Baud38400)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Connection)]
        public RS485BaudRate RS485BaudRate { get; set; }
    }
}
