using System;
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD
{
	/// <summary>
	/// Copies a memory image of a control unit into the marshalled struct T.
	/// </summary>
	internal static class EventLogImage
	{
		public static T FromBytes<T>(byte[] data) where T : struct
		{
			int size = Marshal.SizeOf(typeof(T));
			byte[] image = new byte[size];
			Array.Copy(data, image, Math.Min(size, data.Length));
			GCHandle handle = GCHandle.Alloc(image, GCHandleType.Pinned);
			try
			{
				return (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
			}
			finally
			{
				handle.Free();
			}
		}
	}
}

namespace BRARINIA.ZENRELIA.SSD.G3.V3
{
	/// <summary>
	/// The event log memory of a G3 control unit: three ring buffers (an 18 byte header and 999
	/// messages of 20 bytes each) one after the other, then the CRC16 of all of them.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct Log
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 19998)]
		public byte[] GeneralLog;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 19998)]
		public byte[] AlarmLog;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 19998)]
		public byte[] InterlockingLog;
		public ushort Checksum;

		public static Log FromBytes(byte[] data) => EventLogImage.FromBytes<Log>(data);
	}
}

namespace BRARINIA.ZENRELIA.SSD.G3.V7
{
	/// <summary>
	/// The event log memory of a web server unit: general (38 byte messages), alarm (41) and
	/// interlocking (40) ring buffers of 999 messages, each behind an 18 byte header; no checksum.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct WebEventLog
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 37980)]
		public byte[] GeneralLog;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 40977)]
		public byte[] AlarmLog;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 39978)]
		public byte[] InterlockingLog;

		public static WebEventLog FromBytes(byte[] data) => EventLogImage.FromBytes<WebEventLog>(data);
	}

	/// <summary>
	/// The event log memory of an Austrian G3 control unit: a general log of 999 and an alarm log
	/// of 2000 messages of 20 bytes, each behind an 18 byte header, then the CRC16 of both.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct AustrianLog
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 19998)]
		public byte[] GeneralLog;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 40018)]
		public byte[] AlarmLog;
		public ushort Checksum;

		public static AustrianLog FromBytes(byte[] data) => EventLogImage.FromBytes<AustrianLog>(data);
	}
}

namespace BRARINIA.ZENRELIA.SSD.System128.V7
{
	/// <summary>
	/// The event log memory of an EBL128 control unit: three ring buffers of 500 messages of 20
	/// bytes, each behind an 18 byte header, then the CRC16 of all of them.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct Log
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10018)]
		public byte[] GeneralLog;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10018)]
		public byte[] AlarmLog;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10018)]
		public byte[] InterlockingLog;
		public ushort Checksum;

		public static Log FromBytes(byte[] data) => EventLogImage.FromBytes<Log>(data);
	}
}
