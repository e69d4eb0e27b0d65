namespace Solrovia.Emcs.ProtocolService.LinkLayer.EpcpProtocol
{
	using System;

	using Solrovia.Emcs.Translation.Zendenex.CommonUse;

	/// <summary>
	/// EPCP control message (polls, poll responses, acknowledgements). Body: device type, mode
	/// (GmsMode for a GMS, CpuCardMode otherwise), address length and address bytes.
	/// </summary>
	[Serializable]
	class EpcpControlMessage : EpcpMessage
	{
		private readonly CpuCardPortDeviceType deviceType;
		private readonly int mode;
		private readonly byte[] address;

		public EpcpControlMessage(CpuCardPortDeviceType deviceType, int mode, byte[] address)
		{
			this.deviceType = deviceType;
			this.mode = mode;
			this.address = address ?? new byte[0];
			messageBuffer = new byte[3 + this.address.Length];
			messageBuffer[0] = (byte)deviceType;
			messageBuffer[1] = (byte)mode;
			messageBuffer[2] = (byte)this.address.Length;
			this.address.CopyTo(messageBuffer, 3);
		}

		/// <summary>
		/// Parses one whole frame; throws on a bad start, body or CRC.
		/// </summary>
		public EpcpControlMessage(byte[] frame)
		{
			int index = ParseHeader(frame);
			int start = UseGuardCharacter ? 1 : 0;
			deviceType = (CpuCardPortDeviceType)frame[index];
			mode = frame[index + 1];
			address = new byte[frame[index + 2]];
			Buffer.BlockCopy(frame, index + 3, address, 0, address.Length);
			messageBuffer = new byte[3 + address.Length];
			Buffer.BlockCopy(frame, index, messageBuffer, 0, messageBuffer.Length);
			CheckCrc(frame, start, index + messageBuffer.Length);
		}

		public CpuCardPortDeviceType DeviceType
		{
			get { return deviceType; }
		}

		public int Mode
		{
			get { return mode; }
		}

		public byte[] GetAddress()
		{
			return address;
		}

		/// <summary>
		/// True when the sender is the active (not the backup) station.
		/// </summary>
		public bool IsActive
		{
			get
			{
				if (deviceType == CpuCardPortDeviceType.GMS)
					return ((GmsMode)mode == GmsMode.Active) || ((GmsMode)mode == GmsMode.Remote);
				return (CpuCardMode)mode != CpuCardMode.Backup;
			}
		}

		public override object Clone()
		{
			return MemberwiseClone();
		}

		/// <summary>
		/// Frame length of the control message starting at frame[0], or -1 while bytes are missing.
		/// </summary>
		internal static int GetFrameLength(byte[] data, int bodyStart)
		{
			if (bodyStart + 3 > data.Length)
				return -1;
			int length = bodyStart + 3 + data[bodyStart + 2] + 2;
			return length <= data.Length ? length : -1;
		}
	}
}
