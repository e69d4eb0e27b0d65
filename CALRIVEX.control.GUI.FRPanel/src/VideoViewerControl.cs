/*
 * Defines event argument classes that carry fire-alarm and video control requests, and a one-way
 * binding converter that maps an integer code to a WPF Visibility. The argument classes are plain
 * public fields with no checks.
 */
using System;

using System.Windows.Data;
using System.Windows;
using System.Windows.Controls;


using BRARINIA.ZENRELIA.Types;

namespace CALRIVEX.control.GUI.FRPanel
{
	#region Events
	#region FireAlarmControlEventArgs

	///<summary><c>FireAlarmControlEventArgs</c> event arguments.</summary>
	public class FireAlarmControlEventArgs : EventArgs
	{
		/// <summary>
		/// Defaults to 0 when a sender leaves it unset.
		/// </summary>
		public int unitId = 0;
		public int zone;
		public int addr;
		public eFireAlarmControls control;
	}
	#endregion
	#region VideoControlEventArgs

	///<summary><c>VideoControlEventArgs</c> event arguments.</summary>
	public class VideoControlEventArgs : EventArgs
	{
		///<summary>Video control.</summary>
		public eVideoControls control;
		///<summary>Camera identifier.</summary>
		public string cameraId;
		///<summary>Start date for playback.</summary>
		public DateTime startDate;
	}
	#endregion
	#endregion
	#region Converters
	#region VisibilityConverter
	/// <summary>Converts an <c>Integer</c> to <c>Visibility</c> for the Data Binding. </summary>
	[ValueConversion(typeof(int), typeof(Visibility))]
	public class VisibilityConverter : IValueConverter
	{
		/// <summary>Converts <c>Integer</c> to <c>Visibility</c>.</summary>
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Hidden is the result for null, non-integer values and any integer other than 1 or 2;
			// 1 gives Visible and 2 gives Collapsed.
			Visibility visibility = Visibility.Hidden;
			if (value is int)
			{
				int param = (int)value;
				if (param == 1) visibility = Visibility.Visible;
				else if (param == 2) visibility = Visibility.Collapsed;
			}
			return visibility;
		}

		/// <summary>Reverse conversion (not defined).</summary>
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Null is returned for any input, so the converter only suits one-way bindings.
			return null;
		}
	}
	#endregion
	#endregion
}
