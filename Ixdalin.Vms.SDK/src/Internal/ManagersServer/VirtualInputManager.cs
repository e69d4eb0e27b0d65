/*
 * Adds virtual-input operations on top of InputManager. Lookups by id and name, the info list and
 * initial states go through a DeviceManagerHelper bound to DeviceType.VirtualInput, while lookup
 * by number, switching and data sending use the virtual-input SDK service. Each operation that
 * takes an input validates it first, throwing on null and returning silently on an empty handle.
 * All service calls run inside Execute.
 */
using System;
using System.Collections.Generic;
using Ixdalin.Vms.SDK.Internal.ManagerHelpers;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
	internal class VirtualInputManager : InputManager, IVirtualInputManager
	{
		private readonly IVirtualInputManagerSdkService virtualInputManagerSdkService;

		private readonly DeviceManagerHelper<VirtualInput> inputManagerHelper;

		internal VirtualInputManager(
			ISystemInformationManagerSdkService systemInformationManagerSdkService,
			IDeviceManagerSdkService deviceManagerSdkService,
			IInputManagerSdkService inputManagerSdkService, 
			IVirtualInputManagerSdkService virtualInputManagerSdkService,
			IEventManagerSdkService eventManagerSdkService,
			IEventDispatcher eventDispatcher) 
			: base (
			systemInformationManagerSdkService,
			deviceManagerSdkService, 
			inputManagerSdkService,
			eventManagerSdkService,
			eventDispatcher)
		{
			this.inputManagerHelper = new DeviceManagerHelper<VirtualInput>(
				systemInformationManagerSdkService,
				deviceManagerSdkService,
				eventManagerSdkService,
				eventDispatcher,
				DeviceType.VirtualInput,
				bigId => new VirtualInput(bigId.DeviceId, bigId.ServerId));

			this.virtualInputManagerSdkService = virtualInputManagerSdkService;
		}

		public VirtualInput GetVirtualInputById(Guid id)
		{
			return Execute(() => inputManagerHelper.GetDeviceById(id));
		}

		public VirtualInput GetVirtualInputByName(string name)
		{
			return Execute(() => inputManagerHelper.GetDeviceByName(name));
		}

		public VirtualInput GetVirtualInputByNumber(int inputNr)
		{
			return Execute(() =>
			{
				BigId inputContract = this.virtualInputManagerSdkService.GetVirtualInputByNumber(inputNr);
				// Whatever id the service returns is wrapped into a handle without an emptiness
				// check.
				return new VirtualInput(inputContract.DeviceId, inputContract.ServerId);
			});
		}

		public IList<DeviceInfo<VirtualInput>> GetVirtualInputInfoList()
		{
			return Execute(() => inputManagerHelper.GetDeviceInfoList());
		}

		/// <summary>
		/// Overrides the inherited method without calling base, so only the virtual-input helper's
		/// initial states are requested.
		/// </summary>
		public override void GetInitialStates()
		{
			Execute(() => inputManagerHelper.GetInitialStates());
		}

		public void SwitchOn(VirtualInput input)
		{
			if (!ValidateVirtualInputOrThrow(input))
			{
				return;
			}
			// Passes false as the service's boolean argument, while SwitchOff passes true.
			Execute(() => virtualInputManagerSdkService.SwitchVirtualInput(input.ToBigId(), false));
		}

		public void SwitchOff(VirtualInput input)
		{
			if (!ValidateVirtualInputOrThrow(input))
			{
				return;
			}
			Execute(() => virtualInputManagerSdkService.SwitchVirtualInput(input.ToBigId(), true));
		}

        /// <summary>
        /// With params, callers can pass any number of strings; an explicit null array is rejected,
        /// and an empty one is sent on.
        /// </summary>
        public void SendData(VirtualInput input, long externalAlarmId, params string[] dataString)
        {
            if (!ValidateVirtualInputOrThrow(input))
            {
                return;
            }
            // The data check comes after the input check, so an empty input returns before a null
            // dataString would throw.
            ValidateDataStringOrThrow(dataString);
            Execute(() => virtualInputManagerSdkService.SendVirtualInputData(input.ToBigId(), externalAlarmId, dataString));
        }
        
        /// <summary>
        /// Throws on a null input and returns false for an empty handle, so callers return without
        /// a service call.
        /// </summary>
        private static bool ValidateVirtualInputOrThrow(VirtualInput input)
		{
			if (input == null)
			{
				throw new SdkException(new ArgumentNullException("input"));
			}
			return !input.IsNull;
		}

        private static void ValidateDataStringOrThrow(string[] dataString)
        {
            if (dataString == null)
            {
                throw new SdkException(new ArgumentNullException("dataString"));
            }
        }
    }
}
