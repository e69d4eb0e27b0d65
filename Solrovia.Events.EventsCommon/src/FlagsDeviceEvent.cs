/*
 * Abstract device event carrying a flags-style TEnum value through FlagsEventMessageBase, with
 * HardwareType for IDeviceEvent. The protected constructor tags every instance NodeCategory.Device
 * before subclass constructors run, so they can still change it.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using System.ComponentModel;

    using Solrovia.Core.Contracts;
    using Solrovia.Core.Contracts.Messages;

    #endregion

    public abstract class FlagsDeviceEvent<TEnum> : FlagsEventMessageBase<TEnum>, IDeviceEvent where TEnum : struct
    {
        #region Constructors and Destructors

        protected FlagsDeviceEvent()
        {
            this.Category = NodeCategory.Device;
        }

        #endregion

        #region Public Properties

        [DefaultValue(HardwareType.Unknown)]
        public HardwareType HardwareType { get; set; }

        #endregion
    }
}
