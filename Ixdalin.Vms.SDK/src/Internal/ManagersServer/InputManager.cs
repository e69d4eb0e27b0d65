/*
 * Reads input devices and their states. Lookups by id, name and info list use a
 * DeviceManagerHelper<Input> typed to DeviceType.Input, while GetState asks the input service for
 * the state of one input.
 */
namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
    using System;
    using System.Collections.Generic;
    using Ixdalin.Vms.SDK.Internal.ManagerHelpers;
    using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

    internal class InputManager : DeviceManager, IInputManager
    {
        private readonly DeviceManagerHelper<Input> inputManagerHelper;
        private readonly IInputManagerSdkService inputManagerSdkService;

        internal InputManager(
            ISystemInformationManagerSdkService systemInformationManagerSdkService,
            IDeviceManagerSdkService deviceManagerSdkService,
            IInputManagerSdkService inputManagerSdkService,
            IEventManagerSdkService eventManagerSdkService,
            IEventDispatcher eventDispatcher)
            : base(
                systemInformationManagerSdkService,
                deviceManagerSdkService,
                eventManagerSdkService,
                eventDispatcher)
        {
            this.inputManagerHelper = new DeviceManagerHelper<Input>(
                systemInformationManagerSdkService,
                deviceManagerSdkService,
                eventManagerSdkService,
                eventDispatcher,
                DeviceType.Input,
                bigId => new Input(bigId.DeviceId, bigId.ServerId));

            this.inputManagerSdkService = inputManagerSdkService;
        }

        public Input GetInputById(Guid id)
        {
            return this.Execute(() => this.inputManagerHelper.GetDeviceById(id));
        }

        public Input GetInputByName(string name)
        {
            return this.Execute(() => this.inputManagerHelper.GetDeviceByName(name));
        }

        public IList<DeviceInfo<Input>> GetInputInfoList()
        {
            return this.Execute(() => this.inputManagerHelper.GetDeviceInfoList());
        }

        /// <summary>
        /// Replaces the inherited call, so only the input helper's initial states are loaded.
        /// </summary>
        public override void GetInitialStates()
        {
            this.Execute(() => this.inputManagerHelper.GetInitialStates());
        }

        public InputState GetState(Input input)
        {
            // A null input throws SdkException; an input with IsNull true returns
            // InputState.Unknown without asking the service.
            if (!ValidateInputOrThrow(input))
            {
                return InputState.Unknown;
            }

            // The service's value is cast to InputState after Execute returns, so a value with no
            // named member becomes an unnamed enum value; no range check is applied.
            return (InputState)this.Execute(() => this.inputManagerSdkService.GetInputState(input.ToBigId()));
        }

        /// <summary>
        /// Returns true only for a non-null input whose IsNull is false.
        /// </summary>
        private static bool ValidateInputOrThrow(Input input)
        {
            if (input == null)
            {
                throw new SdkException(new ArgumentNullException("input"));
            }

            return input.IsNull == false;
        }
    }
}
