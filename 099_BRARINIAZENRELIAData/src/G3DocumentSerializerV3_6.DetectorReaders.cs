using System;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV3_6 : IDocumentSerializer
	{
		/// <summary>
		/// Load an AMD4400i from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadAMD4400i()
		{
			// The three scratch variables are shared by all keys of their type, so a key that
			// Assign does not change keeps the previous key's value.
			string value = string.Empty;
			uint value2 = 0;
			bool value3 = false;
			Data.Units.AMD4400i aMD4400i = new Data.Units.AMD4400i();
			// The loop stops at the matching end marker, at end of input (null) or at an empty
			// line, so an empty line ends the block early and any lines after it are left for the
			// caller.
			for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "AMD4400i"); array = NextLine())
			{
				if (array[0] == "NAME")
				{
					Assign(ref value, array);
					aMD4400i.Name = value;
				}
				else if (array[0] == "ID")
				{
					// ID and SEQUENCENUMBER both go through value2; each assignment reads the
					// value straight after Assign, so the sharing is harmless as long as that
					// order is kept.
					Assign(ref value2, array);
					aMD4400i.Id = value2;
				}
				else if (array[0] == "SEQUENCENUMBER")
				{
					Assign(ref value2, array);
					aMD4400i.SequenceNumber = value2;
				}
				else if (array[0] == "SDDISTC")
				{
					AssignTimeChannel(ref aMD4400i.SmokeDetectorDisableTimeChannel, array);
				}
				else if (array[0] == "ONLYHEAT")
				{
					Assign(ref value3, array);
					aMD4400i.OnlyHeatDetection = value3;
				}
				else if (array[0] == "SERIAL")
				{
					Assign(ref value, array);
					// The serial number object is filled in place from its saved text instead of
					// being replaced.
					aMD4400i.SerialNumber.FromSaveString(value);
				}
				else if (array[0] == "START")
				{
					// Only START lines are checked for a second token here; a START line with no
					// second token would throw IndexOutOfRangeException.
					if (array[1] == "APS")
					{
						// Alarm points are read into the collection the unit already owns, then
						// each one is pointed back at this unit, so Parent is only set after all
						// points have been read.
						ReadAlarmPoints(aMD4400i.GetAlarmPoints());
						foreach (Data.Units.AlarmPoint alarmPoint in aMD4400i.GetAlarmPoints())
						{
							alarmPoint.Parent = aMD4400i;
						}
					}
					else if (array[1] == "ALGORITHMDATALIST")
					{
						// ONLYHEAT has to be read before the algorithm list, since the flag
						// chooses between reading with 1 or 4 here; a later ONLYHEAT line would
						// not change a list already read.
						if (aMD4400i.OnlyHeatDetection)
						{
							ReadAlgorithmDataList(new Data.Units.AlgorithmData[1]
							{
								aMD4400i.AlgorithmData
							}, 1u, 96u);
						}
						else
						{
							ReadAlgorithmDataList(new Data.Units.AlgorithmData[1]
							{
								aMD4400i.AlgorithmData
							}, 4u, 96u);
						}
					}
				}
			}
			return aMD4400i;
		}

		/// <summary>
		/// Reads one AMD5400i block from the file until its AMD4400i-style end marker "AMD5400i" or
		/// the end of input, and returns the unit with whatever fields were present; absent keys
		/// keep the defaults of a new AMD5400i.
		/// </summary>
		private Data.Units.LoopUnit ReadAMD5400i()
		{
			string value = string.Empty;
			uint value2 = 0;
			bool value3 = false;
			Data.Units.AMD5400i aMD5400i = new Data.Units.AMD5400i();
			for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "AMD5400i"); array = NextLine())
			{
				if (array[0] == "NAME")
				{
					Assign(ref value, array);
					aMD5400i.Name = value;
				}
				else if (array[0] == "ID")
				{
					Assign(ref value2, array);
					aMD5400i.Id = value2;
				}
				else if (array[0] == "SEQUENCENUMBER")
				{
					Assign(ref value2, array);
					aMD5400i.SequenceNumber = value2;
				}
				else if (array[0] == "DETECTIONMODE")
				{
					Assign(ref value, array);
					// Enum.Parse is case-sensitive here and throws on a name that is not a member
					// of eDetectionMode, so an unknown mode aborts the whole load rather than
					// being skipped.
					aMD5400i.DetectorMode = (Types.eDetectionMode)Enum.Parse(typeof(Types.eDetectionMode), value);
				}
				else if (array[0] == "SDDISTC")
				{
					AssignTimeChannel(ref aMD5400i.SmokeDetectorDisableTimeChannel, array);
				}
				else if (array[0] == "ONLYHEAT")
				{
					Assign(ref value3, array);
					aMD5400i.OnlyHeatDetection = value3;
				}
				else if (array[0] == "SERIAL")
				{
					Assign(ref value, array);
					aMD5400i.SerialNumber.FromSaveString(value);
				}
				else if (array[0] == "START")
				{
					if (array[1] == "APS")
					{
						ReadAlarmPoints(aMD5400i.GetAlarmPoints());
						foreach (Data.Units.AlarmPoint alarmPoint in aMD5400i.GetAlarmPoints())
						{
							alarmPoint.Parent = aMD5400i;
						}
					}
					else if (array[1] == "ALGORITHMDATALIST")
					{
						// ONLYHEAT must appear before START ALGORITHMDATALIST in the file, because
						// the branch is chosen from the flag as read so far; if the flag came
						// later the list would be read with the count for the other mode.
						if (aMD5400i.OnlyHeatDetection)
						{
							// The second argument differs by mode: 1 when only heat detection is
							// on, 4 otherwise, while the last argument stays 117 for this unit
							// type.
							ReadAlgorithmDataList(new Data.Units.AlgorithmData[1]
							{
								aMD5400i.AlgorithmData
							}, 1u, 117u);
						}
						else
						{
							ReadAlgorithmDataList(new Data.Units.AlgorithmData[1]
							{
								aMD5400i.AlgorithmData
							}, 4u, 117u);
						}
					}
				}
			}
			return aMD5400i;
		}

		/// <summary>
		/// Load a MultiDetectorWithCO4402 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadCODetector()
		{
			string value = string.Empty;
			uint value2 = 0;
			bool value3 = false;
			Data.Units.MultiDetectorWithCO4402 multiDetectorWithCO = new Data.Units.MultiDetectorWithCO4402();
			// This block ends with the marker "CODETECTOR", not the class name.
			for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "CODETECTOR"); array = NextLine())
			{
				if (array[0] == "NAME")
				{
					Assign(ref value, array);
					multiDetectorWithCO.Name = value;
				}
				else if (array[0] == "ID")
				{
					Assign(ref value2, array);
					multiDetectorWithCO.Id = value2;
				}
				else if (array[0] == "SMOKEONLYREQUIRECO")
				{
					Assign(ref value3, array);
					multiDetectorWithCO.SmokeOnlyRequireCO = value3;
				}
				else if (array[0] == "START" && array[1] == "APS")
				{
					ReadAlarmPoints(multiDetectorWithCO.GetAlarmPoints());
					foreach (Data.Units.AlarmPoint alarmPoint in multiDetectorWithCO.GetAlarmPoints())
					{
						alarmPoint.Parent = multiDetectorWithCO;
					}
				}
			}
			return multiDetectorWithCO;
		}

		/// <summary>
		/// Load an OPT4401 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadOPT4401()
		{
			string value = string.Empty;
			uint value2 = 0;
			Data.Units.OPT4401 oPT = new Data.Units.OPT4401();
			for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "OPT4401"); array = NextLine())
			{
				if (array[0] == "NAME")
				{
					Assign(ref value, array);
					oPT.Name = value;
				}
				else if (array[0] == "ID")
				{
					Assign(ref value2, array);
					oPT.Id = value2;
				}
				else if (array[0] == "SERIAL")
				{
					Assign(ref value, array);
					oPT.SerialNumber.FromSaveString(value);
				}
				else if (array[0] == "START")
				{
					if (array[1] == "APS")
					{
						ReadAlarmPoints(oPT.GetAlarmPoints());
						foreach (Data.Units.AlarmPoint alarmPoint in oPT.GetAlarmPoints())
						{
							alarmPoint.Parent = oPT;
						}
					}
					else if (array[1] == "ALGORITHMDATALIST")
					{
						// OPT4401 has no heat-only mode, so the list is always read with 4, with
						// 79 as the last argument.
						ReadAlgorithmDataList(new Data.Units.AlgorithmData[1]
						{
							oPT.AlgorithmData
						}, 4u, 79u);
					}
				}
			}
			return oPT;
		}

		/// <summary>
		/// Load an OPT4401i from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadOPT4401i()
		{
			string value = string.Empty;
			uint value2 = 0;
			Data.Units.OPT4401i oPT4401i = new Data.Units.OPT4401i();
			for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "OPT4401i"); array = NextLine())
			{
				if (array[0] == "NAME")
				{
					Assign(ref value, array);
					oPT4401i.Name = value;
				}
				else if (array[0] == "ID")
				{
					Assign(ref value2, array);
					oPT4401i.Id = value2;
				}
				else if (array[0] == "SEQUENCENUMBER")
				{
					Assign(ref value2, array);
					oPT4401i.SequenceNumber = value2;
				}
				else if (array[0] == "SERIAL")
				{
					Assign(ref value, array);
					oPT4401i.SerialNumber.FromSaveString(value);
				}
				else if (array[0] == "START")
				{
					if (array[1] == "APS")
					{
						ReadAlarmPoints(oPT4401i.GetAlarmPoints());
						foreach (Data.Units.AlarmPoint alarmPoint in oPT4401i.GetAlarmPoints())
						{
							alarmPoint.Parent = oPT4401i;
						}
					}
					else if (array[1] == "ALGORITHMDATALIST")
					{
						ReadAlgorithmDataList(new Data.Units.AlgorithmData[1]
						{
							oPT4401i.AlgorithmData
						}, 4u, 112u);
					}
				}
			}
			return oPT4401i;
		}

		/// <summary>
		/// Load an OPT5401i from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadOPT5401i()
		{
			string value = string.Empty;
			uint value2 = 0;
			Data.Units.OPT5401i oPT5401i = new Data.Units.OPT5401i();
			for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "OPT5401i"); array = NextLine())
			{
				if (array[0] == "NAME")
				{
					Assign(ref value, array);
					oPT5401i.Name = value;
				}
				else if (array[0] == "ID")
				{
					Assign(ref value2, array);
					oPT5401i.Id = value2;
				}
				else if (array[0] == "SEQUENCENUMBER")
				{
					Assign(ref value2, array);
					oPT5401i.SequenceNumber = value2;
				}
				else if (array[0] == "SERIAL")
				{
					Assign(ref value, array);
					oPT5401i.SerialNumber.FromSaveString(value);
				}
				else if (array[0] == "START")
				{
					if (array[1] == "APS")
					{
						ReadAlarmPoints(oPT5401i.GetAlarmPoints());
						foreach (Data.Units.AlarmPoint alarmPoint in oPT5401i.GetAlarmPoints())
						{
							alarmPoint.Parent = oPT5401i;
						}
					}
					else if (array[1] == "ALGORITHMDATALIST")
					{
						ReadAlgorithmDataList(new Data.Units.AlgorithmData[1]
						{
							oPT5401i.AlgorithmData
						}, 4u, 121u);
					}
				}
			}
			return oPT5401i;
		}

		/// <summary>
		/// Load an ADB2330 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadADB2330()
		{
			string value = string.Empty;
			uint value2 = 0;
			bool value3 = false;
			Data.Units.ADB2330 aDB = new Data.Units.ADB2330();
			for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "ADB2330"); array = NextLine())
			{
				if (array[0] == "NAME")
				{
					Assign(ref value, array);
					aDB.Name = value;
				}
				else if (array[0] == "ID")
				{
					Assign(ref value2, array);
					aDB.Id = value2;
				}
				else if (array[0] == "START")
				{
					if (array[1] == "APS")
					{
						ReadAlarmPoints(aDB.GetAlarmPoints());
						foreach (Data.Units.AlarmPoint alarmPoint in aDB.GetAlarmPoints())
						{
							alarmPoint.Parent = aDB;
						}
					}
				}
				else if (array[0] == "EXTLED")
				{
					Assign(ref value3, array);
					aDB.UseExternalLine = value3;
				}
			}
			return aDB;
		}

		/// <summary>
		/// Load an ION2300 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadION2300()
		{
			string value = string.Empty;
			uint value2 = 0;
			Data.Units.ION2300 iON = new Data.Units.ION2300();
			for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "ION2300"); array = NextLine())
			{
				if (array[0] == "NAME")
				{
					Assign(ref value, array);
					iON.Name = value;
				}
				else if (array[0] == "ID")
				{
					Assign(ref value2, array);
					iON.Id = value2;
				}
				else if (array[0] == "START")
				{
					if (array[1] == "APS")
					{
						ReadAlarmPoints(iON.GetAlarmPoints());
						foreach (Data.Units.AlarmPoint alarmPoint in iON.GetAlarmPoints())
						{
							alarmPoint.Parent = iON;
						}
					}
					else if (array[1] == "ALGORITHMDATALIST")
					{
						// ION2300 and OPT2304 read their list with 3; the last argument is 75 and
						// 76 respectively.
						ReadAlgorithmDataList(new Data.Units.AlgorithmData[1]
						{
							iON.AlgorithmData
						}, 3u, 75u);
					}
				}
			}
			return iON;
		}

		/// <summary>
		/// Load an OPT2304 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadOPT2304()
		{
			string value = string.Empty;
			uint value2 = 0;
			Data.Units.OPT2304 oPT = new Data.Units.OPT2304();
			for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "OPT2304"); array = NextLine())
			{
				if (array[0] == "NAME")
				{
					Assign(ref value, array);
					oPT.Name = value;
				}
				else if (array[0] == "ID")
				{
					Assign(ref value2, array);
					oPT.Id = value2;
				}
				else if (array[0] == "START")
				{
					if (array[1] == "APS")
					{
						ReadAlarmPoints(oPT.GetAlarmPoints());
						foreach (Data.Units.AlarmPoint alarmPoint in oPT.GetAlarmPoints())
						{
							alarmPoint.Parent = oPT;
						}
					}
					else if (array[1] == "ALGORITHMDATALIST")
					{
						ReadAlgorithmDataList(new Data.Units.AlgorithmData[1]
						{
							oPT.AlgorithmData
						}, 3u, 76u);
					}
				}
			}
			return oPT;
		}

		/// <summary>
		/// Load an AHD3308 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadAHD3308()
		{
			string value = string.Empty;
			uint value2 = 0;
			Data.Units.AHD3308 aHD = new Data.Units.AHD3308();
			for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "AHD3308"); array = NextLine())
			{
				if (array[0] == "NAME")
				{
					Assign(ref value, array);
					aHD.Name = value;
				}
				else if (array[0] == "ID")
				{
					Assign(ref value2, array);
					aHD.Id = value2;
				}
				else if (array[0] == "START")
				{
					if (array[1] == "APS")
					{
						ReadAlarmPoints(aHD.GetAlarmPoints());
						foreach (Data.Units.AlarmPoint alarmPoint in aHD.GetAlarmPoints())
						{
							alarmPoint.Parent = aHD;
						}
					}
					else if (array[1] == "ALGORITHMDATALIST")
					{
						// AHD3308 reads its list with 1 and 3.
						ReadAlgorithmDataList(new Data.Units.AlgorithmData[1]
						{
							aHD.AlgorithmData
						}, 1u, 3u);
					}
				}
			}
			return aHD;
		}

		/// <summary>
		/// Load an AHD2340_2341 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadAHD2340_2341()
		{
			string value = string.Empty;
			uint value2 = 0;
			Data.Units.AHD2340_2341 aHD = new Data.Units.AHD2340_2341();
			for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "AHD2340_2341"); array = NextLine())
			{
				if (array[0] == "NAME")
				{
					Assign(ref value, array);
					aHD.Name = value;
				}
				else if (array[0] == "ID")
				{
					Assign(ref value2, array);
					aHD.Id = value2;
				}
				else if (array[0] == "START" && array[1] == "APS")
				{
					ReadAlarmPoints(aHD.GetAlarmPoints());
					foreach (Data.Units.AlarmPoint alarmPoint in aHD.GetAlarmPoints())
					{
						alarmPoint.Parent = aHD;
					}
				}
			}
			return aHD;
		}

		/// <summary>
		/// Load an AlarmAcknowledgeFacilityControl from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadAAFC()
		{
			string value = string.Empty;
			uint value2 = 0;
			bool value3 = false;
			Data.Units.AlarmAcknowledgeFacilityControl alarmAcknowledgeFacilityControl = new Data.Units.AlarmAcknowledgeFacilityControl();
			for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "AAFC"); array = NextLine())
			{
				if (array[0] == "NAME")
				{
					Assign(ref value, array);
					alarmAcknowledgeFacilityControl.Name = value;
				}
				else if (array[0] == "ID")
				{
					Assign(ref value2, array);
					alarmAcknowledgeFacilityControl.Id = value2;
				}
				else if (array[0] == "TYPE")
				{
					// TYPE is parsed from the raw second token with no Assign step, and Enum.Parse
					// throws on a name that is not in eAAFCType.
					alarmAcknowledgeFacilityControl.AAFCType = (Types.eAAFCType)Enum.Parse(typeof(Types.eAAFCType), array[1]);
				}
				else if (array[0] == "AAFZONE")
				{
					Assign(ref value2, array);
					alarmAcknowledgeFacilityControl.AAFCZone = value2;
				}
				else if (array[0] == "REPEATCOUNTER")
				{
					Assign(ref value2, array);
					// The stored uint is cast to int; values above int.MaxValue wrap to negative
					// numbers in this unchecked cast.
					alarmAcknowledgeFacilityControl.RepeatCounter = (int)value2;
				}
				else if (array[0] == "ABORTDELAYONHEAT")
				{
					Assign(ref value3, array);
					alarmAcknowledgeFacilityControl.AbortDelayOnHeat = value3;
				}
				else if (array[0] == "START" && array[1] == "ZONEADDRESSES")
				{
					// Exactly five entries are filled, so ZoneAddresses must hold at least five
					// elements or the index throws.
					for (int i = 0; i < 5; i++)
					{
						array = NextLine();
						alarmAcknowledgeFacilityControl.ZoneAddresses[i].Zone = uint.Parse(array[0]);
						array = NextLine();
						alarmAcknowledgeFacilityControl.ZoneAddresses[i].Address = uint.Parse(array[0]);
					}
				}
			}
			return alarmAcknowledgeFacilityControl;
		}

		/// <summary>
		/// Load an Wireless AlarmAcknowledgeFacilityControl from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadWirelessAAFC()
		{
			string value = string.Empty;
			uint value2 = 0;
			bool value3 = false;
			Data.Units.WirelessAlarmAcknowledgeFacilityControl wirelessAlarmAcknowledgeFacilityControl = new Data.Units.WirelessAlarmAcknowledgeFacilityControl();
			for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "WAAFC"); array = NextLine())
			{
				if (array[0] == "NAME")
				{
					Assign(ref value, array);
					wirelessAlarmAcknowledgeFacilityControl.Name = value;
				}
				else if (array[0] == "ID")
				{
					Assign(ref value2, array);
					wirelessAlarmAcknowledgeFacilityControl.Id = value2;
				}
				else if (array[0] == "AAFZONE")
				{
					Assign(ref value2, array);
					wirelessAlarmAcknowledgeFacilityControl.AAFCZone = value2;
				}
				else if (array[0] == "REPEATCOUNTER")
				{
					Assign(ref value2, array);
					wirelessAlarmAcknowledgeFacilityControl.RepeatCounter = (int)value2;
				}
				else if (array[0] == "ABORTDELAYONHEAT")
				{
					Assign(ref value3, array);
					wirelessAlarmAcknowledgeFacilityControl.AbortDelayOnHeat = value3;
				}
				else if (array[0] == "START" && array[1] == "ZONEADDRESSES")
				{
					// The wireless control uses the same five zone and address pairs as the wired
					// one, but has no TYPE key.
					for (int i = 0; i < 5; i++)
					{
						array = NextLine();
						wirelessAlarmAcknowledgeFacilityControl.ZoneAddresses[i].Zone = uint.Parse(array[0]);
						array = NextLine();
						wirelessAlarmAcknowledgeFacilityControl.ZoneAddresses[i].Address = uint.Parse(array[0]);
					}
				}
			}
			return wirelessAlarmAcknowledgeFacilityControl;
		}

		/// <summary>
		/// Load an AMD4300 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadAMD4300()
		{
			string value = string.Empty;
			uint value2 = 0;
			Data.Units.AMD4300 aMD = new Data.Units.AMD4300();
			for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "AMD4300"); array = NextLine())
			{
				if (array[0] == "NAME")
				{
					Assign(ref value, array);
					aMD.Name = value;
				}
				else if (array[0] == "ID")
				{
					Assign(ref value2, array);
					aMD.Id = value2;
				}
				else if (array[0] == "FUNCTIONALITY")
				{
					// FUNCTIONALITY is written straight into the unit's field by reference, and it
					// must come before START ALGORITHMDATALIST because the multi-sensor reader is
					// given its value at that point.
					Assign(ref aMD.Functionality, array);
				}
				else if (array[0] == "START")
				{
					if (array[1] == "APS")
					{
						ReadAlarmPoints(aMD.GetAlarmPoints());
						foreach (Data.Units.AlarmPoint alarmPoint in aMD.GetAlarmPoints())
						{
							alarmPoint.Parent = aMD;
						}
					}
					else if (array[1] == "ALGORITHMDATALIST")
					{
						// The smoke data goes first and the heat data second in this array.
						ReadAlgorithmDataListForMultiSensor(new Data.Units.AlgorithmData[2]
						{
							aMD.SmokeAlgorithmData,
							aMD.HeatAlgorithmData
						}, aMD.Functionality);
					}
				}
			}
			return aMD;
		}

		/// <summary>
		/// Load an MCP3333 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadMCP3333()
		{
			string value = string.Empty;
			uint value2 = 0;
			Data.Units.MCP3333 mCP = new Data.Units.MCP3333();
			for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "MCP3333"); array = NextLine())
			{
				if (array[0] == "NAME")
				{
					Assign(ref value, array);
					mCP.Name = value;
					continue;
				}
				else if (array[0] == "ID")
				{
					Assign(ref value2, array);
					mCP.Id = value2;
					continue;
				}
				else if (array[0] != "START" || !(array[1] == "APS"))
				{
					continue;
				}
				ReadAlarmPoints(mCP.GetAlarmPoints());
				foreach (Data.Units.AlarmPoint alarmPoint in mCP.GetAlarmPoints())
				{
					alarmPoint.Parent = mCP;
					// Every alarm point of a call point gets the first internal time channel as
					// its disable channel, overriding anything read for the point, so
					// _Doc.InternalTimeChannels must hold at least one element before this runs.
					alarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
				}
			}
			return mCP;
		}

		/// <summary>
		/// Load an MCP2333 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadMCP2333()
		{
			string value = string.Empty;
			uint value2 = 0;
			Data.Units.MCP2333 mCP = new Data.Units.MCP2333();
			for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "MCP2333"); array = NextLine())
			{
				if (array[0] == "NAME")
				{
					Assign(ref value, array);
					mCP.Name = value;
					continue;
				}
				else if (array[0] == "ID")
				{
					Assign(ref value2, array);
					mCP.Id = value2;
					continue;
				}
				else if (array[0] != "START" || !(array[1] == "APS"))
				{
					continue;
				}
				ReadAlarmPoints(mCP.GetAlarmPoints());
				foreach (Data.Units.AlarmPoint alarmPoint in mCP.GetAlarmPoints())
				{
					alarmPoint.Parent = mCP;
					alarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
				}
			}
			return mCP;
		}

		/// <summary>
		/// Load an MCP4433 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadMCP4333()
		{
			string value = string.Empty;
			uint value2 = 0;
			bool value3 = false;
			Data.Units.MCP4433 mCP = new Data.Units.MCP4433();
			// The end marker is "MCP4333" while the unit built is MCP4433, so files must use the
			// marker as written here.
			for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "MCP4333"); array = NextLine())
			{
				if (array[0] == "NAME")
				{
					Assign(ref value, array);
					mCP.Name = value;
					continue;
				}
				else if (array[0] == "ID")
				{
					Assign(ref value2, array);
					mCP.Id = value2;
					continue;
				}
				else if (array[0] == "SEQUENCENUMBER")
				{
					Assign(ref value2, array);
					mCP.SequenceNumber = value2;
					continue;
				}
				else if (array[0] == "MLAR")
				{
					// MLAR is stored as a plain boolean flag on the unit.
					Assign(ref value3, array);
					mCP.MLAR = value3;
					continue;
				}
				else if (array[0] == "SERIAL")
				{
					Assign(ref value, array);
					mCP.SerialNumber.FromSaveString(value);
					continue;
				}
				else if (array[0] != "START" || !(array[1] == "APS"))
				{
					continue;
				}
				ReadAlarmPoints(mCP.GetAlarmPoints());
				foreach (Data.Units.AlarmPoint alarmPoint in mCP.GetAlarmPoints())
				{
					alarmPoint.Parent = mCP;
					alarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
				}
			}
			return mCP;
		}

		/// <summary>
		/// Load an ZI12821 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadZI12821()
		{
			string value = string.Empty;
			uint value2 = 0;
			Data.Units.ZI12821 zI = new Data.Units.ZI12821();
			for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "ZI12821"); array = NextLine())
			{
				if (array[0] == "NAME")
				{
					Assign(ref value, array);
					zI.Name = value;
				}
				else if (array[0] == "ID")
				{
					Assign(ref value2, array);
					zI.Id = value2;
				}
				else if (array[0] == "START" && array[1] == "APS")
				{
					ReadAlarmPoints(zI.GetAlarmPoints());
					foreach (Data.Units.AlarmPoint alarmPoint in zI.GetAlarmPoints())
					{
						alarmPoint.Parent = zI;
					}
				}
			}
			return zI;
		}

		/// <summary>
		/// Load an SCI4370 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadSCI4370()
		{
			string value = string.Empty;
			uint value2 = 0;
			Data.Units.SCI4370 sCI = new Data.Units.SCI4370();
			for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "SCI4370"); array = NextLine())
			{
				if (array[0] == "NAME")
				{
					Assign(ref value, array);
					sCI.Name = value;
				}
				else if (array[0] == "ID")
				{
					Assign(ref value2, array);
					sCI.Id = value2;
				}
				else if (array[0] == "SEQUENCENUMBER")
				{
					Assign(ref value2, array);
					sCI.SequenceNumber = value2;
				}
			}
			return sCI;
		}

		/// <summary>
		/// Load an SCI4415 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadSCI4415()
		{
			string value = string.Empty;
			uint value2 = 0;
			Data.Units.SCI4415 sCI = new Data.Units.SCI4415();
			for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "SCI4415"); array = NextLine())
			{
				if (array[0] == "NAME")
				{
					Assign(ref value, array);
					sCI.Name = value;
				}
				else if (array[0] == "ID")
				{
					Assign(ref value2, array);
					sCI.Id = value2;
				}
				else if (array[0] == "SEQUENCENUMBER")
				{
					Assign(ref value2, array);
					sCI.SequenceNumber = value2;
				}
			}
			return sCI;
		}

		/// <summary>
		/// Load an Dalrinor_1204 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadDalrinor1204()
		{
			string value = string.Empty;
			uint value2 = 0;
			Data.Units.Dalrinor.PowerSupply1204 powerSupply = new Data.Units.Dalrinor.PowerSupply1204();
			// The power supply block ends at "DALRINOR1204" and keeps only name and id; every other
			// line is read and skipped.
			for (string[] array = NextLine(); array != null && array.Length != 0 && !CheckEnd(array, "DALRINOR1204"); array = NextLine())
			{
				if (array[0] == "NAME")
				{
					Assign(ref value, array);
					powerSupply.Name = value;
				}
				else if (array[0] == "ID")
				{
					Assign(ref value2, array);
					powerSupply.Id = value2;
				}
			}
			return powerSupply;
		}
	}
}
