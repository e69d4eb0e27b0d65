using System;
using System.Runtime.InteropServices;

namespace CALRIVEX.Lib.EvApi
{
    /// <summary>
    /// winmm waveOut declarations used by AudioOutControl to play the server's audio.
    /// </summary>
    internal static class Util
    {
        public const uint MM_WOM_OPEN = 0x3BB;
        public const uint MM_WOM_CLOSE = 0x3BC;
        public const uint MM_WOM_DONE = 0x3BD;

        public delegate void delegateWaveOutProc(IntPtr hwo, uint uMsg, uint dwInstance, uint dwParam1, uint dwParam2);

        [Flags]
        public enum WaveHdrFlags : uint
        {
            WHDR_DONE = 0x01,
            WHDR_PREPARED = 0x02,
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct WAVEFORMATEX
        {
            public ushort wFormatTag;
            public ushort nChannels;
            public uint nSamplesPerSec;
            public uint nAvgBytesPerSec;
            public ushort nBlockAlign;
            public ushort wBitsPerSample;
            public ushort cbSize;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct WAVEHDR
        {
            public IntPtr lpData;
            public uint dwBufferLength;
            public uint dwBytesRecorded;
            public IntPtr dwUser;
            public WaveHdrFlags dwFlags;
            public uint dwLoops;
            public IntPtr lpNext;
            public IntPtr reserved;
        }

        [DllImport("winmm.dll")]
        public static extern uint waveOutOpen(ref IntPtr hWaveOut, IntPtr deviceId, ref WAVEFORMATEX format,
            delegateWaveOutProc callback, IntPtr instance, uint flags);
        [DllImport("winmm.dll")] public static extern uint waveOutPrepareHeader(IntPtr hWaveOut, IntPtr header, uint size);
        [DllImport("winmm.dll")] public static extern uint waveOutWrite(IntPtr hWaveOut, IntPtr header, uint size);
        [DllImport("winmm.dll")] public static extern uint waveOutReset(IntPtr hWaveOut);
        [DllImport("winmm.dll")] public static extern uint waveOutClose(IntPtr hWaveOut);
    }
}
