/*
 * Byte-packed structs mirroring a native record-file entry; the search callback copies one from an
 * unmanaged pointer with Marshal.PtrToStructure and formats its channel, dates, times, video type
 * and audio flag into text.
 */
using System;
using System.Runtime.InteropServices;
 
namespace CALRIVEX.control.Lib.RT416Control
{
	/// <summary>
	/// Pack=1 removes padding, so this takes 4 bytes: 2 for year, 1 each for month and date.
	/// </summary>
	[StructLayout(LayoutKind.Sequential,Pack=1)]
	public struct DATE_STRUCT
	{
		public UInt16 year;
		public sbyte month;
		public sbyte date;
	};


	[StructLayout(LayoutKind.Sequential,Pack=1)]
	public struct TIME_STRUCT
	{
		public sbyte hour;
		public sbyte minute;
		public sbyte second;
		public sbyte reserved;
	};


	[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Ansi,Pack=1)]
	public struct RECORD_FILE_INFO
	{
		public uint FileID;
		public int disk;
		public sbyte channel;
		public sbyte has_audio;
		public UInt16 video_type;
		public UInt16 video_quality;
		public DATE_STRUCT start_date;
		public TIME_STRUCT start_time;
		public DATE_STRUCT end_date;
		public TIME_STRUCT end_time;
		public uint file_length;
		public sbyte frame_rate;
		public sbyte video_format;
		public sbyte resolution;
		/// <summary>
		/// The seven sbytes are stored inline in the struct, not behind a pointer.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=7)]
		public sbyte[] macaddr;
	};	
}
