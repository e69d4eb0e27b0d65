/*
 * Configures an 8211 expansion card with one input and one output child, and MaximumNodes caps
 * each of those at 1; a serial number is flagged for display. The four input settings carry two
 * orderings. ControllerConfigurationManager numbers them 1 to 4 in declaration order.
 * UnisonDisplay orders them differently: tamper alarms 1, auxiliary-as-reader-tamper 2, door
 * contact 3, request to exit 4.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System.ComponentModel;
    
    using Solrovia.Core.Contracts;
    using Solrovia.Core.Attributes;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;
    
    [ChildCount(typeof(Input8003Configuration), 1, 1)]
    [ChildCount(typeof(Output8003Configuration), 1, 1)]
    [MaximumNodes(typeof(Input8003Configuration), 1)]
    [MaximumNodes(typeof(Output8003Configuration), 1)]
    [UnisonDeviceInformationDisplay(HasSerialNumber=true)]
    public class Device8211ExpansionConfiguration: ExpansionCardDeviceConfigurationBase
    {
        /// <summary>
        /// AutoCreateChildren is overridden only to attach display and slide-switch control
        /// attributes; it stays a plain auto-property.
        /// </summary>
        [UnisonDisplay(UnisonDisplayCategory.Configuration,UnisonDisplaySubCategory.Output)]
		[UnisonControlType(UnisonControlType.SlideSwitch)]
		public override bool AutoCreateChildren
		{
			get;
			set;
		}

        [DefaultValue(false)]
        [Category("Installation")]
        [ControllerConfigurationManager((ControllerConfigurationManagerDisplayCategory.Inputs), 1)]
        [UnisonDisplay(UnisonDisplayCategory.Configuration,UnisonDisplaySubCategory.Input,Order=1)]
        public bool ReportTamperAlarms { get; set; }

        /// <summary>
        /// The door contact input defaults to NormallyClosed, while the request-to-exit input below
        /// defaults to NormallyOpen.
        /// </summary>
        [DefaultValue(PacDoorControllerInputType.NormallyClosed)]
        [Category("Installation")]
        [ControllerConfigurationManager((ControllerConfigurationManagerDisplayCategory.Inputs), 2)]
        [UnisonDisplay(UnisonDisplayCategory.Configuration,UnisonDisplaySubCategory.Input,Order=3)]
        public PacDoorControllerInputType DoorContactInputType { get; set; }

        [DefaultValue(PacDoorControllerInputType.NormallyOpen)]
        [Category("Installation")]
        [ControllerConfigurationManager((ControllerConfigurationManagerDisplayCategory.Inputs), 3)]
        [UnisonDisplay(UnisonDisplayCategory.Configuration,UnisonDisplaySubCategory.Input,Order=4)]
        public PacDoorControllerInputType RequestToExitInputType { get; set; }

        [DefaultValue(false)]
        [Category("Installation")]
        [ControllerConfigurationManager((ControllerConfigurationManagerDisplayCategory.Inputs), 4)]
        [UnisonDisplay(UnisonDisplayCategory.Configuration,UnisonDisplaySubCategory.Input,Order=2)]
        public bool AuxiliaryInputIsReaderTamper { get; set; }

        public override ExpansionCardType CardType
        {
            get;
        }

        public override HardwareType HardwareType
        {
            get;
        }
    }
}
