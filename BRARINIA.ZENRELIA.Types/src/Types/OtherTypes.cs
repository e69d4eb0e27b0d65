/*
 * Defines small data types used across the program, most of them plain holders with formatting or
 * lookup. The one with real logic is SensorValueRecord. It decodes an 11-byte sensor reply from a
 * ByteArrayReader in one of two ways: a fixed flat byte order, or by marshalling the bytes into a
 * SensorValueRecordV2_1 struct and picking fields by the converted loop-unit type.
 * ToByteArrayWriter emits the flat field order again. Interval keeps its start no greater than its
 * end and prints its values as five-minute clock steps. NetworkRecord resolves a network type
 * through a static two-entry table.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using BRARINIA.ZENRELIA.Common;
using static BRARINIA.ZENRELIA.Common.Tools.Tools;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.Types
{
	/// <summary>
	/// Holds one loop-unit type byte per address for a fixed eight addresses. Equals and
	/// GetHashCode look only at Address, so two instances whose LoopUnitType arrays differ still
	/// compare equal.
	/// </summary>
	public class CheckLoopUnitsData
	{
		public const int NumberOfAddresses = 8;
		public byte[] Address { get; set; }
		public byte[] LoopUnitType { get; set; }
		public CheckLoopUnitsData()
		{
			Address = new byte[NumberOfAddresses];
			LoopUnitType = new byte[NumberOfAddresses];
		}
		/// <summary>
		/// The reply array becomes LoopUnitType by reference, not by copy, and its length is not
		/// checked against NumberOfAddresses. Address starts as eight zero bytes.
		/// </summary>
		public CheckLoopUnitsData(byte[] ReplyData)
		{
			Address = new byte[NumberOfAddresses];
			LoopUnitType = ReplyData;
		}
		/// <summary>
		/// Rejects null and any object whose runtime type differs, including subclasses, and traces
		/// the reason for each. Otherwise it compares the eight Address bytes in order and stops at
		/// the first mismatch.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				Trace.WriteLine("obj == null");
				return false;
			}
			if (!GetType().Equals(obj.GetType()))
			{
				Trace.WriteLine("GetType() != obj.GetType()");
				return false;
			}

			var Data = (CheckLoopUnitsData)obj;
			for (var i = 0; i < NumberOfAddresses; i++)
			{
				if (Address[i] != Data.Address[i])
					return false;
			}
			return true;
		}
		/// <summary>
		/// XORs all eight Address bytes, so the hash lies in 0..255. For example, {1, 2, 3, 0, 0,
		/// 0, 0, 0} gives 1^2^3 = 0. Equal Address arrays always give equal hashes, which keeps it
		/// consistent with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			var h = Address[0];
			for (var i = 1; i < NumberOfAddresses; i++)
				h ^= Address[i];
			return h;
		}
	}

	/// <summary>
	/// Plain data holder for one event-log entry; nothing here validates or links the fields.
	/// </summary>
	public class EventLogRecord
	{
		public eEventLogCategory Category { get; set; }
		public ushort MessageId { get; set; }
		public int Origin { get; set; }
		public byte User { get; set; }
		public ushort Zone { get; set; }
		public byte Address { get; set; }
		public DateTime TimeStamp { get; set; }
		public string Description { get; set; }
		public string UserString
		{
			get
			{
				// A User value of 255 shows as blank, and any other value shows as its decimal
				// text, so 7 becomes "7".
				return User == 255 ? string.Empty : User.ToString();
			}
		}
	}

	/// <summary>
	/// After the constructor or Assign, F is never greater than T. The fields are public, though,
	/// so direct writes can break that order. One unit equals five minutes in ToString.
	/// </summary>
	[Serializable]
	public class Interval : IComparable
	{
		public int F;
		public int T;
		public Interval(int f, int t)
		{
			// When f equals t, the else branch runs and both fields get the same value, which
			// gives a zero Width.
			if (f < t)
			{
				F = f;
				T = t;
			}
			else
			{
				F = t;
				T = f;
			}
		}
		/// <summary>
		/// Orders intervals by start only, so two intervals with the same F compare as 0 whatever
		/// their ends. Passing a non-Interval throws on the cast.
		/// </summary>
		public int CompareTo(object obj)
		{
			return F.CompareTo(((Interval)obj).F);
		}
		/// <summary>
		/// Shifts both ends by the same amount, so Width and ordering are kept. A negative offset
		/// moves the interval earlier.
		/// </summary>
		public void Move(int offset)
		{
			F += offset;
			T += offset;
		}
		/// <summary>
		/// Applies the same swap rule as the constructor, so an existing instance can be reused
		/// with its ends given in either order.
		/// </summary>
		public void Assign(int f, int t)
		{
			if (f < t)
			{
				F = f;
				T = t;
			}
			else
			{
				F = t;
				T = f;
			}
		}
		public int Width { get { return T - F; } }
		public override string ToString()
		{
			// Each unit is five minutes. F = 30, T = 42 gives 150 and 210 minutes and prints
			// "02:30 - 03:30".
			return string.Format("{0:00}:{1:00} - {2:00}:{3:00}", F * 5 / 60, F * 5 % 60, T * 5 / 60, T * 5 % 60);
		}
	}
	
	/// <summary>
	/// Describes one cable run between two numbered points and formats it through a resource
	/// pattern.
	/// </summary>
	public class NetworkSegment
	{
		public int From { get; set; }
		public int To { get; set; }
		public eCableType Type { get; set; }
		private string TypeDesc
		{
			get
			{
				// Uses the same rule as CableType.ToString: only Copper gets the copper text, and
				// any other value gets the fibre text.
				return Type == eCableType.Copper ? Resources.Copper : Resources.Fibre;
			}
		}
		public override string ToString()
		{
			// The resource pattern receives From as {0}, To as {1} and the cable text as {2}.
			return string.Format(Resources.NetworkSegmentPattern, From, To, TypeDesc);
		}
	}
	
	public class NetworkRecord
	{
		/// <summary>
		/// This fixed table is the only source Find searches, and its Name values are what ToString
		/// shows.
		/// </summary>
		public static NetworkRecord[] Records =
		{
			new NetworkRecord { Type = NetworkType.Network5040, Name = "5040" },
			new NetworkRecord { Type = NetworkType.Network5090, Name = "5090" },
		};

		public NetworkType Type { get; set; }
		public string Name { get; set; }
		public override string ToString() { return Name; }

		/// <summary>Find NetworkRecord</summary>
		/// <param name="t">item type</param>
		/// <returns>Record is found, else null</returns>
		public static NetworkRecord Find(NetworkType t)
		{
			foreach (var R in Records)
			{
				if (R.Type == t)
					return R;
			}
			return null;
		}
	}

	/// <summary>
	/// Holds one detector's readings, filled by either FromByteArrayReader or
	/// FromByteArrayReaderV2_1. Everything except InstallDate is read-only from outside. The CO
	/// fields stay 0 unless the V2_1 path decodes a 4402-type unit.
	/// </summary>
	public class SensorValueRecord
	{
		eLoopUnitType _TypeOfLoopUnit;
		int _MomentaryValueSmoke;
		int _WeeklyAverageSmoke;
		int _PerformanceFactorSmoke;
		int _MinValueSmoke;
		int _MaxValueSmoke;
		int _CurrentAlgorithmSmoke;

		int _MomentaryValueHeat;
		int _MinValueHeat;
		int _MaxValueHeat;

		int _MomentaryValueCO;
		int _WeeklyAverageCO;
		int _NumberOfMonthsLeftCO;

		int _CurrentAlgorithmHeat;

		bool _Valid;

		public eLoopUnitType TypeOfLoopUnit { get { return _TypeOfLoopUnit; } }
		public int MomentaryValueSmoke { get { return _MomentaryValueSmoke; } }
		public int WeeklyAverageSmoke { get { return _WeeklyAverageSmoke; } }
		public int PerformanceFactorSmoke { get { return _PerformanceFactorSmoke; } }
		public int MinValueSmoke { get { return _MinValueSmoke; } }
		public int MaxValueSmoke { get { return _MaxValueSmoke; } }
		public int CurrentAlgorithmSmoke { get { return _CurrentAlgorithmSmoke; } }

		public int MomentaryValueHeat { get { return _MomentaryValueHeat; } }
		public int MinValueHeat { get { return _MinValueHeat; } }
		public int MaxValueHeat { get { return _MaxValueHeat; } }

		public int MomentaryValueCO { get { return _MomentaryValueCO; } }
		public int WeeklyAverageCO { get { return _WeeklyAverageCO; } }
		public int NumberOfMonthsLeftCO { get { return _NumberOfMonthsLeftCO; } }

		public int CurrentAlgorithmHeat { get { return _CurrentAlgorithmHeat; } }

		public DateTime InstallDate { get; set; }

		public bool Valid { get { return _Valid; } }

		public SensorValueRecord()
		{
			_TypeOfLoopUnit = eLoopUnitType.None;
			_MomentaryValueSmoke = 0;
			_WeeklyAverageSmoke = 0;
			_PerformanceFactorSmoke = 0;
			_MinValueSmoke = 0;
			_MaxValueSmoke = 0;
			_CurrentAlgorithmSmoke = 0;

			_MomentaryValueHeat = 0;
			_MinValueHeat = 0;
			_MaxValueHeat = 0;

			_CurrentAlgorithmHeat = 0;

			_Valid = false;
		}
		/// <summary>
		/// Takes no CO values, so those three fields keep their default of 0.
		/// </summary>
		public SensorValueRecord(eLoopUnitType typeOfLoopUnit,
		int momentaryValueSmoke, int weeklyAverageSmoke, int performanceFactorSmoke, int minValueSmoke, int maxValueSmoke, int currentAlgorithmSmoke,
		int momentaryValueHeat, int minValueHeat, int maxValueHeat,
		int currentAlgorithmHeat,
		bool valid)
		{
			_TypeOfLoopUnit = typeOfLoopUnit;
			_MomentaryValueSmoke = momentaryValueSmoke;
			_WeeklyAverageSmoke = weeklyAverageSmoke;
			_PerformanceFactorSmoke = performanceFactorSmoke;
			_MinValueSmoke = minValueSmoke;
			_MaxValueSmoke = maxValueSmoke;
			_CurrentAlgorithmSmoke = currentAlgorithmSmoke;

			_MomentaryValueHeat = momentaryValueHeat;
			_MinValueHeat = minValueHeat;
			_MaxValueHeat = maxValueHeat;

			_CurrentAlgorithmHeat = currentAlgorithmHeat;

			_Valid = valid;
		}

		/// <summary>Convert eG3LoopUnitType to eLoopUnitType</summary>
		/// <param name="t">value to convert</param>
		/// <returns>converted value</returns>
		private static eLoopUnitType ConvertLoopUnitType(eG3LoopUnitType t)
		{
			switch (t)
			{
				case eG3LoopUnitType.Optical2312: return eLoopUnitType.Optical2312;
				case eG3LoopUnitType.Ionizing2312: return eLoopUnitType.Ionizing2312;
					
				case eG3LoopUnitType.Optical2210: return eLoopUnitType.Optical2210;
				case eG3LoopUnitType.Ionizing2210: return eLoopUnitType.Ionizing2210;

				case eG3LoopUnitType.BS_Sensor: return eLoopUnitType.None;
				case eG3LoopUnitType.BS_AU1: return eLoopUnitType.None;

				case eG3LoopUnitType.HeatSensor9910: return eLoopUnitType.HeatDetector9910;
				case eG3LoopUnitType.HeatSensor3308: return eLoopUnitType.HeatSensor3308;
				case eG3LoopUnitType.OpticalSensor9909: return eLoopUnitType.OpticalSmokeDetector9909;
				case eG3LoopUnitType.OpticalSensor3304: return eLoopUnitType.OpticalSensor4301;
				case eG3LoopUnitType.MultiSensor3316: return eLoopUnitType.MultiSensor4300;
				
				case eG3LoopUnitType.OpticalAnalogDetector4401: return eLoopUnitType.OpticalAnalogDetector4401;
				case eG3LoopUnitType.MultiAnalogDetector4400: return eLoopUnitType.MultiAnalogDetector4400;
				case eG3LoopUnitType.MultiAnalogDetectorWithCO4402: return eLoopUnitType.MultiDetectorWithCO4402;

				case eG3LoopUnitType.MultiDetector4400I: return eLoopUnitType.MultiDetector4400I;
				case eG3LoopUnitType.HeatDetector4400I:	return eLoopUnitType.HeatDetector4400I;
				
				case eG3LoopUnitType.SmokeDetector4401I: return eLoopUnitType.OPT4401I;
				case eG3LoopUnitType.SmokeDetector5401I: return eLoopUnitType.OPT5401I;
					
				case eG3LoopUnitType.MultiDetector5400I: return eLoopUnitType.MultiDetector5400I;
				case eG3LoopUnitType.MultiDetector5400I_HeatOnly: return eLoopUnitType.HeatDetector5400I;
				case eG3LoopUnitType.MultiDetector5400I_SmokeOnly: return eLoopUnitType.SmokeDetector5400I;

				default: return eLoopUnitType.None;
			}
		}

		/// <summary>
		/// Flat layout of 11 bytes in order: the type byte, six smoke bytes, three heat bytes, then
		/// the heat-algorithm byte. Each value is 0..255, and neither CO fields nor InstallDate are
		/// touched.
		/// </summary>
		public void FromByteArrayReader(ByteArrayReader R)
		{
			_TypeOfLoopUnit = ConvertLoopUnitType((eG3LoopUnitType)R.NextByte());

			_MomentaryValueSmoke = R.NextByte();
			_WeeklyAverageSmoke = R.NextByte();
			_PerformanceFactorSmoke = R.NextByte();
			_MinValueSmoke = R.NextByte();
			_MaxValueSmoke = R.NextByte();
			_CurrentAlgorithmSmoke = R.NextByte();

			_MomentaryValueHeat = R.NextByte();
			_MinValueHeat = R.NextByte();
			_MaxValueHeat = R.NextByte();

			_CurrentAlgorithmHeat = R.NextByte();

			// Bit 7 of the last byte carries the validity flag, and the remaining bits are the
			// algorithm. For example, 0x83 gives Valid true with algorithm 3, while 0x03 gives
			// Valid false with algorithm 3.
			if ((_CurrentAlgorithmHeat & 0x80) == 0x80)
			{
				_Valid = true;
				_CurrentAlgorithmHeat -= 0x80;
			}
			else
			{
				_Valid = false;
			}
		}

		/// <summary>
		/// Validity comes from the caller rather than from the data. The 11 reply bytes are laid
		/// over SensorValueRecordV2_1, whose members are read according to the converted loop-unit
		/// type. Fields the chosen case does not assign keep whatever values they had before the
		/// call.
		/// </summary>
		public void FromByteArrayReaderV2_1(ByteArrayReader R, bool fValid)
		{
			_Valid = fValid;

			var s = new SensorValueRecordV2_1(0);
			// The unmanaged buffer is sized from the struct's marshalled size, and only the first
			// 11 bytes are filled from the reply.
			var pSensor = Marshal.AllocHGlobal(Marshal.SizeOf(s));
			var b = new byte[11];
			for (var i = 0; i < 11; ++i)
				b[i] = R.NextByte();
			// Logs the raw 11 bytes as hex, so a decoded value can be checked against the wire
			// data.
			Trace.WriteLine(ToHexString(b), "Sensor information");
			Marshal.Copy(b, 0, pSensor, b.Length);
			s = (SensorValueRecordV2_1)Marshal.PtrToStructure(pSensor, s.GetType());
			Marshal.FreeHGlobal(pSensor);

			// The struct's first member supplies the detector code, and after conversion it
			// decides which overlaid view of the bytes is meaningful.
			_TypeOfLoopUnit = ConvertLoopUnitType((eG3LoopUnitType)s._TypeOfLoopUnit);

			// Each case reads the struct through the view for that detector family. Types with no
			// case, None among them, leave every reading unchanged.
			switch (_TypeOfLoopUnit)
			{
				case eLoopUnitType.Optical2312:
				case eLoopUnitType.Ionizing2312:
				case eLoopUnitType.Optical2210:
				case eLoopUnitType.Ionizing2210:
					_MomentaryValueSmoke = (int)s._ClassicDetector23xx._MomentaryValue;
					_WeeklyAverageSmoke = (int)s._ClassicDetector23xx._WeeklyAverage;
					_CurrentAlgorithmSmoke = (int)s._ClassicDetector23xx._CurrentAlgorithm;
					break;

				case eLoopUnitType.HeatDetector9910:
				case eLoopUnitType.HeatSensor3308:
					_MomentaryValueSmoke = (int)s._HeatDetector3308._MomentaryValue;
					_MinValueSmoke = (int)s._HeatDetector3308._MinValue;
					_MaxValueSmoke = (int)s._HeatDetector3308._MaxValue;
					_CurrentAlgorithmHeat = (int)s._HeatDetector3308._CurrentAlgorithm;
					break;
				
				case eLoopUnitType.OpticalSensor4301:
				case eLoopUnitType.OpticalSmokeDetector9909:
					_MomentaryValueSmoke = (int)s._SmokeDetector4301._MomentaryValue;
					_WeeklyAverageSmoke = (int)s._SmokeDetector4301._WeeklyAverage;
					_PerformanceFactorSmoke = (int)s._SmokeDetector4301._PerformanceFactor;
					_MinValueSmoke = (int)s._SmokeDetector4301._MinValue;
					_MaxValueSmoke = (int)s._SmokeDetector4301._MaxValue;
					_CurrentAlgorithmSmoke = (int)s._SmokeDetector4301._CurrentAlgorithm;
					break;

				case eLoopUnitType.OpticalAnalogDetector4401:
					_MomentaryValueSmoke = (int)s._SmokeDetector4401._MomentaryValue;
					_WeeklyAverageSmoke = (int)s._SmokeDetector4401._WeeklyAverage;
					_PerformanceFactorSmoke = (int)s._SmokeDetector4401._PerformanceFactor;
					_MinValueSmoke = (int)s._SmokeDetector4401._MinValue;
					_MaxValueSmoke = (int)s._SmokeDetector4401._MaxValue;
					_CurrentAlgorithmSmoke = (int)s._SmokeDetector4401._CurrentAlgorithm;
					break;

				case eLoopUnitType.MultiSensor4300:
					_MomentaryValueSmoke = (int)s._MultiDetector4300._MomentaryValueSmoke;
					_WeeklyAverageSmoke = (int)s._MultiDetector4300._WeeklyAverageSmoke;
					_PerformanceFactorSmoke = (int)s._MultiDetector4300._PerformanceFactorSmoke;
					_MinValueSmoke = (int)s._MultiDetector4300._MinValueSmoke;
					_MaxValueSmoke = (int)s._MultiDetector4300._MaxValueSmoke;
					_CurrentAlgorithmSmoke = (int)s._MultiDetector4300._CurrentAlgorithmSmoke;
					_MomentaryValueHeat = (int)s._MultiDetector4300._MomentaryValueHeat;
					_MinValueHeat = (int)s._MultiDetector4300._MinValueHeat;
					_MaxValueHeat = (int)s._MultiDetector4300._MaxValueHeat;
					_CurrentAlgorithmHeat = (int)s._MultiDetector4300._CurrentAlgorithmHeat;
					break;

				case eLoopUnitType.MultiAnalogDetector4400:
					_MomentaryValueSmoke = (int)s._MultiDetector4400._MomentaryValueSmoke;
					_WeeklyAverageSmoke = (int)s._MultiDetector4400._WeeklyAverageSmoke;
					_PerformanceFactorSmoke = (int)s._MultiDetector4400._PerformanceFactorSmoke;
					_MinValueSmoke = (int)s._MultiDetector4400._MinValueSmoke;
					_MaxValueSmoke = (int)s._MultiDetector4400._MaxValueSmoke;
					_CurrentAlgorithmSmoke = (int)s._MultiDetector4400._CurrentAlgorithm;
					_MomentaryValueHeat = (int)s._MultiDetector4400._MomentaryValueHeat;
					_MinValueHeat = (int)s._MultiDetector4400._MinValueHeat;
					_MaxValueHeat = (int)s._MultiDetector4400._MaxValueHeat;
					break;

				case eLoopUnitType.MultiDetectorWithCO4402:
					_MomentaryValueSmoke = (int)s._MultiDetectorWithCO4402._MomentaryValueSmoke;
					_WeeklyAverageSmoke = (int)s._MultiDetectorWithCO4402._WeeklyAverageSmoke;
					_PerformanceFactorSmoke = (int)s._MultiDetectorWithCO4402._PerformanceFactorSmoke;
					_MinValueSmoke = (int)s._MultiDetectorWithCO4402._MinValueSmoke;
					_MaxValueSmoke = (int)s._MultiDetectorWithCO4402._MaxValueSmoke;
					_MomentaryValueHeat = (int)s._MultiDetectorWithCO4402._MomentaryValueHeat;
					_MinValueHeat = (int)s._MultiDetectorWithCO4402._MinValueHeat;
					_MaxValueHeat = (int)s._MultiDetectorWithCO4402._MaxValueHeat;
					_MomentaryValueCO = (int)s._MultiDetectorWithCO4402._MomentaryValueCO;
					_WeeklyAverageCO = (int)s._MultiDetectorWithCO4402._WeeklyAverageCO;
					_NumberOfMonthsLeftCO = (int)s._MultiDetectorWithCO4402._NoOfMonthsLeft;
					break;

				case eLoopUnitType.HeatDetector4400I:
					_MomentaryValueHeat = (int)s._HeatDetector4400I._MomentaryValue;
					_MinValueHeat = (int)s._HeatDetector4400I._MinValue;
					_MaxValueHeat = (int)s._HeatDetector4400I._MaxValue;
					_CurrentAlgorithmHeat = (int)s._HeatDetector4400I._CurrentAlgorithm;
					// The year is 2000 plus the stored value, so 23 becomes 2023. An impossible
					// date, such as month 0, month 13 or 31 February, makes the DateTime
					// constructor throw, and 1 January 1970 is stored instead.
					try
					{
						InstallDate = new DateTime(2000 + s._HeatDetector4400I._InstallYear, (int)s._HeatDetector4400I._InstallMonth, (int)s._HeatDetector4400I._InstallDate);
					}
					catch
					{
						InstallDate = new DateTime(1970, 1, 1);
					}
					break;
					
				case eLoopUnitType.OPT4401I:
					_MomentaryValueSmoke = s._SmokeDetector4401i._MomentaryValue;
					_WeeklyAverageSmoke = s._SmokeDetector4401i._WeeklyAverage;
					_PerformanceFactorSmoke = s._SmokeDetector4401i._PerformanceFactor;
					_MinValueSmoke = s._SmokeDetector4401i._MinValue;
					_MaxValueSmoke = s._SmokeDetector4401i._MaxValue;
					_CurrentAlgorithmSmoke = s._SmokeDetector4401i._CurrentAlgorithm;
					try
					{
						InstallDate = new DateTime(2000 + s._SmokeDetector4401i._InstallYear, (int)s._SmokeDetector4401i._InstallMonth, (int)s._SmokeDetector4401i._InstallDate);
					}
					catch
					{
						InstallDate = new DateTime(1970, 1, 1);
					}
					break;
					
				case eLoopUnitType.MultiDetector4400I:
					_MomentaryValueSmoke = (int)s._MultiDetector4400I._MomentaryValueSmoke;
					_WeeklyAverageSmoke = (int)s._MultiDetector4400I._WeeklyAverageSmoke;
					_MinValueSmoke = (int)s._MultiDetector4400I._MinValueSmoke;
					_MaxValueSmoke = (int)s._MultiDetector4400I._MaxValueSmoke;
					_PerformanceFactorSmoke = (int)s._MultiDetector4400I._PerformanceFactorSmoke;
					// Rebuilds a three-bit algorithm number from separate bits. Bit2 = 1, Bit1 = 0
					// and Bit0 = 1 give 4 | 0 | 1 = 5.
					_CurrentAlgorithmSmoke = (int)(s._MultiDetector4400I._CurrentAlgorithmBit2 << 2 | s._MultiDetector4400I._CurrentAlgorithmBit1 << 1 | s._MultiDetector4400I._CurrentAlgorithmBit0);
					_MomentaryValueHeat = (int)s._MultiDetector4400I._MomentaryValueHeat;
					_MinValueHeat = (int)s._MultiDetector4400I._MinValueHeat;
					_MaxValueHeat = (int)s._MultiDetector4400I._MaxValueHeat;
					try
					{
						InstallDate = new DateTime(2000 + s._MultiDetector4400I._InstallYear, (int)s._MultiDetector4400I._InstallMonth, (int)s._MultiDetector4400I._InstallDate);
					}
					catch
					{
						InstallDate = new DateTime(1970, 1, 1);
					}
					break;

				case eLoopUnitType.OPT5401I:
					_MomentaryValueSmoke = s._SmokeDetector5401i._MomentaryValue;
					_WeeklyAverageSmoke = s._SmokeDetector5401i._WeeklyAverage;
					_PerformanceFactorSmoke = s._SmokeDetector5401i._PerformanceFactor;
					_MinValueSmoke = s._SmokeDetector5401i._MinValue;
					_MaxValueSmoke = s._SmokeDetector5401i._MaxValue;
					_CurrentAlgorithmSmoke = s._SmokeDetector5401i._CurrentAlgorithm;
					try
					{
						InstallDate = new DateTime(2000 + s._SmokeDetector5401i._InstallYear, (int)s._SmokeDetector5401i._InstallMonth, (int)s._SmokeDetector5401i._InstallDate);
					}
					catch
					{
						InstallDate = new DateTime(1970, 1, 1);
					}
					break;

				// All three 5400I variants decode from the same struct view, so the heat-only and
				// smoke-only units also get both smoke and heat fields filled.
				case eLoopUnitType.MultiDetector5400I:
				case eLoopUnitType.HeatDetector5400I:
				case eLoopUnitType.SmokeDetector5400I:
					_MomentaryValueSmoke = (int)s._MultiDetector5400I._MomentaryValueSmoke;
					_WeeklyAverageSmoke = (int)s._MultiDetector5400I._WeeklyAverageSmoke;
					_MinValueSmoke = (int)s._MultiDetector5400I._MinValueSmoke;
					_MaxValueSmoke = (int)s._MultiDetector5400I._MaxValueSmoke;
					_PerformanceFactorSmoke = (int)s._MultiDetector5400I._PerformanceFactorSmoke;
					// Same three-bit assembly as the 4400I case. For example, bits 0, 1, 1 give 0
					// | 2 | 1 = 3.
					_CurrentAlgorithmSmoke = (int)(s._MultiDetector5400I._CurrentAlgorithmBit2 << 2 | s._MultiDetector5400I._CurrentAlgorithmBit1 << 1 | s._MultiDetector5400I._CurrentAlgorithmBit0);
					// Ten is subtracted from each raw heat value of this family, so a raw 35 is
					// stored as 25, and a raw value below 10 becomes negative.
					_MomentaryValueHeat = (int)s._MultiDetector5400I._MomentaryValueHeat - 10;
					_MinValueHeat = (int)s._MultiDetector5400I._MinValueHeat - 10;
					_MaxValueHeat = (int)s._MultiDetector5400I._MaxValueHeat - 10;
					try
					{
						InstallDate = new DateTime(2000 + s._MultiDetector5400I._InstallYear, (int)s._MultiDetector5400I._InstallMonth, (int)s._MultiDetector5400I._InstallDate);
					}
					catch
					{
						InstallDate = new DateTime(1970, 1, 1);
					}
					break;
			}
		}

		/// <summary>
		/// Writes 11 bytes in the same order FromByteArrayReader reads. Each int is cast to byte,
		/// so only its low 8 bits survive; 300 is written as 44. CO readings and InstallDate are
		/// not written.
		/// </summary>
		public void ToByteArrayWriter(ExpandableByteArrayWriter W)
		{
			W.NextByte = (byte)_TypeOfLoopUnit;

			W.NextByte = (byte)_MomentaryValueSmoke;
			W.NextByte = (byte)_WeeklyAverageSmoke;
			W.NextByte = (byte)_PerformanceFactorSmoke;
			W.NextByte = (byte)_MinValueSmoke;
			W.NextByte = (byte)_MaxValueSmoke;
			W.NextByte = (byte)_CurrentAlgorithmSmoke;

			W.NextByte = (byte)_MomentaryValueHeat;
			W.NextByte = (byte)_MinValueHeat;
			W.NextByte = (byte)_MaxValueHeat;

			// The Valid flag is folded back into bit 7 here, as FromByteArrayReader expects.
			W.NextByte = (byte)(_CurrentAlgorithmHeat | (_Valid ? 0x80 : 0));
		}
	}
}
