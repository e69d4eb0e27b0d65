using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V_2_11
{
	/// <summary>Specifies the timing and audio information for a device.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public unsafe struct OutputSignalPeriod
	{
		/// <summary>The wait time until the device is actively able to generate a signal.</summary>
		/// <example>Relay will wait 10s to flip.</example>
		public ushort DelayTime;
		/// <summary>The period of time that a device will generate continous signal.</summary>
		/// <example>Relay will remain flipped continuously for 20s.</example>
		public ushort PulseWidth;
		/// <summary>
		/// The duration the signal will remain on for each RepeatTime interval.
		/// For example, a buzzer with RepeatTime=4, Pulse_width=2. Every 4s the buzz as lasts for 2s.
		/// </summary>
		public ushort RepeatTime;
		/// <summary>
		/// The period of time after which the PulseWidth elapses until the device turns off.
		/// For example, a buzzer that beeps for 8 seconds, and then stops for 4 seconds, and then
		/// continues would have a OffDelayTime of 4.
		/// </summary>
		public ushort OffDelayTime;
	}
}
