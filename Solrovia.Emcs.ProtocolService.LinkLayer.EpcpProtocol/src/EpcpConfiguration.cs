namespace Solrovia.Emcs.ProtocolService.LinkLayer.EpcpProtocol
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Reflection;
	using System.Runtime.Serialization;
	using System.Security.Permissions;

	using Solrovia.Diagnostics;
	using Solrovia.Emcs.ProtocolService.CommonProtocol;
	using Solrovia.Emcs.Translation.Zendenex.CommonUse;

	/// <summary>
	/// EPCP link settings: the device type and CPU card port announced in control messages, the
	/// retries and response timeout of acknowledged messages, and the poll periods (milliseconds).
	/// The keys in the configuration data are "Epcp" followed by the property name.
	/// </summary>
	[Serializable]
	public class EpcpConfiguration : IConfiguration, ISerializable
	{
		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public const string DeviceTypeTag = "DeviceType";
		public const string PortNumberTag = "PortNumber";
		public const string RetriesTag = "Retries";
		public const string ResponseTimeoutTag = "ResponseTimeout";
		public const string PollFrequencyConnectedTag = "PollFrequencyConnected";
		public const string PollFrequencyDisconnectedTag = "PollFrequencyDisconnected";

		private CpuCardPortDeviceType deviceType = CpuCardPortDeviceType.EnhancedCpuCardPort;
		private int portNumber = 8;
		private int retries = 3;
		private int responseTimeout = 2000;
		private int pollFrequencyConnected = 15000;
		private int pollFrequencyDisconnected = 10000;

		public EpcpConfiguration()
		{
		}

		public EpcpConfiguration(Dictionary<string, object> data)
		{
			if (data == null)
				throw new ArgumentNullException("data");

			try
			{
				object value;
				if (data.TryGetValue(Name + DeviceTypeTag, out value))
					deviceType = (CpuCardPortDeviceType)Enum.Parse(typeof(CpuCardPortDeviceType), value.ToString());
				if (data.TryGetValue(Name + PortNumberTag, out value))
					portNumber = int.Parse(value.ToString(), CultureInfo.InvariantCulture);
				if (data.TryGetValue(Name + RetriesTag, out value))
					retries = int.Parse(value.ToString(), CultureInfo.InvariantCulture);
				if (data.TryGetValue(Name + ResponseTimeoutTag, out value))
					responseTimeout = int.Parse(value.ToString(), CultureInfo.InvariantCulture);
				if (data.TryGetValue(Name + PollFrequencyConnectedTag, out value))
					pollFrequencyConnected = int.Parse(value.ToString(), CultureInfo.InvariantCulture);
				if (data.TryGetValue(Name + PollFrequencyDisconnectedTag, out value))
					pollFrequencyDisconnected = int.Parse(value.ToString(), CultureInfo.InvariantCulture);
			}
			catch (ArgumentException ex)
			{
				log.Error("Invalid EPCP configuration argument : ", ex);
			}
			catch (FormatException ex)
			{
				log.Error("Invalid EPCP configuration format : ", ex);
			}
		}

		protected EpcpConfiguration(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			deviceType = (CpuCardPortDeviceType)info.GetInt32(DeviceTypeTag);
			portNumber = info.GetInt32(PortNumberTag);
			retries = info.GetInt32(RetriesTag);
			responseTimeout = info.GetInt32(ResponseTimeoutTag);
			pollFrequencyConnected = info.GetInt32(PollFrequencyConnectedTag);
			pollFrequencyDisconnected = info.GetInt32(PollFrequencyDisconnectedTag);
		}

		public string Name
		{
			get { return "Epcp"; }
		}

		public CpuCardPortDeviceType DeviceType
		{
			get { return deviceType; }
			set { deviceType = value; }
		}

		/// <summary>
		/// CPU card port (0-63) this link stands for.
		/// </summary>
		public int PortNumber
		{
			get { return portNumber; }
			set { portNumber = value; }
		}

		public int Retries
		{
			get { return retries; }
			set { retries = value; }
		}

		public int ResponseTimeout
		{
			get { return responseTimeout; }
			set { responseTimeout = value; }
		}

		public int PollFrequencyConnected
		{
			get { return pollFrequencyConnected; }
			set { pollFrequencyConnected = value; }
		}

		public int PollFrequencyDisconnected
		{
			get { return pollFrequencyDisconnected; }
			set { pollFrequencyDisconnected = value; }
		}

		/// <summary>
		/// The address carried in control messages: the CPU card port number.
		/// </summary>
		public byte[] GetAddressBytes()
		{
			return new[] { (byte)portNumber };
		}

		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			info.AddValue(DeviceTypeTag, (int)deviceType);
			info.AddValue(PortNumberTag, portNumber);
			info.AddValue(RetriesTag, retries);
			info.AddValue(ResponseTimeoutTag, responseTimeout);
			info.AddValue(PollFrequencyConnectedTag, pollFrequencyConnected);
			info.AddValue(PollFrequencyDisconnectedTag, pollFrequencyDisconnected);
		}
	}
}
