/*
 * Manages sequence seeds and their running sequences. Seeds are resolved by name or id through an
 * SdkHandleHelper bound to DeviceType.Sequence, or by logical number through the device service.
 * Sequence lists, seed names, seed lookups, unloading and play commands go to the sequence SDK
 * service. Each public method that takes a seed or sequence first runs a validator that throws on
 * null and reports empty handles; for an empty handle the method returns a default value without
 * calling a service. Small private helpers convert between handles and BigIds in both directions.
 */
using System;
using System.Linq;
using Ixdalin.Vms.SDK.Internal.ManagerHelpers;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;
using BigId = Ixdalin.Vms.SDK.Internal.ServerSdkContracts.BigId;

namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
	internal class SequenceManager : SdkManagerBase, ISequenceManager
	{
		private readonly ISystemInformationManagerSdkService systemInformationManagerSdkService;
		private readonly IDeviceManagerSdkService deviceManagerSdkService;
		private readonly ISequenceManagerSdkService sequenceManagerSdkService;
		private readonly SdkHandleHelper<SequenceSeed> sequenceManagerHelper;

		internal SequenceManager(
			ISystemInformationManagerSdkService systemInformationManagerSdkService,
			IDeviceManagerSdkService deviceManagerSdkService,
			ISequenceManagerSdkService sequenceManagerSdkService) 
		{
			this.sequenceManagerHelper = new SdkHandleHelper<SequenceSeed>(
				systemInformationManagerSdkService, 
				deviceManagerSdkService, 
				DeviceType.Sequence,
				GetSequenceSeedByBigId);
			this.systemInformationManagerSdkService = systemInformationManagerSdkService;
			this.deviceManagerSdkService = deviceManagerSdkService;
			this.sequenceManagerSdkService = sequenceManagerSdkService;
		}

		public SequenceSeed GetSequenceSeedByName(string name)
		{
			return Execute(() => sequenceManagerHelper.GetDeviceByName(name));
		}

		public SequenceSeed GetSequenceSeedById(Guid id)
		{
			return Execute(() => sequenceManagerHelper.GetDeviceById(id));
		}

		public SequenceSeed GetSequenceSeedByLogicalNumber(int logicalNumber)
		{
			return Execute(() =>
				{
					// Guid.Empty is passed as the server argument, and the returned id is turned
					// into a seed through the helper.
					BigId bigId = deviceManagerSdkService.GetDeviceIdByLogNumber(logicalNumber, (int) DeviceType.Sequence, 
						Guid.Empty);
					return sequenceManagerHelper.BigIdToSdkHandle(bigId);
				});
		}

		public string GetSeedName(SequenceSeed seed)
		{
			if (!ValidateSequenceSeedOrThrow(seed))
			{
				return null;
			}
			return Execute(() => sequenceManagerSdkService.GetSeedName(GetBigIdBySequenceSeed(seed)));
		}

		public int GetSeedLogicalNumber(SequenceSeed seed)
		{
			if (!ValidateSequenceSeedOrThrow(seed))
			{
				return 0;
			}
			return Execute(() =>
			{
				DeviceProperties deviceInfo = deviceManagerSdkService.TryGetDeviceInfo(GetBigIdBySequenceSeed(seed));
				// A null device record yields 0, the same value an empty seed returns.
				return deviceInfo?.LogicalNumber ?? 0;
			});
		}

		public Sequence[] GetSequenceByLogicalNumber(int logicalNumber)
		{
			// Uses the service's running-sequences query by seed logical number; each returned
			// BigId becomes a Sequence handle.
			return Execute(() => sequenceManagerSdkService.GetRunningSequencesBySequenceSeedLogicalNumber(logicalNumber)
				.Select(GetSequenceByBigId).ToArray());
		}

		public Sequence[] GetSequenceById(Guid id)
		{
			// The Guid becomes a BigId with an empty server id before the service call.
			return Execute(() => sequenceManagerSdkService.GetSequencesBySequenceSeedId(GuidToBigId(id))
				.Select(GetSequenceByBigId).ToArray());
		}

		public Sequence[] GetSequenceByName(string name)
		{
			return Execute(() => sequenceManagerSdkService.GetSequencesBySequenceSeedName(name)
				.Select(GetSequenceByBigId).ToArray());
		}

		public SequenceSeed GetSeed(Sequence sequence)
		{
			if (!ValidateSequenceOrThrow(sequence))
			{
				// An empty sequence yields a seed built from two Guid.Empty ids rather than null,
				// unlike GetSeedName.
				return new SequenceSeed(Guid.Empty, Guid.Empty);
			}
			return Execute(() => GetSequenceSeedByBigId(
				sequenceManagerSdkService.GetSeedIdFromSequenceId(GetBigIdBySequence(sequence))));
		}

		public void Unload(Sequence sequence)
		{
			if (!ValidateSequenceOrThrow(sequence))
			{
				return;
			}
			Execute(() => sequenceManagerSdkService.Unload(GetBigIdBySequence(sequence)));
		}

		public void Pause(Sequence sequence)
		{
			if (!ValidateSequenceOrThrow(sequence))
			{
				return;
			}
			// This and the following three play commands differ only in the SequencePlayCommand
			// value, which is cast to int for the service.
			Execute(() => sequenceManagerSdkService.ExecutePlayCommand(GetBigIdBySequence(sequence), (int)SequencePlayCommand.Pause));
		}

		public void PlayBackward(Sequence sequence)
		{
			if (!ValidateSequenceOrThrow(sequence))
			{
				return;
			}
			Execute(() => sequenceManagerSdkService.ExecutePlayCommand(GetBigIdBySequence(sequence), (int)SequencePlayCommand.PlayBackward));
		}

		public void StepBackward(Sequence sequence)
		{
			if (!ValidateSequenceOrThrow(sequence))
			{
				return;
			}
			Execute(() => sequenceManagerSdkService.ExecutePlayCommand(GetBigIdBySequence(sequence), (int)SequencePlayCommand.StepBackward));
		}

		public void PlayForward(Sequence sequence)
		{
			if (!ValidateSequenceOrThrow(sequence))
			{
				return;
			}
			Execute(() => sequenceManagerSdkService.ExecutePlayCommand(GetBigIdBySequence(sequence), (int)SequencePlayCommand.PlayForward));
		}

		public void StepForward(Sequence sequence)
		{
			if (!ValidateSequenceOrThrow(sequence))
			{
				return;
			}
			Execute(() => sequenceManagerSdkService.ExecutePlayCommand(GetBigIdBySequence(sequence), (int)SequencePlayCommand.StepForward));
		}

		private SequenceSeed GetSequenceSeedByBigId(BigId id)
		{
			return new SequenceSeed(id.DeviceId, id.ServerId);
		}

		private BigId GetBigIdBySequenceSeed(SequenceSeed seed)
		{
			// Public callers validate first, so a null seed throws before reaching here; this
			// branch returns a default BigId.
			if (seed != null)
			{
				return new BigId { DeviceId = seed.Id, ServerId = seed.ServerId };
			}
			return new BigId();
		}

		private Sequence GetSequenceByBigId(BigId id)
		{
			return new Sequence(id.DeviceId, id.ServerId);
		}

		private BigId GetBigIdBySequence(Sequence sequence)
		{
			if (sequence != null)
			{
				return new BigId { DeviceId = sequence.Id, ServerId = sequence.ServerId };
			}
			return new BigId();
		}
		private BigId GuidToBigId(Guid id)
		{
			return new BigId { DeviceId = id, ServerId = Guid.Empty };
		}

		/// <summary>
		/// Throws an SdkException wrapping ArgumentNullException for null. Otherwise it returns
		/// false for an empty handle, so callers return their default value, and true when the seed
		/// is passed on to the service.
		/// </summary>
		private static bool ValidateSequenceSeedOrThrow(SequenceSeed seed)
		{
			if (seed == null)
			{
				throw new SdkException(new ArgumentNullException("seed"));
			}
			return !seed.IsNull;
		}

		/// <summary>
		/// Same contract as ValidateSequenceSeedOrThrow, for Sequence handles.
		/// </summary>
		private static bool ValidateSequenceOrThrow(Sequence sequence)
		{
			if (sequence == null)
			{
				throw new SdkException(new ArgumentNullException("sequence"));
			}
			return !sequence.IsNull;
		}
	}
}
