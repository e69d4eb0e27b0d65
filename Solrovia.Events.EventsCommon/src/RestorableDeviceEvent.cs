/*
 * Abstract restorable event for devices, adding HardwareType for IDeviceEvent. The protected
 * constructor sets NodeCategory.Device, which derived constructors or object initializers can
 * still change.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using System.ComponentModel;

    using Solrovia.Core.Contracts;

    #endregion

    public abstract class RestorableDeviceEvent : RestorableEventMessageBase, IDeviceEvent
    {
        #region Constructors and Destructors

        protected RestorableDeviceEvent()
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
