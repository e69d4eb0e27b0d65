/*
 * Reads the saved-document blocks for a set of loop unit kinds, with one private method for each
 * kind. Each method creates a fresh unit and takes token arrays from NextLine until the input runs
 * out, an empty array arrives, or CheckEnd matches that kind's end tag. The first token picks the
 * field, and Assign, a parse or FromSaveString fills it; any key that is not tested is read and
 * dropped. A START line hands the same line stream to ReadAlarmPoints or an algorithm-data reader,
 * and the outer loop carries on from wherever that reader stopped. The unit is returned as a
 * LoopUnit whether or not the end tag was reached.
 */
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
			string strValue = string.Empty;
			uint uintValue = 0;
			bool boolValue = false;
			Data.Units.AMD4400i lu = new Data.Units.AMD4400i();
			// The loop exits on null (end of input), on an empty token array, or when CheckEnd
			// sees the AMD4400i end tag. Every branch below reads line[0] first, so the
			// empty-array test has to come before any of them.
			for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "AMD4400i"); line = NextLine())
			{
				if (line[0] == "NAME")
				{
					Assign(ref strValue, line);
					lu.Name = strValue;
				}
				else if (line[0] == "ID")
				{
					// ID and SEQUENCENUMBER both go through uintValue; each assignment reads the
					// value straight after Assign, so the sharing is harmless as long as that
					// order is kept.
					Assign(ref uintValue, line);
					lu.Id = uintValue;
				}
				else if (line[0] == "SEQUENCENUMBER")
				{
					Assign(ref uintValue, line);
					lu.SequenceNumber = uintValue;
				}
				else if (line[0] == "SDDISTC")
				{
					// SDDISTC goes into the unit's SmokeDetectorDisableTimeChannel field by ref,
					// so AssignTimeChannel alone decides how the token becomes a channel; no
					// scratch variable is involved.
					AssignTimeChannel(ref lu.SmokeDetectorDisableTimeChannel, line);
				}
				else if (line[0] == "ONLYHEAT")
				{
					// The ALGORITHMDATALIST branch reads OnlyHeatDetection again, so ONLYHEAT only
					// changes that branch's first argument when it appears in the file before the
					// algorithm data block.
					Assign(ref boolValue, line);
					lu.OnlyHeatDetection = boolValue;
				}
				else if (line[0] == "SERIAL")
				{
					Assign(ref strValue, line);
					// The serial text goes to FromSaveString on the SerialNumber object the unit
					// already holds; the property itself is never reassigned here.
					lu.SerialNumber.FromSaveString(strValue);
				}
				else if (line[0] == "START")
				{
					// A START line opens a nested block. The reader called below takes its lines
					// from the same NextLine stream, so when it returns, the next outer iteration
					// begins after the last line it consumed. A START with any other second token
					// is ignored.
					if (line[1] == "APS")
					{
						// ReadAlarmPoints fills the collection the unit exposes. The loop that
						// follows sets Parent to lu on every point in it, so each point links back
						// to the unit that owns it.
						ReadAlarmPoints(lu.GetAlarmPoints());
						foreach (Data.Units.AlarmPoint alarmPoint in lu.GetAlarmPoints())
						{
							alarmPoint.Parent = lu;
						}
					}
					else if (line[1] == "ALGORITHMDATALIST")
					{
						// The single AlgorithmData is wrapped in a one-element array to fit the
						// list reader's signature. The first number is 1 when OnlyHeatDetection is
						// true and 4 when it is false, and 96 is passed in both cases.
						if (lu.OnlyHeatDetection)
						{
							ReadAlgorithmDataList(new Data.Units.AlgorithmData[1]
							{
								lu.AlgorithmData
							}, 1u, 96u);
						}
						else
						{
							ReadAlgorithmDataList(new Data.Units.AlgorithmData[1]
							{
								lu.AlgorithmData
							}, 4u, 96u);
						}
					}
				}
			}
			// Reached whether the end tag matched or the input stopped early, so a truncated block
			// yields a unit whose unread fields keep whatever the constructor gave them.
			return lu;
		}

		/// <summary>
		/// Reads an AMD5400i block the same way as ReadAMD4400i, adds a DETECTIONMODE key, and
		/// passes 117 in place of 96 as the last algorithm-list argument.
		/// </summary>
		private Data.Units.LoopUnit ReadAMD5400i()
		{
			string strValue = string.Empty;
			uint uintValue = 0;
			bool boolValue = false;
			Data.Units.AMD5400i lu = new Data.Units.AMD5400i();
			for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "AMD5400i"); line = NextLine())
			{
				if (line[0] == "NAME")
				{
					Assign(ref strValue, line);
					lu.Name = strValue;
				}
				else if (line[0] == "ID")
				{
					Assign(ref uintValue, line);
					lu.Id = uintValue;
				}
				else if (line[0] == "SEQUENCENUMBER")
				{
					Assign(ref uintValue, line);
					lu.SequenceNumber = uintValue;
				}
				else if (line[0] == "DETECTIONMODE")
				{
					Assign(ref strValue, line);
					// Enum.Parse matches the token against eDetectionMode member names
					// case-sensitively and throws ArgumentException for an unknown name. A numeric
					// string is taken as the underlying value even if no member has that value.
					lu.DetectorMode = (Types.eDetectionMode)Enum.Parse(typeof(Types.eDetectionMode), strValue);
				}
				else if (line[0] == "SDDISTC")
				{
					AssignTimeChannel(ref lu.SmokeDetectorDisableTimeChannel, line);
				}
				else if (line[0] == "ONLYHEAT")
				{
					Assign(ref boolValue, line);
					lu.OnlyHeatDetection = boolValue;
				}
				else if (line[0] == "SERIAL")
				{
					Assign(ref strValue, line);
					lu.SerialNumber.FromSaveString(strValue);
				}
				else if (line[0] == "START")
				{
					if (line[1] == "APS")
					{
						ReadAlarmPoints(lu.GetAlarmPoints());
						foreach (Data.Units.AlarmPoint alarmPoint in lu.GetAlarmPoints())
						{
							alarmPoint.Parent = lu;
						}
					}
					else if (line[1] == "ALGORITHMDATALIST")
					{
						// As in ReadAMD4400i, the value of OnlyHeatDetection when this block
						// starts picks 1 (true) or 4 (false) as the first argument, with 117 as
						// the second.
						if (lu.OnlyHeatDetection)
						{
							ReadAlgorithmDataList(new Data.Units.AlgorithmData[1]
							{
								lu.AlgorithmData
							}, 1u, 117u);
						}
						else
						{
							ReadAlgorithmDataList(new Data.Units.AlgorithmData[1]
							{
								lu.AlgorithmData
							}, 4u, 117u);
						}
					}
				}
			}
			return lu;
		}

		/// <summary>
		/// Load a MultiDetectorWithCO4402 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadCODetector()
		{
			string strValue = string.Empty;
			uint uintValue = 0;
			bool boolValue = false;
			Data.Units.MultiDetectorWithCO4402 multiDetectorWithCO = new Data.Units.MultiDetectorWithCO4402();
			// The CO detector block ends at the CODETECTOR tag. It has no serial, sequence number
			// or algorithm data, so only NAME, ID, SMOKEONLYREQUIRECO and the alarm point block
			// are kept.
			for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "CODETECTOR"); line = NextLine())
			{
				if (line[0] == "NAME")
				{
					Assign(ref strValue, line);
					multiDetectorWithCO.Name = strValue;
				}
				else if (line[0] == "ID")
				{
					Assign(ref uintValue, line);
					multiDetectorWithCO.Id = uintValue;
				}
				else if (line[0] == "SMOKEONLYREQUIRECO")
				{
					Assign(ref boolValue, line);
					multiDetectorWithCO.SmokeOnlyRequireCO = boolValue;
				}
				else if (line[0] == "START" && line[1] == "APS")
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
			string strValue = string.Empty;
			uint uintValue = 0;
			Data.Units.OPT4401 lu = new Data.Units.OPT4401();
			// OPT4401 reads no SEQUENCENUMBER. Its algorithm data list is read with 4 and 79
			// regardless of any other key.
			for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "OPT4401"); line = NextLine())
			{
				if (line[0] == "NAME")
				{
					Assign(ref strValue, line);
					lu.Name = strValue;
				}
				else if (line[0] == "ID")
				{
					Assign(ref uintValue, line);
					lu.Id = uintValue;
				}
				else if (line[0] == "SERIAL")
				{
					Assign(ref strValue, line);
					lu.SerialNumber.FromSaveString(strValue);
				}
				else if (line[0] == "START")
				{
					if (line[1] == "APS")
					{
						ReadAlarmPoints(lu.GetAlarmPoints());
						foreach (Data.Units.AlarmPoint alarmPoint in lu.GetAlarmPoints())
						{
							alarmPoint.Parent = lu;
						}
					}
					else if (line[1] == "ALGORITHMDATALIST")
					{
						ReadAlgorithmDataList(new Data.Units.AlgorithmData[1]
						{
							lu.AlgorithmData
						}, 4u, 79u);
					}
				}
			}
			return lu;
		}

		/// <summary>
		/// Load an OPT4401i from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadOPT4401i()
		{
			string strValue = string.Empty;
			uint uintValue = 0;
			Data.Units.OPT4401i lu = new Data.Units.OPT4401i();
			// Same layout as ReadOPT4401 with SEQUENCENUMBER added; the algorithm list gets 4 and
			// 112.
			for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "OPT4401i"); line = NextLine())
			{
				if (line[0] == "NAME")
				{
					Assign(ref strValue, line);
					lu.Name = strValue;
				}
				else if (line[0] == "ID")
				{
					Assign(ref uintValue, line);
					lu.Id = uintValue;
				}
				else if (line[0] == "SEQUENCENUMBER")
				{
					Assign(ref uintValue, line);
					lu.SequenceNumber = uintValue;
				}
				else if (line[0] == "SERIAL")
				{
					Assign(ref strValue, line);
					lu.SerialNumber.FromSaveString(strValue);
				}
				else if (line[0] == "START")
				{
					if (line[1] == "APS")
					{
						ReadAlarmPoints(lu.GetAlarmPoints());
						foreach (Data.Units.AlarmPoint alarmPoint in lu.GetAlarmPoints())
						{
							alarmPoint.Parent = lu;
						}
					}
					else if (line[1] == "ALGORITHMDATALIST")
					{
						ReadAlgorithmDataList(new Data.Units.AlgorithmData[1]
						{
							lu.AlgorithmData
						}, 4u, 112u);
					}
				}
			}
			return lu;
		}

		/// <summary>
		/// Load an OPT5401i from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadOPT5401i()
		{
			string strValue = string.Empty;
			uint uintValue = 0;
			Data.Units.OPT5401i lu = new Data.Units.OPT5401i();
			// Same layout as ReadOPT4401i, ending at the OPT5401i tag, with 121 as the second
			// algorithm-list argument.
			for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "OPT5401i"); line = NextLine())
			{
				if (line[0] == "NAME")
				{
					Assign(ref strValue, line);
					lu.Name = strValue;
				}
				else if (line[0] == "ID")
				{
					Assign(ref uintValue, line);
					lu.Id = uintValue;
				}
				else if (line[0] == "SEQUENCENUMBER")
				{
					Assign(ref uintValue, line);
					lu.SequenceNumber = uintValue;
				}
				else if (line[0] == "SERIAL")
				{
					Assign(ref strValue, line);
					lu.SerialNumber.FromSaveString(strValue);
				}
				else if (line[0] == "START")
				{
					if (line[1] == "APS")
					{
						ReadAlarmPoints(lu.GetAlarmPoints());
						foreach (Data.Units.AlarmPoint alarmPoint in lu.GetAlarmPoints())
						{
							alarmPoint.Parent = lu;
						}
					}
					else if (line[1] == "ALGORITHMDATALIST")
					{
						ReadAlgorithmDataList(new Data.Units.AlgorithmData[1]
						{
							lu.AlgorithmData
						}, 4u, 121u);
					}
				}
			}
			return lu;
		}

		/// <summary>
		/// Load an ADB2330 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadADB2330()
		{
			string strValue = string.Empty;
			uint uintValue = 0;
			bool boolValue = false;
			Data.Units.ADB2330 lu = new Data.Units.ADB2330();
			// ADB2330 has no algorithm data block. Apart from name, id and alarm points, it reads
			// only EXTLED, which sets UseExternalLine.
			for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "ADB2330"); line = NextLine())
			{
				if (line[0] == "NAME")
				{
					Assign(ref strValue, line);
					lu.Name = strValue;
				}
				else if (line[0] == "ID")
				{
					Assign(ref uintValue, line);
					lu.Id = uintValue;
				}
				else if (line[0] == "START")
				{
					if (line[1] == "APS")
					{
						ReadAlarmPoints(lu.GetAlarmPoints());
						foreach (Data.Units.AlarmPoint alarmPoint in lu.GetAlarmPoints())
						{
							alarmPoint.Parent = lu;
						}
					}
				}
				else if (line[0] == "EXTLED")
				{
					// EXTLED is tested after START, but the two keys never collide, so the order
					// of these branches does not matter here.
					Assign(ref boolValue, line);
					lu.UseExternalLine = boolValue;
				}
			}
			return lu;
		}

		/// <summary>
		/// Load an ION2300 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadION2300()
		{
			string strValue = string.Empty;
			uint uintValue = 0;
			Data.Units.ION2300 lu = new Data.Units.ION2300();
			// ION2300 passes 3 and 75 to the algorithm list reader. OPT2304 below uses the same
			// layout with 3 and 76.
			for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "ION2300"); line = NextLine())
			{
				if (line[0] == "NAME")
				{
					Assign(ref strValue, line);
					lu.Name = strValue;
				}
				else if (line[0] == "ID")
				{
					Assign(ref uintValue, line);
					lu.Id = uintValue;
				}
				else if (line[0] == "START")
				{
					if (line[1] == "APS")
					{
						ReadAlarmPoints(lu.GetAlarmPoints());
						foreach (Data.Units.AlarmPoint alarmPoint in lu.GetAlarmPoints())
						{
							alarmPoint.Parent = lu;
						}
					}
					else if (line[1] == "ALGORITHMDATALIST")
					{
						ReadAlgorithmDataList(new Data.Units.AlgorithmData[1]
						{
							lu.AlgorithmData
						}, 3u, 75u);
					}
				}
			}
			return lu;
		}

		/// <summary>
		/// Load an OPT2304 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadOPT2304()
		{
			string strValue = string.Empty;
			uint uintValue = 0;
			Data.Units.OPT2304 lu = new Data.Units.OPT2304();
			// Same flow as ReadION2300, ending at the OPT2304 tag.
			for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "OPT2304"); line = NextLine())
			{
				if (line[0] == "NAME")
				{
					Assign(ref strValue, line);
					lu.Name = strValue;
				}
				else if (line[0] == "ID")
				{
					Assign(ref uintValue, line);
					lu.Id = uintValue;
				}
				else if (line[0] == "START")
				{
					if (line[1] == "APS")
					{
						ReadAlarmPoints(lu.GetAlarmPoints());
						foreach (Data.Units.AlarmPoint alarmPoint in lu.GetAlarmPoints())
						{
							alarmPoint.Parent = lu;
						}
					}
					else if (line[1] == "ALGORITHMDATALIST")
					{
						ReadAlgorithmDataList(new Data.Units.AlgorithmData[1]
						{
							lu.AlgorithmData
						}, 3u, 76u);
					}
				}
			}
			return lu;
		}

		/// <summary>
		/// Load an AHD3308 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadAHD3308()
		{
			string strValue = string.Empty;
			uint uintValue = 0;
			Data.Units.AHD3308 lu = new Data.Units.AHD3308();
			// AHD3308 passes 1 and 3 to the algorithm list reader and keeps only name and id
			// besides that block and the alarm points.
			for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "AHD3308"); line = NextLine())
			{
				if (line[0] == "NAME")
				{
					Assign(ref strValue, line);
					lu.Name = strValue;
				}
				else if (line[0] == "ID")
				{
					Assign(ref uintValue, line);
					lu.Id = uintValue;
				}
				else if (line[0] == "START")
				{
					if (line[1] == "APS")
					{
						ReadAlarmPoints(lu.GetAlarmPoints());
						foreach (Data.Units.AlarmPoint alarmPoint in lu.GetAlarmPoints())
						{
							alarmPoint.Parent = lu;
						}
					}
					else if (line[1] == "ALGORITHMDATALIST")
					{
						ReadAlgorithmDataList(new Data.Units.AlgorithmData[1]
						{
							lu.AlgorithmData
						}, 1u, 3u);
					}
				}
			}
			return lu;
		}

		/// <summary>
		/// Load an AHD2340_2341 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadAHD2340_2341()
		{
			string strValue = string.Empty;
			uint uintValue = 0;
			Data.Units.AHD2340_2341 lu = new Data.Units.AHD2340_2341();
			// Only name, id and the alarm point block are read; this unit has no algorithm data.
			for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "AHD2340_2341"); line = NextLine())
			{
				if (line[0] == "NAME")
				{
					Assign(ref strValue, line);
					lu.Name = strValue;
				}
				else if (line[0] == "ID")
				{
					Assign(ref uintValue, line);
					lu.Id = uintValue;
				}
				else if (line[0] == "START" && line[1] == "APS")
				{
					ReadAlarmPoints(lu.GetAlarmPoints());
					foreach (Data.Units.AlarmPoint alarmPoint in lu.GetAlarmPoints())
					{
						alarmPoint.Parent = lu;
					}
				}
			}
			return lu;
		}

		/// <summary>
		/// Load an AlarmAcknowledgeFacilityControl from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadAAFC()
		{
			string strValue = string.Empty;
			uint uintValue = 0;
			bool boolValue = false;
			Data.Units.AlarmAcknowledgeFacilityControl alarmAcknowledgeFacilityControl = new Data.Units.AlarmAcknowledgeFacilityControl();
			// The acknowledge control has no alarm points or algorithm data. Its only nested block
			// is ZONEADDRESSES, which is read inline below instead of by a helper.
			for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "AAFC"); line = NextLine())
			{
				if (line[0] == "NAME")
				{
					Assign(ref strValue, line);
					alarmAcknowledgeFacilityControl.Name = strValue;
				}
				else if (line[0] == "ID")
				{
					Assign(ref uintValue, line);
					alarmAcknowledgeFacilityControl.Id = uintValue;
				}
				else if (line[0] == "TYPE")
				{
					// TYPE skips Assign and hands the second token straight to Enum.Parse, which
					// throws ArgumentException for a name that eAAFCType does not define.
					alarmAcknowledgeFacilityControl.AAFCType = (Types.eAAFCType)Enum.Parse(typeof(Types.eAAFCType), line[1]);
				}
				else if (line[0] == "AAFZONE")
				{
					// ID, AAFZONE and REPEATCOUNTER all share uintValue, and each copies it out
					// right after its Assign call.
					Assign(ref uintValue, line);
					alarmAcknowledgeFacilityControl.AAFCZone = uintValue;
				}
				else if (line[0] == "REPEATCOUNTER")
				{
					Assign(ref uintValue, line);
					// The uint is cast to int. In the default unchecked context, a value above
					// int.MaxValue wraps, so 4294967295 becomes -1.
					alarmAcknowledgeFacilityControl.RepeatCounter = (int)uintValue;
				}
				else if (line[0] == "ABORTDELAYONHEAT")
				{
					Assign(ref boolValue, line);
					alarmAcknowledgeFacilityControl.AbortDelayOnHeat = boolValue;
				}
				else if (line[0] == "START" && line[1] == "ZONEADDRESSES")
				{
					// Exactly ten lines follow ZONEADDRESSES, alternating zone then address for
					// entries 0 to 4, each parsed from the line's first token. The outer NextLine
					// then resumes after the tenth line. ZoneAddresses must hold at least five
					// entries, and a bad token makes uint.Parse throw FormatException or
					// OverflowException out of this method.
					for (int i = 0; i < 5; i++)
					{
						line = NextLine();
						alarmAcknowledgeFacilityControl.ZoneAddresses[i].Zone = uint.Parse(line[0]);
						line = NextLine();
						alarmAcknowledgeFacilityControl.ZoneAddresses[i].Address = uint.Parse(line[0]);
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
			string strValue = string.Empty;
			uint uintValue = 0;
			bool boolValue = false;
			Data.Units.WirelessAlarmAcknowledgeFacilityControl wirelessAlarmAcknowledgeFacilityControl = new Data.Units.WirelessAlarmAcknowledgeFacilityControl();
			// The wireless control reads the same keys as ReadAAFC except TYPE, and its block ends
			// at the WAAFC tag.
			for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "WAAFC"); line = NextLine())
			{
				if (line[0] == "NAME")
				{
					Assign(ref strValue, line);
					wirelessAlarmAcknowledgeFacilityControl.Name = strValue;
				}
				else if (line[0] == "ID")
				{
					Assign(ref uintValue, line);
					wirelessAlarmAcknowledgeFacilityControl.Id = uintValue;
				}
				else if (line[0] == "AAFZONE")
				{
					Assign(ref uintValue, line);
					wirelessAlarmAcknowledgeFacilityControl.AAFCZone = uintValue;
				}
				else if (line[0] == "REPEATCOUNTER")
				{
					Assign(ref uintValue, line);
					wirelessAlarmAcknowledgeFacilityControl.RepeatCounter = (int)uintValue;
				}
				else if (line[0] == "ABORTDELAYONHEAT")
				{
					Assign(ref boolValue, line);
					wirelessAlarmAcknowledgeFacilityControl.AbortDelayOnHeat = boolValue;
				}
				else if (line[0] == "START" && line[1] == "ZONEADDRESSES")
				{
					for (int i = 0; i < 5; i++)
					{
						line = NextLine();
						wirelessAlarmAcknowledgeFacilityControl.ZoneAddresses[i].Zone = uint.Parse(line[0]);
						line = NextLine();
						wirelessAlarmAcknowledgeFacilityControl.ZoneAddresses[i].Address = uint.Parse(line[0]);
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
			string strValue = string.Empty;
			uint uintValue = 0;
			Data.Units.AMD4300 lu = new Data.Units.AMD4300();
			for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "AMD4300"); line = NextLine())
			{
				if (line[0] == "NAME")
				{
					Assign(ref strValue, line);
					lu.Name = strValue;
				}
				else if (line[0] == "ID")
				{
					Assign(ref uintValue, line);
					lu.Id = uintValue;
				}
				else if (line[0] == "FUNCTIONALITY")
				{
					// FUNCTIONALITY is written straight into the field by ref and is later passed
					// to the multi-sensor reader. It therefore has to come before the
					// ALGORITHMDATALIST block in the file to affect that read.
					Assign(ref lu.Functionality, line);
				}
				else if (line[0] == "START")
				{
					if (line[1] == "APS")
					{
						ReadAlarmPoints(lu.GetAlarmPoints());
						foreach (Data.Units.AlarmPoint alarmPoint in lu.GetAlarmPoints())
						{
							alarmPoint.Parent = lu;
						}
					}
					else if (line[1] == "ALGORITHMDATALIST")
					{
						// Smoke data sits at index 0 and heat data at index 1. The multi-sensor
						// reader receives Functionality as it stands when this block begins.
						ReadAlgorithmDataListForMultiSensor(new Data.Units.AlgorithmData[2]
						{
							lu.SmokeAlgorithmData,
							lu.HeatAlgorithmData
						}, lu.Functionality);
					}
				}
			}
			return lu;
		}

		/// <summary>
		/// Load an MCP3333 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadMCP3333()
		{
			string strValue = string.Empty;
			uint uintValue = 0;
			Data.Units.MCP3333 lu = new Data.Units.MCP3333();
			// This loop uses continue instead of else-if. NAME and ID are handled, any line that
			// is not START APS is skipped, and only START APS falls through to the alarm point
			// read below.
			for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "MCP3333"); line = NextLine())
			{
				if (line[0] == "NAME")
				{
					Assign(ref strValue, line);
					lu.Name = strValue;
					continue;
				}
				else if (line[0] == "ID")
				{
					Assign(ref uintValue, line);
					lu.Id = uintValue;
					continue;
				}
				else if (line[0] != "START" || !(line[1] == "APS"))
				{
					continue;
				}
				ReadAlarmPoints(lu.GetAlarmPoints());
				foreach (Data.Units.AlarmPoint alarmPoint in lu.GetAlarmPoints())
				{
					alarmPoint.Parent = lu;
					// Each point gets the first entry of the document's InternalTimeChannels as
					// its DisableTimeChannel, replacing anything ReadAlarmPoints set. _Doc must
					// therefore already hold at least one internal time channel when this block is
					// read.
					alarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
				}
			}
			return lu;
		}

		/// <summary>
		/// Load an MCP2333 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadMCP2333()
		{
			string strValue = string.Empty;
			uint uintValue = 0;
			Data.Units.MCP2333 lu = new Data.Units.MCP2333();
			// Same flow as ReadMCP3333, ending at the MCP2333 tag, and the same first internal
			// time channel is given to each alarm point.
			for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "MCP2333"); line = NextLine())
			{
				if (line[0] == "NAME")
				{
					Assign(ref strValue, line);
					lu.Name = strValue;
					continue;
				}
				else if (line[0] == "ID")
				{
					Assign(ref uintValue, line);
					lu.Id = uintValue;
					continue;
				}
				else if (line[0] != "START" || !(line[1] == "APS"))
				{
					continue;
				}
				ReadAlarmPoints(lu.GetAlarmPoints());
				foreach (Data.Units.AlarmPoint alarmPoint in lu.GetAlarmPoints())
				{
					alarmPoint.Parent = lu;
					alarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
				}
			}
			return lu;
		}

		/// <summary>
		/// Load an MCP4433 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadMCP4333()
		{
			string strValue = string.Empty;
			uint uintValue = 0;
			bool boolValue = false;
			Data.Units.MCP4433 lu = new Data.Units.MCP4433();
			// Builds an MCP4433 and stops at the MCP4333 end tag. It adds SEQUENCENUMBER, MLAR and
			// SERIAL before the same START APS handling and time channel assignment.
			for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "MCP4333"); line = NextLine())
			{
				if (line[0] == "NAME")
				{
					Assign(ref strValue, line);
					lu.Name = strValue;
					continue;
				}
				else if (line[0] == "ID")
				{
					Assign(ref uintValue, line);
					lu.Id = uintValue;
					continue;
				}
				else if (line[0] == "SEQUENCENUMBER")
				{
					Assign(ref uintValue, line);
					lu.SequenceNumber = uintValue;
					continue;
				}
				else if (line[0] == "MLAR")
				{
					Assign(ref boolValue, line);
					lu.MLAR = boolValue;
					continue;
				}
				else if (line[0] == "SERIAL")
				{
					Assign(ref strValue, line);
					lu.SerialNumber.FromSaveString(strValue);
					continue;
				}
				else if (line[0] != "START" || !(line[1] == "APS"))
				{
					continue;
				}
				ReadAlarmPoints(lu.GetAlarmPoints());
				foreach (Data.Units.AlarmPoint alarmPoint in lu.GetAlarmPoints())
				{
					alarmPoint.Parent = lu;
					// As in ReadMCP3333, this overwrites any disable channel read with the point,
					// so every point of this unit ends up on InternalTimeChannels[0].
					alarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
				}
			}
			return lu;
		}

		/// <summary>
		/// Load an ZI12821 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadZI12821()
		{
			string strValue = string.Empty;
			uint uintValue = 0;
			Data.Units.ZI12821 lu = new Data.Units.ZI12821();
			// Only name, id and the alarm point block are read for this unit.
			for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "ZI12821"); line = NextLine())
			{
				if (line[0] == "NAME")
				{
					Assign(ref strValue, line);
					lu.Name = strValue;
				}
				else if (line[0] == "ID")
				{
					Assign(ref uintValue, line);
					lu.Id = uintValue;
				}
				else if (line[0] == "START" && line[1] == "APS")
				{
					ReadAlarmPoints(lu.GetAlarmPoints());
					foreach (Data.Units.AlarmPoint alarmPoint in lu.GetAlarmPoints())
					{
						alarmPoint.Parent = lu;
					}
				}
			}
			return lu;
		}

		/// <summary>
		/// Load an SCI4370 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadSCI4370()
		{
			string strValue = string.Empty;
			uint uintValue = 0;
			Data.Units.SCI4370 lu = new Data.Units.SCI4370();
			// SCI4370 has no START branch. Every line other than NAME, ID and SEQUENCENUMBER is
			// read and dropped until the SCI4370 tag or the end of input.
			for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "SCI4370"); line = NextLine())
			{
				if (line[0] == "NAME")
				{
					Assign(ref strValue, line);
					lu.Name = strValue;
				}
				else if (line[0] == "ID")
				{
					Assign(ref uintValue, line);
					lu.Id = uintValue;
				}
				else if (line[0] == "SEQUENCENUMBER")
				{
					Assign(ref uintValue, line);
					lu.SequenceNumber = uintValue;
				}
			}
			return lu;
		}

		/// <summary>
		/// Load an SCI4415 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadSCI4415()
		{
			string strValue = string.Empty;
			uint uintValue = 0;
			Data.Units.SCI4415 lu = new Data.Units.SCI4415();
			// Same key set and skipping as ReadSCI4370, ending at the SCI4415 tag.
			for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "SCI4415"); line = NextLine())
			{
				if (line[0] == "NAME")
				{
					Assign(ref strValue, line);
					lu.Name = strValue;
				}
				else if (line[0] == "ID")
				{
					Assign(ref uintValue, line);
					lu.Id = uintValue;
				}
				else if (line[0] == "SEQUENCENUMBER")
				{
					Assign(ref uintValue, line);
					lu.SequenceNumber = uintValue;
				}
			}
			return lu;
		}

		/// <summary>
		/// Load an Dalrinor_1204 from the file.
		/// </summary>
		/// <returns>The loaded LoopUnit.</returns>
		private Data.Units.LoopUnit ReadDalrinor1204()
		{
			string strValue = string.Empty;
			uint uintValue = 0;
			// A PowerSupply1204 is built here and returned through the LoopUnit return type, like
			// the detector units above.
			Data.Units.Dalrinor.PowerSupply1204 powerSupply = new Data.Units.Dalrinor.PowerSupply1204();
			// The power supply block ends at "DALRINOR1204" and keeps only name and id; every other
			// line is read and skipped.
			for (string[] line = NextLine(); line != null && line.Length != 0 && !CheckEnd(line, "DALRINOR1204"); line = NextLine())
			{
				if (line[0] == "NAME")
				{
					Assign(ref strValue, line);
					powerSupply.Name = strValue;
				}
				else if (line[0] == "ID")
				{
					Assign(ref uintValue, line);
					powerSupply.Id = uintValue;
				}
			}
			return powerSupply;
		}
	}
}
