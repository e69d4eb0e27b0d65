/*
 * Abstract device event whose value is an enum TEnum held by EnumEventMessageBase, adding
 * HardwareType for IDeviceEvent. The struct constraint keeps TEnum a value type.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using System.ComponentModel;

    using Solrovia.Core.Contracts;
    using Solrovia.Core.Contracts.Messages;

    #endregion

    public abstract class EnumDeviceEvent<TEnum> : EnumEventMessageBase<TEnum>, IDeviceEvent where TEnum : struct
    {
        #region Public Properties

        [DefaultValue(HardwareType.Unknown)]
        public HardwareType HardwareType { get; set; }

        #endregion
    }
}
