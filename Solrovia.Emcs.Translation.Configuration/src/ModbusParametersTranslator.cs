/*
 * Converts Modbus BMS point settings between a packed byte block and the site's BMS device, input
 * and output objects, in both directions. ToOpenSolrovia reads the block and finds or creates
 * devices, inputs and outputs in the object cache. ToPelnoZo reads a site's BMS objects through
 * the configuration reader and writes them into a new block. The block holds 4-byte records:
 * digital inputs 1–32 from offset 0, analogue inputs 1–16 from 128 and digital outputs 1–16 from
 * 192. The 1344-byte form adds digital inputs 33–256 from 256 and outputs 17–64 from 1152 (1152 +
 * 48 × 4 = 1344).
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Zendenex.Configuration.PelnoZo;
using Solrovia.Exceptions;
using Solrovia.Messaging;



namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
	/// <summary>
	/// Holds per-instance state: blockSize is written by ToPelnoZo and read back through BlockSize.
	/// </summary>
	public sealed class ModbusParametersTranslator : IConfigurationTranslator<ObjectBase>
	{
		private int blockSize;
		/// <summary>
		/// Only the ToPelnoZo direction uses the reader; ToOpenSolrovia works from the object cache
		/// alone.
		/// </summary>
		private readonly IConfigurationDataReader configurationReader;

		/// <summary>
		/// No null check happens here; a null reader is reported only when ToPelnoZo runs.
		/// </summary>
		public ModbusParametersTranslator(IConfigurationDataReader configurationReader)
		{
			this.configurationReader = configurationReader;
		}

		public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
		{
			// A direct cast, so any other ObjectBase throws InvalidCastException.
			var parameters = (ModbusParameters) configuration;
			// Taken once and passed to every pass so findDevice can resolve devices whose
			// PortNumber holds a port Id rather than a physical id.
			var ports = objectCache.GetAlveVikLookup(OpenAlveVikType.SolroviaPort).Values.Cast<SolroviaPort>().ToList();
			// Order matters: devices stored by an earlier pass are found again by findDevice in
			// later passes, and new LogicalIds are counted from everything stored so far.
			setBmsDigitalInput(ports, parameters, objectCache);
			setBmsAnalogueInput(ports, parameters, objectCache);
			setBmsOutput(ports, parameters, objectCache);
			// Only a 1344-byte block has the extended sections; reading them from a 256-byte block
			// would run past the data in IsUsed.
			if (parameters.GetBinaryData().Length == 1344)
			{
				setBmsDigitalInputExtended(ports, parameters, objectCache);
				setBmsOutputExtended(ports, parameters, objectCache);
			}
		}

		public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
		{
			// Anything that is not a Site, null included, ends up as ArgumentNullException.
			var sitemanager = configuration as Site;
			if (sitemanager == null)
				throw new ArgumentNullException("configuration");
			if (configurationReader == null)
				throw new SolroviaException("configurationReader is null");
			var objects = configurationReader.GetAlveViksOfOneSiteAllDetails(sitemanager.SiteNumber,
				OpenAlveVikType.BmsDevice);
			// The short form is chosen only when the site has both a Binary and a Modbus device.
			// Example: one of each gives 256; only Modbus devices, or none at all, gives 1344.
			var extended = !(objects.Cast<BmsDevice>().Any(d => d.BmsType == BmsType.Binary)
				&& objects.Cast<BmsDevice>().Any(d => d.BmsType == BmsType.Modbus));
			// BlockSize reports this value, so it matches the block built by the most recent
			// ToPelnoZo call. It stays 0 until that call is made.
			blockSize = extended ? 1344 : 256;
			var binaryBlock = new ModbusParameters(extended);
			// Analogue inputs and outputs are written whatever form was chosen; digital inputs and
			// outputs above the base ranges go to the extended setters.
			getBmsDigitalInput(sitemanager.SiteNumber, binaryBlock);
			getBmsAnalogueInput(sitemanager.SiteNumber, binaryBlock);
			getBmsOutput(sitemanager.SiteNumber, binaryBlock);
			var ret = new List<ObjectBase>();
			ret.Add(binaryBlock);
			// Always returns a one-element read-only collection holding the new block.
			return new ReadOnlyCollection<ObjectBase>(ret);
		}

		/// <summary>
		/// Writes each digital input with ModbusInput settings into its record, using the parent
		/// device's address and type and the physical id of the device's port. The device and
		/// hardware casts are direct, so an entry whose parent is not a Modbus BmsDevice throws
		/// InvalidCastException. getBmsOutput skips such entries instead.
		/// </summary>
		private void getBmsDigitalInput(long siteNumber, ModbusParameters binaryBlock)
		{
			var objects = configurationReader.GetAlveViksOfOneSiteAllDetails(siteNumber, OpenAlveVikType.BmsInput);
			foreach (var input in objects.Cast<BmsInput>()
				.Where(i => i.InputType == BmsInputType.Digital))
			{
				var settings = input.Settings as ModbusInput;
				if (settings == null)
					continue;
				var device = (BmsDevice) configurationReader.ReadConfigurationData(input.ParentId);
				var deviceModbus = (DeviceModbus) device.DeviceHardware;
				var port = (SolroviaPort) configurationReader.ReadConfigurationData(deviceModbus.PortNumber);
				// Ids 1–32 fit the base section. Larger ids use the extended setters, which match
				// the 33–256 range read back by setBmsDigitalInputExtended.
				if (input.InternalId <= 32)
				{
					binaryBlock.SetDigitalInputPortNumber(input.InternalId, port.PhysicalId);
					binaryBlock.SetDigitalInputDeviceType(input.InternalId, getDeviceType(deviceModbus.DeviceType));
					binaryBlock.SetDigitalInputDeviceAddress(input.InternalId, deviceModbus.Address);
					binaryBlock.SetDigitalInputDataType(input.InternalId, settings.PointNumberOnDevice);
				}
				else
				{
					binaryBlock.SetDigitalInputPortNumberExtended(input.InternalId, port.PhysicalId);
					binaryBlock.SetDigitalInputDeviceTypeExtended(input.InternalId, getDeviceType(deviceModbus.DeviceType));
					binaryBlock.SetDigitalInputDeviceAddressExtended(input.InternalId, deviceModbus.Address);
					binaryBlock.SetDigitalInputDataTypeExtended(input.InternalId, settings.PointNumberOnDevice);
				}
			}
		}

		/// <summary>
		/// Analogue inputs have no extended section, so every id goes to the base setters.
		/// </summary>
		private void getBmsAnalogueInput(long siteNumber, ModbusParameters binaryBlock)
		{
			var objects = configurationReader.GetAlveViksOfOneSiteAllDetails(siteNumber, OpenAlveVikType.BmsInput);
			foreach (var input in objects.Cast<BmsInput>()
				.Where(i => i.InputType == BmsInputType.Analogue))
			{
				var settings = input.Settings as ModbusInput;
				if (settings == null)
					continue;
				var device = (BmsDevice) configurationReader.ReadConfigurationData(input.ParentId);
				var deviceModbus = (DeviceModbus) device.DeviceHardware;
				var port = (SolroviaPort) configurationReader.ReadConfigurationData(deviceModbus.PortNumber);
				binaryBlock.SetAnalogueInputPortNumber(input.InternalId, port.PhysicalId);
				binaryBlock.SetAnalogueInputDeviceType(input.InternalId, getDeviceType(deviceModbus.DeviceType));
				binaryBlock.SetAnalogueInputDeviceAddress(input.InternalId, deviceModbus.Address);
				binaryBlock.SetAnalogueInputDataType(input.InternalId, settings.PointNumberOnDevice);
			}
		}

		/// <summary>
		/// Takes every output regardless of OutputType. Each lookup uses `as`, so an output with a
		/// missing or non-Modbus parent, port or settings is skipped rather than throwing.
		/// </summary>
		private void getBmsOutput(long siteNumber, ModbusParameters binaryBlock)
		{
			var objects = configurationReader.GetAlveViksOfOneSiteAllDetails(siteNumber, OpenAlveVikType.BmsOutput);
			foreach (var output in objects.Cast<BmsOutput>())
			{
				var device = configurationReader.ReadConfigurationData(output.ParentId) as BmsDevice;
				if (device == null)
					continue;
				var deviceModbus = device.DeviceHardware as DeviceModbus;
				if (deviceModbus == null)
					continue;

				var port = configurationReader.ReadConfigurationData(deviceModbus.PortNumber) as SolroviaPort;
				var settings = output.Settings as ModbusOutput;
				if (port == null || settings == null)
					continue;
				// Ids 1–16 go to the base section; larger ids go to the extended setters read by
				// setBmsOutputExtended for 17–64.
				if (output.InternalId <= 16)
				{
					binaryBlock.SetDigitalOutputPortNumber(output.InternalId, port.PhysicalId);
					binaryBlock.SetDigitalOutputDeviceType(output.InternalId, getDeviceType(deviceModbus.DeviceType));
					binaryBlock.SetDigitalOutputDeviceAddress(output.InternalId, deviceModbus.Address);
					binaryBlock.SetDigitalOutputDataType(output.InternalId, settings.PointNumberOnDevice);
				}
				else
				{
					binaryBlock.SetDigitalOutputPortNumberExtended(output.InternalId, port.PhysicalId);
					binaryBlock.SetDigitalOutputDeviceTypeExtended(output.InternalId, getDeviceType(deviceModbus.DeviceType));
					binaryBlock.SetDigitalOutputDeviceAddressExtended(output.InternalId, deviceModbus.Address);
					binaryBlock.SetDigitalOutputDataTypeExtended(output.InternalId, settings.PointNumberOnDevice);
				}
			}
		}


		/// <summary>
		/// RdcFone and any value not listed both become NoDevice. The reverse overload maps
		/// NoDevice back to RdcFone, so RdcFone survives a round trip.
		/// </summary>
		private static ModbusDevice getDeviceType(ModbusDeviceType type)
		{
			var ret = ModbusDevice.NoDevice;
			switch (type)
			{
				case ModbusDeviceType.RdcFone:
					ret = ModbusDevice.NoDevice;
					break;
				case ModbusDeviceType.DaeTron:
					ret = ModbusDevice.Dae;
					break;
				case ModbusDeviceType.CemTron:
					ret = ModbusDevice.Cem;
					break;
				case ModbusDeviceType.Generic:
					ret = ModbusDevice.Generic;
					break;
				case ModbusDeviceType.Spectre:
					ret = ModbusDevice.Spectre;
					break;
			}
			return ret;
		}

		#region Helper methods

		#region Digital
		/// <summary>
		/// Walks digital-input records 1–32 from offset 0. For each used slot it finds or creates
		/// the device, then finds or creates the digital input with that InternalId and links it to
		/// the device.
		/// </summary>
		private static void setBmsDigitalInput(IList<SolroviaPort> ports, ModbusParameters binaryBlock, IObjectCache objectCache)
		{
			var id = 1;
			while (id <= 32)
			{
				// A record that is all unused, or one with NoDevice and data type 1, is treated as
				// an empty slot.
				if (!IsUsed(binaryBlock, id, 0, 4)
					|| (binaryBlock.GetDigitalInputDeviceType(id) == ModbusDevice.NoDevice && binaryBlock.GetDigitalInputDataType(id) == 1))
				{
					id++;
					continue;
				}
				// Re-read on every iteration so a device stored for an earlier id is matched here
				// and counted when choosing the next LogicalId.
				var devices = objectCache.GetAlveVikLookup(OpenAlveVikType.BmsDevice).Values.Cast<BmsDevice>().ToList();
				var device = findDevice(devices, binaryBlock.GetDigitalInputPortNumber(id),
					getDeviceType(binaryBlock.GetDigitalInputDeviceType(id)),
					binaryBlock.GetDigitalInputDeviceAddress(id), ports);
				if (device == null)
				{
					device = new BmsDevice();

					// The new id is one above the highest in the cache. Example: existing
					// LogicalIds 1, 2 and 5 give 6; an empty cache gives 1.
					if (devices.Count > 0)
						device.LogicalId = devices.Max(d => d.LogicalId) + 1;
					else
						device.LogicalId = 1;
					device.BmsType = BmsType.Modbus;
					var deviceModbus = (DeviceModbus) device.DeviceHardware;
					deviceModbus.PortNumber = binaryBlock.GetDigitalInputPortNumber(id);
					// Marks PortNumber as a physical port id, which findDevice then compares
					// directly with the block's port number.
					deviceModbus.PhysicalIdOfPort = true;
					deviceModbus.DeviceType = getDeviceType(binaryBlock.GetDigitalInputDeviceType(id));
					deviceModbus.Address = binaryBlock.GetDigitalInputDeviceAddress(id);
					objectCache.StoreAlveVik(device);
				}
				// Found and new devices alike are flagged as translated and re-parented to the
				// remote node.
				device.IsTranslatedObject = true;
				device.ParentId = objectCache.RemoteAddress.NodeId;

				var inputs = objectCache.GetAlveVikLookup(OpenAlveVikType.BmsInput).Values.Cast<BmsInput>().ToList();
				// SingleOrDefault throws InvalidOperationException if two digital inputs in the
				// cache share this InternalId.
				var input =
					inputs.Where(i => i.InputType == BmsInputType.Digital && i.InternalId == id)
						.SingleOrDefault();
				if (input == null)
				{
					input = new BmsInput();
					if (inputs.Count > 0)
						input.LogicalId = inputs.Max(i => i.LogicalId) + 1;
					else
						input.LogicalId = 1;
					input.InputType = BmsInputType.Digital;
					input.InternalId = id;
					objectCache.StoreAlveVik(input);
				}
				input.IsTranslatedObject = true;
				// Links by LogicalId, which ToPelnoZo later resolves through
				// ReadConfigurationData(input.ParentId).
				input.ParentId = device.LogicalId;
				var settings = input.Settings as ModbusInput;
				// If the settings are not ModbusInput, the input is still linked but keeps its old
				// point number.
				if (settings != null)
					settings.PointNumberOnDevice = binaryBlock.GetDigitalInputDataType(id);

				id++;
			}
		}

		/// <summary>
		/// Same steps as setBmsDigitalInput for ids 33–256. Record index id - 32 counts from offset
		/// 256, so id 33 reads bytes 256–259 and id 256 reads bytes 1148–1151.
		/// </summary>
		private static void setBmsDigitalInputExtended(IList<SolroviaPort> ports, ModbusParameters binaryBlock, IObjectCache objectCache)
		{
			var id = 33;
			while (id <= 256)
			{
				if (!IsUsed(binaryBlock, id - 32,
						256, 4)
					|| (binaryBlock.GetDigitalInputDeviceTypeExtended(id) == ModbusDevice.NoDevice
						&& binaryBlock.GetDigitalInputDataTypeExtended(id) == 1))
				{
					id++;
					continue;
				}
				var devices = objectCache.GetAlveVikLookup(OpenAlveVikType.BmsDevice).Values.Cast<BmsDevice>().ToList();
				var device = findDevice(devices, binaryBlock.GetDigitalInputPortNumberExtended(id),
					getDeviceType(binaryBlock.GetDigitalInputDeviceTypeExtended(id)),
					binaryBlock.GetDigitalInputDeviceAddressExtended(id), ports);
				if (device == null)
				{
					device = new BmsDevice();

					if (devices.Count > 0)
						device.LogicalId = devices.Max(d => d.LogicalId) + 1;
					else
						device.LogicalId = 1;
					device.BmsType = BmsType.Modbus;
					var deviceModbus = (DeviceModbus) device.DeviceHardware;
					deviceModbus.PortNumber = binaryBlock.GetDigitalInputPortNumberExtended(id);
					deviceModbus.PhysicalIdOfPort = true;
					deviceModbus.DeviceType = getDeviceType(binaryBlock.GetDigitalInputDeviceTypeExtended(id));
					deviceModbus.Address = binaryBlock.GetDigitalInputDeviceAddressExtended(id);
					objectCache.StoreAlveVik(device);
				}
				device.IsTranslatedObject = true;
				device.ParentId = objectCache.RemoteAddress.NodeId;

				var inputs = objectCache.GetAlveVikLookup(OpenAlveVikType.BmsInput).Values.Cast<BmsInput>().ToList();
				var input =
					inputs.Where(i => i.InputType == BmsInputType.Digital && i.InternalId == id)
						.SingleOrDefault();
				if (input == null)
				{
					input = new BmsInput();
					if (inputs.Count > 0)
						input.LogicalId = inputs.Max(i => i.LogicalId) + 1;
					else
						input.LogicalId = 1;
					input.InputType = BmsInputType.Digital;
					input.InternalId = id;
					objectCache.StoreAlveVik(input);
				}
				input.IsTranslatedObject = true;
				input.ParentId = device.LogicalId;
				var settings = input.Settings as ModbusInput;
				if (settings != null)
					settings.PointNumberOnDevice = binaryBlock.GetDigitalInputDataTypeExtended(id);

				id++;
			}
		}
		#endregion
		#region Analogue

		/// <summary>
		/// Walks analogue records 1–16 from offset 128; id 3, for example, reads bytes 136–139.
		/// This pass has no NoDevice/data-type-1 skip. A slot is dropped if no usable device can be
		/// made or if the device already has an input on the same point.
		/// </summary>
		private static void setBmsAnalogueInput(IList<SolroviaPort> ports, ModbusParameters binaryBlock, IObjectCache objectCache)
		{
			for (var id = 1; id <= 16; id++)
			{
				if (!IsUsed(binaryBlock, id, 128, 4))
					continue;
				// Cleared when the slot must be skipped after the device lookup.
				var ok = true;
				var devices = objectCache.GetAlveVikLookup(OpenAlveVikType.BmsDevice).Values.Cast<BmsDevice>().ToList();
				var inputs = objectCache.GetAlveVikLookup(OpenAlveVikType.BmsInput).Values.Cast<BmsInput>().ToList();

				var device = findDevice(devices, binaryBlock.GetAnalogueInputPortNumber(id),
					getDeviceType(binaryBlock.GetAnalogueInputDeviceType(id)),
					binaryBlock.GetAnalogueInputDeviceAddress(id), ports);
				if (device == null)
				{
					device = new BmsDevice();
					if (devices.Count > 0)
						device.LogicalId = devices.Max(d => d.LogicalId) + 1;
					else
						device.LogicalId = 1;
					device.BmsType = BmsType.Modbus;
					var deviceModbus = (DeviceModbus) device.DeviceHardware;
					deviceModbus.DeviceType = getDeviceType(binaryBlock.GetAnalogueInputDeviceType(id));
					// A new device whose type reports no analogue points is never stored. The
					// continue moves straight to the next id.
					if (deviceModbus.MaxAnaloguePoints == 0)
					{
						ok = false;
						continue;
					}
					deviceModbus.PortNumber = binaryBlock.GetAnalogueInputPortNumber(id);
					deviceModbus.PhysicalIdOfPort = true;
					deviceModbus.Address = binaryBlock.GetAnalogueInputDeviceAddress(id);
					objectCache.StoreAlveVik(device);
				}
				else
				{
					// Checks every input under the device, digital or analogue, and skips the slot
					// if any of them already uses this point number.
					foreach (var bmsInput in inputs.Where(i => i.ParentId == device.LogicalId))
					{
						var modbusInput = bmsInput.Settings as ModbusInput;
						if (modbusInput == null || modbusInput.PointNumberOnDevice != binaryBlock.GetAnalogueInputDataType(id))
							continue;
						ok = false;
						break;
					}
				}
				if (!ok)
					continue;
				device.IsTranslatedObject = true;
				device.ParentId = objectCache.RemoteAddress.NodeId;

				// The inputs list was taken before any device was stored in this iteration;
				// devices and inputs are separate lookups, so it is still current.
				var input = inputs.Where(i => i.InputType == BmsInputType.Analogue && i.InternalId == id).SingleOrDefault();

				if (input == null)
				{
					input = new BmsInput();
					if (inputs.Count > 0)
						input.LogicalId = inputs.Max(i => i.LogicalId) + 1;
					else
						input.LogicalId = 1;
					input.InputType = BmsInputType.Analogue;
					input.InternalId = id;
					objectCache.StoreAlveVik(input);
				}
				input.IsTranslatedObject = true;
				input.ParentId = device.LogicalId;
				var settings = input.Settings as ModbusInput;
				if (settings != null)
					settings.PointNumberOnDevice = binaryBlock.GetAnalogueInputDataType(id);
			}
		}

		#endregion
		#region Output

		/// <summary>
		/// Same steps as setBmsDigitalInput for digital outputs 1–16, whose records start at offset
		/// 192.
		/// </summary>
		private static void setBmsOutput(IList<SolroviaPort> ports, ModbusParameters binaryBlock, IObjectCache objectCache)
		{
			var id = 1;
			while (id <= 16)
			{
				if (!IsUsed(binaryBlock, id, 192, 4)
					|| (binaryBlock.GetDigitalOutputDeviceType(id) == ModbusDevice.NoDevice && binaryBlock.GetDigitalOutputDataType(id) == 1))
				{
					id++;
					continue;
				}
				var devices = objectCache.GetAlveVikLookup(OpenAlveVikType.BmsDevice).Values.Cast<BmsDevice>().ToList();
				var device = findDevice(devices, binaryBlock.GetDigitalOutputPortNumber(id),
					getDeviceType(binaryBlock.GetDigitalOutputDeviceType(id)),
					binaryBlock.GetDigitalOutputDeviceAddress(id), ports);
				if (device == null)
				{
					device = new BmsDevice();
					if (devices.Count > 0)
						device.LogicalId = devices.Max(d => d.LogicalId) + 1;
					else
						device.LogicalId = 1;
					device.BmsType = BmsType.Modbus;
					var deviceModbus = (DeviceModbus) device.DeviceHardware;
					deviceModbus.PortNumber = binaryBlock.GetDigitalOutputPortNumber(id);
					deviceModbus.PhysicalIdOfPort = true;
					deviceModbus.DeviceType = getDeviceType(binaryBlock.GetDigitalOutputDeviceType(id));
					deviceModbus.Address = binaryBlock.GetDigitalOutputDeviceAddress(id);
					objectCache.StoreAlveVik(device);
				}
				device.IsTranslatedObject = true;
				device.ParentId = objectCache.RemoteAddress.NodeId;

				var outputs = objectCache.GetAlveVikLookup(OpenAlveVikType.BmsOutput).Values.Cast<BmsOutput>().ToList();
				// Only digital outputs are matched, and all outputs created here are digital.
				var output =
					outputs.Where(o => o.OutputType == BmsOutputType.Digital && o.InternalId == id)
						.SingleOrDefault();

				if (output == null)
				{
					output = new BmsOutput();
					if (outputs.Count > 0)
						output.LogicalId = outputs.Max(i => i.LogicalId) + 1;
					else
						output.LogicalId = 1;
					output.OutputType = BmsOutputType.Digital;
					output.InternalId = id;
					objectCache.StoreAlveVik(output);
				}
				output.IsTranslatedObject = true;
				output.ParentId = device.LogicalId;
				var settings = output.Settings as ModbusOutput;
				if (settings != null)
					settings.PointNumberOnDevice = binaryBlock.GetDigitalOutputDataType(id);

				id++;
			}
		}

		/// <summary>
		/// Same steps for outputs 17–64. Index id - 16 counts from offset 1152, so id 17 reads
		/// bytes 1152–1155 and id 64 reads the final bytes 1340–1343.
		/// </summary>
		private static void setBmsOutputExtended(IList<SolroviaPort> ports, ModbusParameters binaryBlock, IObjectCache objectCache)
		{
			var id = 17;
			while (id <= 64)
			{
				if (!IsUsed(binaryBlock, id - 16,
					1152, 4)
					|| (binaryBlock.GetDigitalOutputDeviceTypeExtended(id) == ModbusDevice.NoDevice
						&& binaryBlock.GetDigitalOutputDataTypeExtended(id) == 1))
				{
					id++;
					continue;
				}
				var devices = objectCache.GetAlveVikLookup(OpenAlveVikType.BmsDevice).Values.Cast<BmsDevice>().ToList();
				var device = findDevice(devices, binaryBlock.GetDigitalOutputPortNumberExtended(id),
					getDeviceType(binaryBlock.GetDigitalOutputDeviceTypeExtended(id)),
					binaryBlock.GetDigitalOutputDeviceAddressExtended(id), ports);
				if (device == null)
				{
					device = new BmsDevice();
					if (devices.Count > 0)
						device.LogicalId = devices.Max(d => d.LogicalId) + 1;
					else
						device.LogicalId = 1;
					device.BmsType = BmsType.Modbus;
					var deviceModbus = (DeviceModbus) device.DeviceHardware;
					deviceModbus.PortNumber = binaryBlock.GetDigitalOutputPortNumberExtended(id);
					deviceModbus.PhysicalIdOfPort = true;
					deviceModbus.DeviceType = getDeviceType(binaryBlock.GetDigitalOutputDeviceTypeExtended(id));
					deviceModbus.Address = binaryBlock.GetDigitalOutputDeviceAddressExtended(id);
					objectCache.StoreAlveVik(device);
				}
				device.IsTranslatedObject = true;
				device.ParentId = objectCache.RemoteAddress.NodeId;

				var outputs = objectCache.GetAlveVikLookup(OpenAlveVikType.BmsOutput).Values.Cast<BmsOutput>().ToList();
				var output =
					outputs.Where(o => o.OutputType == BmsOutputType.Digital && o.InternalId == id)
						.SingleOrDefault();

				if (output == null)
				{
					output = new BmsOutput();
					if (outputs.Count > 0)
						output.LogicalId = outputs.Max(i => i.LogicalId) + 1;
					else
						output.LogicalId = 1;
					output.OutputType = BmsOutputType.Digital;
					output.InternalId = id;
					objectCache.StoreAlveVik(output);
				}
				output.IsTranslatedObject = true;
				output.ParentId = device.LogicalId;
				var settings = output.Settings as ModbusOutput;
				if (settings != null)
					settings.PointNumberOnDevice = binaryBlock.GetDigitalOutputDataTypeExtended(id);

				id++;
			}
		}
		#endregion

		/// <summary>
		/// Copies the record for a 1-based id and defers to CommonUtilities.IsUsed. Example: id 2
		/// at offset 192 with size 4 copies bytes 196–199. A range past the end of the data makes
		/// Array.Copy throw.
		/// </summary>
		private static bool IsUsed(ModbusParameters binaryBlock, int id, int offset, int recordSize)
		{
			var data = new byte[recordSize];
			Array.Copy(binaryBlock.GetBinaryData(), offset + (recordSize * (id - 1)), data, 0, recordSize);
			return CommonUtilities.IsUsed(data);
		}

		/// <summary>
		/// NoDevice and any value not listed become RdcFone.
		/// </summary>
		private static ModbusDeviceType getDeviceType(ModbusDevice type)
		{
			var ret = ModbusDeviceType.RdcFone;
			switch (type)
			{
				case ModbusDevice.NoDevice:
					ret = ModbusDeviceType.RdcFone;
					break;
				case ModbusDevice.Cem:
					ret = ModbusDeviceType.CemTron;
					break;
				case ModbusDevice.Dae:
					ret = ModbusDeviceType.DaeTron;
					break;
				case ModbusDevice.Generic:
					ret = ModbusDeviceType.Generic;
					break;
				case ModbusDevice.Spectre:
					ret = ModbusDeviceType.Spectre;
					break;
			}
			return ret;
		}

		/// <summary>
		/// Returns the first Modbus device whose port, type and address match, or null. Devices
		/// without DeviceModbus hardware are ignored.
		/// </summary>
		private static BmsDevice findDevice(IList<BmsDevice> devices, int port,
			ModbusDeviceType type, int address, IList<SolroviaPort> ports)
		{
			BmsDevice ret = null;
			foreach (var device in devices.Cast<BmsDevice>().Where(d => d.BmsType == BmsType.Modbus))
			{
				var modbus = device.DeviceHardware as DeviceModbus;
				if (modbus == null)
					continue;
				if (modbus.PhysicalIdOfPort)
				{
					// The stored PortNumber is already a physical id, so it is compared directly.
					if (modbus.PortNumber == port && modbus.DeviceType == type && modbus.Address == address)
					{
						ret = device;
						break;
					}
				}
				else
				{
					// PortNumber here is a port Id, resolved through the ports list to its
					// physical id. SingleOrDefault throws if two ports share the Id.
					var solroviaPort = ports.Where(p => p.Id == modbus.PortNumber).SingleOrDefault();
					if (solroviaPort == null || solroviaPort.PhysicalId != port || modbus.DeviceType != type || modbus.Address != address)
						continue;
					// On a match the device is rewritten in place to hold the physical id, so
					// later lookups take the direct branch above.
					modbus.PortNumber = solroviaPort.PhysicalId;
					modbus.PhysicalIdOfPort = true;
					ret = device;
					break;
				}
			}
			return ret;
		}
		#endregion

		#region IConfigurationTranslator<ObjectBase> Members


		/// <summary>
		/// ToOpenSolrovia leaves this unchanged; it decides the extended sections from the incoming
		/// block's length instead.
		/// </summary>
		public int BlockSize
		{
			get { return blockSize; }
		}

		#endregion
	}
}
