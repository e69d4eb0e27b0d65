/*
 * Writes generic eight-in-eight-out units and loop-unit collections as tab-indented START/END text
 * blocks, and reads one device block per method back into a new LoopUnit subclass instance. Each
 * reader pulls tokenised lines from NextLine and dispatches on the first token, stopping at a null
 * line, an empty line, or a line for which CheckEnd accepts the device's tag. Nested START blocks
 * are handed to ReadOutputs, ReadAlarmPoints, ReadAlgorithmDataList or
 * ReadAlgorithmDataListForMultiSensor. These continue reading from the same line source, so the
 * outer loop resumes after them. Unrecognised keys are skipped without error, so keys may appear
 * in any order except where one value decides how a later block is read.
 */
using System;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Data.Units;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Common;
using ICSharpCode.SharpZipLib.Zip;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_11 : IDocumentSerializer
	{
		#region Writing

		/// <summary>
		/// Emits ID, NAME, TEMPLATE and SEQUENCENUMBER one tab deeper than the START GENERIC line,
		/// then each supported child item, then END GENERIC at the original indent.
		/// </summary>
		void WriteGenericEightInEightOut(GenericEightInEightOut LU, string Indent)
		{
			WL(Indent + "START GENERIC");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);

			WL(Indent + "\tTEMPLATE " + LU.TemplateName);
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);

			// Items whose runtime type matches none of the four tests are not written at all, so
			// they will be missing when the file is read back.
			foreach (EBLObject o in LU.Items)
			{
				// SupervisedInput is tested before Input, so a SupervisedInput that is also an
				// Input still goes to WriteSupervisedInput rather than WriteInput; keep this order
				// if branches are added.
				if (o is SupervisedInput)
				{
					this.WriteSupervisedInput((SupervisedInput)o, Indent + "\t");
				}
				else if (o is Input)
				{
					this.WriteInput((Input)o, Indent + "\t");
				}
				else if (o is RelayOutput)
				{
					this.WriteOutput((RelayOutput)o, Indent + "\t");
				}
				else if (o is SupervisedVoltageOutput)
				{
					this.WriteOutput((SupervisedVoltageOutput)o, Indent + "\t");
				}
			}
			// The END line uses the caller's indent, not the extra tab, so it lines up with its
			// START line.
			WL(Indent + "END GENERIC");
		}

		/// <summary>
		/// Wraps every loop unit in a START LOOPUNITS / END LOOPUNITS pair, passing one more tab so
		/// each unit's own block nests inside the collection.
		/// </summary>
		void WriteLoopUnits(BRARINIA.ZENRELIA.Data.Units.EBLObjectCollection<LoopUnit> LoopUnits, string Indent)
		{
			WL(Indent + "START LOOPUNITS");

			foreach (LoopUnit lu in LoopUnits)
			{
				this.WriteLoopUnit(lu, Indent + "\t");
			}
			WL(Indent + "END LOOPUNITS");
		}
		#endregion

		#region Reading
		/// <summary>
		/// Returns a new 4601 unit filled from the lines up to its end marker; fields absent from
		/// the file keep the constructor's defaults. The three sound-type keys go through
		/// Enum.Parse, which throws if the second token is neither a member name nor a number of
		/// eSoundType.
		/// </summary>
		private LoopUnit Read4601()
		{
			string NewName = string.Empty;
			uint NewId = 0;
			var Result = new WirelessPhotoelectricSmokeDetector4601();

			string[] Line = this.NextLine();
			// Length > 0 is checked before Line[0] is indexed, and the null test comes first, so
			// running out of input ends the block instead of throwing.
			while ((Line != null) && (Line.Length > 0) && (!this.CheckEnd(Line, "4601")))
			{
				// NAME and ID are parsed into locals by Assign and then copied to Result, because
				// C# cannot pass a property by ref; the && in the START tests means Line[1] is
				// read only after the first token matched START.
				if (Line[0] == "NAME")			{ this.Assign(ref NewName, Line); Result.Name = NewName; }
				else if (Line[0] == "ID")		{ this.Assign(ref NewId, Line);	Result.Id = NewId; }
				else if (Line[0] == "HIGHPRIORITYSOUNDTYPE")	{ Result.HighPrioritySoundType = (eSoundType)System.Enum.Parse(typeof(eSoundType), Line[1]); }
				else if (Line[0] == "LOWPRIORITYSOUNDTYPE")		{ Result.LowPrioritySoundType = (eSoundType)System.Enum.Parse(typeof(eSoundType), Line[1]); }
				else if (Line[0] == "MEDPRIORITYSOUNDTYPE")		{ Result.MediumPrioritySoundType = (eSoundType)System.Enum.Parse(typeof(eSoundType), Line[1]); }

				
				else if ((Line[0] == "START") && Line[1] == "OUTPUTS")
				{
					// ReadOutputs fills the collection returned by GetOutputs in place; when it
					// returns, the next NextLine call continues after the outputs block.
					this.ReadOutputs(Result.GetOutputs());
				}
				else if ((Line[0] == "START") && Line[1] == "ALARMPOINTS")
				{
					this.ReadAlarmPoints(Result.GetAlarmPoints());
					// After reading, every alarm point in the collection is given Result as its
					// Parent, including any that were there before this block.
					foreach (AlarmPoint ap in Result.GetAlarmPoints())
					{
						ap.Parent = Result;
					}
				}
				
				
				// Advancing at the end of the body means each handled line, including the last
				// line consumed by a nested reader, is followed by exactly one fresh read.
				Line = this.NextLine();
			}

			return Result;
		}

		/// <summary>
		/// Recognises only NAME, ID and SEQUENCENUMBER; every other line up to the end marker,
		/// including any nested block's lines, is read and ignored.
		/// </summary>
		private LoopUnit Read4610()
		{
			string NewName = string.Empty;
			uint NewId = 0;
			var Result = new AddressableBaseStationForWirelessUnits4610();

			string[] Line = this.NextLine();
			while ((Line != null) && (Line.Length > 0) && (!this.CheckEnd(Line, "4610")))
			{
				// SEQUENCENUMBER reuses NewId as its parse buffer; this is harmless because Id has
				// already been copied out before the buffer is overwritten.
				if (Line[0] == "NAME") { this.Assign(ref NewName, Line); Result.Name = NewName; }
				else if (Line[0] == "ID") { this.Assign(ref NewId, Line); Result.Id = NewId; }
				else if (Line[0] == "SEQUENCENUMBER") { this.Assign(ref NewId, Line); Result.SequenceNumber = NewId; }
				
				Line = this.NextLine();
			}

			return Result;
		}

		/// <summary>
		/// Same loop as the other readers, handling NAME, ID and an ALARMPOINTS block, with each
		/// read alarm point parented to the new 4614 unit.
		/// </summary>
		private LoopUnit Read4614()
		{
			string NewName = string.Empty;
			uint NewId = 0;
			var Result = new WirelessMCP4614();

			string[] Line = this.NextLine();
			while ((Line != null) && (Line.Length > 0) && (!this.CheckEnd(Line, "4614")))
			{
				if (Line[0] == "NAME") { this.Assign(ref NewName, Line); Result.Name = NewName; }
				else if (Line[0] == "ID") { this.Assign(ref NewId, Line); Result.Id = NewId; }
				else if ((Line[0] == "START") && Line[1] == "ALARMPOINTS")
				{
					this.ReadAlarmPoints(Result.GetAlarmPoints());
					foreach (AlarmPoint ap in Result.GetAlarmPoints())
					{
						ap.Parent = Result;
					}
				}

				Line = this.NextLine();
			}

			return Result;
		}
		/// <summary>
		/// Reads NAME, ID, alarm points and one algorithm-data block into a new OPT4301.
		/// </summary>
		private LoopUnit ReadOPT4301()
		{
			string NewName = string.Empty;
			uint NewId = 0;
			var Result = new OPT4301();

			string[] Line = this.NextLine();
			while ((Line != null) && (Line.Length > 0) && (!this.CheckEnd(Line, "OPT4301")))
			{
				if (Line[0] == "NAME")			{ this.Assign(ref NewName, Line); Result.Name = NewName; }
				else if (Line[0] == "ID")		{ this.Assign(ref NewId, Line);	Result.Id = NewId; }
				else if ((Line[0] == "START") && Line[1] == "ALARMPOINTS")
				{
					this.ReadAlarmPoints(Result.GetAlarmPoints());
					foreach (AlarmPoint ap in Result.GetAlarmPoints())
					{
						ap.Parent = Result;
					}
				}
				else if ((Line[0] == "START") && Line[1] == "ALGORITHMDATALIST")
				{
					// The device's single AlgorithmData is wrapped in a one-element array so
					// ReadAlgorithmDataList can fill it in place; the two numeric arguments are
					// device-specific and passed as they stand.
					this.ReadAlgorithmDataList(new AlgorithmData[]{Result.AlgorithmData}, 0, 2);
				}
					
				Line = this.NextLine();
			}

			return Result;
		}

		/// <summary>
		/// Besides NAME and ID, fills DisableTime, two detection types and a time channel inside
		/// Result.SpecificInformation.
		/// </summary>
		private LoopUnit ReadAspectLazeer()
		{
			string NewName = string.Empty;
			uint NewId = 0;
			// Buffer for AssignTimeChannel; the result is copied into SpecificInformation
			// afterwards, since a by-ref argument must be a variable or field.
			EBLObject Tc = null;
			var Result = new AspectLazeer();

			string[] Line = this.NextLine();
			while ((Line != null) && (Line.Length > 0) && (!this.CheckEnd(Line, "ASPECTLAZEER")))
			{
				// DETECTIONTYPE and ALTERNATIVETYPE parse the second token as eAspectDetectionType
				// and then map it through Application.Instance.GetAspectLazeerDetectionType, so
				// the stored value is whatever that lookup returns, not the enum itself;
				// DISABLETIME is parsed as uint and cast to int.
				if (Line[0] == "NAME") { this.Assign(ref NewName, Line); Result.Name = NewName; }
				else if (Line[0] == "ID") { this.Assign(ref NewId, Line); Result.Id = NewId; }
				else if (Line[0] == "DISABLETIME") { this.Assign(ref NewId, Line); Result.SpecificInformation.DisableTime = (int)NewId; }
				else if (Line[0] == "DETECTIONTYPE") { Result.SpecificInformation.DetectionType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)System.Enum.Parse(typeof(eAspectDetectionType), Line[1])); }
				else if (Line[0] == "ALTERNATIVETYPE") { Result.SpecificInformation.AlternativeType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)System.Enum.Parse(typeof(eAspectDetectionType), Line[1])); }
				else if (Line[0] == "ALTERNATIVETYPETIMECHANNEL") { this.AssignTimeChannel(ref Tc, Line); Result.SpecificInformation.AlternativeTypeTimeChannel = Tc; }
				else if ((Line[0] == "START") && Line[1] == "ALARMPOINTS")
				{
					this.ReadAlarmPoints(Result.GetAlarmPoints());
					foreach (AlarmPoint ap in Result.GetAlarmPoints())
					{
						ap.Parent = Result;
					}
				}

				Line = this.NextLine();
			}

			return Result;
		}

		/// <summary>
		/// Like the Lazeer reader but DisableTime sits directly on the unit, and there are no
		/// detection-type keys.
		/// </summary>
		private LoopUnit ReadAspectNitroGrizzle()
		{
			string NewName = string.Empty;
			uint NewId = 0;
			var Result = new AspectNitroGrizzle();

			string[] Line = this.NextLine();
			while ((Line != null) && (Line.Length > 0) && (!this.CheckEnd(Line, "ASPECTNITROGRIZZLE")))
			{
				if (Line[0] == "NAME") { this.Assign(ref NewName, Line); Result.Name = NewName; }
				else if (Line[0] == "ID") { this.Assign(ref NewId, Line); Result.Id = NewId; }
				else if (Line[0] == "DISABLETIME") { this.Assign(ref NewId, Line); Result.DisableTime = (int)NewId; }
				else if ((Line[0] == "START") && Line[1] == "ALARMPOINTS")
				{
					this.ReadAlarmPoints(Result.GetAlarmPoints());
					foreach (AlarmPoint ap in Result.GetAlarmPoints())
					{
						ap.Parent = Result;
					}
				}


				Line = this.NextLine();
			}

			return Result;
		}

		/// <summary>
		/// Reads an AMD4400 including a smoke-detector disable time channel, a serial number and
		/// one algorithm-data block.
		/// </summary>
		private LoopUnit ReadAMD4400()
		{
			string NewName = string.Empty;
			uint NewId = 0;
			var Result = new AMD4400();

			string[] Line = this.NextLine();
			while ((Line != null) && (Line.Length > 0) && (!this.CheckEnd(Line, "AMD4400")))
			{
				// SDDISTC passes SmokeDetectorDisableTimeChannel by ref, so AssignTimeChannel
				// writes the field directly; SERIAL reuses the NewName buffer and FromSaveString
				// parses it into the existing SerialNumber object.
				if (Line[0] == "NAME")			{ this.Assign(ref NewName, Line); Result.Name = NewName; }
				else if (Line[0] == "ID")		{ this.Assign(ref NewId, Line);	Result.Id = NewId; }
				else if (Line[0] == "SDDISTC")	{ this.AssignTimeChannel(ref Result.SmokeDetectorDisableTimeChannel, Line); }
				else if (Line[0] == "SERIAL")	{ this.Assign(ref NewName, Line); Result.SerialNumber.FromSaveString(NewName); }
				else if ((Line[0] == "START") && Line[1] == "ALARMPOINTS")
				{
					this.ReadAlarmPoints(Result.GetAlarmPoints());
					foreach (AlarmPoint ap in Result.GetAlarmPoints())
					{
						ap.Parent = Result;
					}
				}
				else if ((Line[0] == "START") && Line[1] == "ALGORITHMDATALIST")
				{
					this.ReadAlgorithmDataList(new AlgorithmData[]{Result.AlgorithmData}, 4, 78);
				}
				
				Line = this.NextLine();
			}

			return Result;
		}

		/// <summary>
		/// Reads an AMD4400i, whose ONLYHEAT flag changes how its algorithm-data block is read.
		/// </summary>
		private LoopUnit ReadAMD4400i()
		{
			string NewName = string.Empty;
			uint NewId = 0;
			// Defaults to false, so a file with no ONLYHEAT line is read as a combined detector.
			bool OnlyHeat = false;
			var Result = new AMD4400i();

			string[] Line = this.NextLine();
			while ((Line != null) && (Line.Length > 0) && (!this.CheckEnd(Line, "AMD4400i")))
			{
				if (Line[0] == "NAME") { this.Assign(ref NewName, Line); Result.Name = NewName; }
				else if (Line[0] == "ID") { this.Assign(ref NewId, Line); Result.Id = NewId; }

				else if (Line[0] == "SEQUENCENUMBER") { this.Assign(ref NewId, Line); Result.SequenceNumber = NewId; }

				else if (Line[0] == "SDDISTC") { this.AssignTimeChannel(ref Result.SmokeDetectorDisableTimeChannel, Line); }
				else if (Line[0] == "ONLYHEAT") { this.Assign(ref OnlyHeat, Line); Result.OnlyHeatDetection = OnlyHeat; }
				else if (Line[0] == "SERIAL")	{ this.Assign(ref NewName, Line); Result.SerialNumber.FromSaveString(NewName); }
				else if ((Line[0] == "START") && Line[1] == "ALARMPOINTS")
				{
					this.ReadAlarmPoints(Result.GetAlarmPoints());
					foreach (AlarmPoint ap in Result.GetAlarmPoints())
					{
						ap.Parent = Result;
					}
				}
				else if ((Line[0] == "START") && Line[1] == "ALGORITHMDATALIST")
				{
					// OnlyHeatDetection is read when the block starts, so ONLYHEAT must come
					// before START ALGORITHMDATALIST; otherwise the default false selects the 4
					// argument even for a heat-only unit.
					if (Result.OnlyHeatDetection)
					{
						this.ReadAlgorithmDataList(new AlgorithmData[] { Result.AlgorithmData }, 1, 96);
					}
					else
					{
						this.ReadAlgorithmDataList(new AlgorithmData[] { Result.AlgorithmData }, 4, 96);
					}
				}
				Line = this.NextLine();
			}

			return Result;
		}

		/// <summary>
		/// The block is closed by the CODETECTOR tag, though the object created is a
		/// MultiDetectorWithCO4402; the SMOKEONLYREQUIRECO key sets SmokeOnlyRequireCO through a
		/// bool buffer.
		/// </summary>
		private LoopUnit ReadCODetector()
		{
			string NewName = string.Empty;
			uint NewId = 0;
			bool SmokeOnlyRequiresCO = false;
			var Result = new MultiDetectorWithCO4402();

			string[] Line = this.NextLine();
			while ((Line != null) && (Line.Length > 0) && (!this.CheckEnd(Line, "CODETECTOR")))
			{
				if (Line[0] == "NAME") { this.Assign(ref NewName, Line); Result.Name = NewName; }
				else if (Line[0] == "ID") { this.Assign(ref NewId, Line); Result.Id = NewId; }
				else if (Line[0] == "SMOKEONLYREQUIRECO") { this.Assign(ref SmokeOnlyRequiresCO, Line); Result.SmokeOnlyRequireCO = SmokeOnlyRequiresCO; }
				else if ((Line[0] == "START") && Line[1] == "ALARMPOINTS")
				{
					this.ReadAlarmPoints(Result.GetAlarmPoints());
					foreach (AlarmPoint ap in Result.GetAlarmPoints())
					{
						ap.Parent = Result;
					}
				}

				Line = this.NextLine();
			}

			return Result;
		}

		/// <summary>
		/// Reads NAME, ID, SERIAL, alarm points and one algorithm-data block into a new OPT4401.
		/// </summary>
		private LoopUnit ReadOPT4401()
		{
			string NewName = string.Empty;
			uint NewId = 0;
			var Result = new OPT4401();

			string[] Line = this.NextLine();
			while ((Line != null) && (Line.Length > 0) && (!this.CheckEnd(Line, "OPT4401")))
			{
				if (Line[0] == "NAME") { this.Assign(ref NewName, Line); Result.Name = NewName; }
				else if (Line[0] == "ID") { this.Assign(ref NewId, Line); Result.Id = NewId; }
				else if (Line[0] == "SERIAL") { this.Assign(ref NewName, Line); Result.SerialNumber.FromSaveString(NewName); }
				else if ((Line[0] == "START") && Line[1] == "ALARMPOINTS")
				{
					this.ReadAlarmPoints(Result.GetAlarmPoints());
					foreach (AlarmPoint ap in Result.GetAlarmPoints())
					{
						ap.Parent = Result;
					}
				}
				else if ((Line[0] == "START") && Line[1] == "ALGORITHMDATALIST")
				{
					this.ReadAlgorithmDataList(new AlgorithmData[] { Result.AlgorithmData }, 4, 79);
				}

				Line = this.NextLine();
			}

			return Result;
		}

		/// <summary>
		/// Same as the OPT4401 reader plus SEQUENCENUMBER, with its own end tag and algorithm-data
		/// arguments.
		/// </summary>
		private LoopUnit ReadOPT4401i()
		{
			string NewName = string.Empty;
			uint NewId = 0;
			var Result = new OPT4401i();

			string[] Line = this.NextLine();
			while ((Line != null) && (Line.Length > 0) && (!this.CheckEnd(Line, "OPT4401i")))
			{
				if (Line[0] == "NAME") { this.Assign(ref NewName, Line); Result.Name = NewName; }
				else if (Line[0] == "ID") { this.Assign(ref NewId, Line); Result.Id = NewId; }
				else if (Line[0] == "SEQUENCENUMBER") { this.Assign(ref NewId, Line); Result.SequenceNumber = NewId; }
				else if (Line[0] == "SERIAL") { this.Assign(ref NewName, Line); Result.SerialNumber.FromSaveString(NewName); }
				else if ((Line[0] == "START") && Line[1] == "ALARMPOINTS")
				{
					this.ReadAlarmPoints(Result.GetAlarmPoints());
					foreach (AlarmPoint ap in Result.GetAlarmPoints())
					{
						ap.Parent = Result;
					}
				}
				else if ((Line[0] == "START") && Line[1] == "ALGORITHMDATALIST")
				{
					this.ReadAlgorithmDataList(new AlgorithmData[] { Result.AlgorithmData }, 4, 112);
				}

				Line = this.NextLine();
			}

			return Result;
		}

		/// <summary>
		/// Reads NAME, ID, alarm points and the EXTLED flag into a new ADB2330.
		/// </summary>
		private LoopUnit ReadADB2330()
		{
			string NewName = string.Empty;
			uint NewId = 0;
			bool UseExternalLine = false;
			var Result = new ADB2330();

			string[] Line = this.NextLine();
			while ((Line != null) && (Line.Length > 0) && (!this.CheckEnd(Line, "ADB2330")))
			{
				if (Line[0] == "NAME") { this.Assign(ref NewName, Line); Result.Name = NewName; }
				else if (Line[0] == "ID") { this.Assign(ref NewId, Line); Result.Id = NewId; }
				else if ((Line[0] == "START") && Line[1] == "ALARMPOINTS")
				{
					this.ReadAlarmPoints(Result.GetAlarmPoints());
					foreach (AlarmPoint ap in Result.GetAlarmPoints())
					{
						ap.Parent = Result;
					}
				}
				else if (Line[0] == "EXTLED")
				{
					// The EXTLED key is stored as UseExternalLine; Assign parses it into a local
					// first because properties cannot be passed by ref.
					this.Assign(ref UseExternalLine, Line);
					Result.UseExternalLine = UseExternalLine;
				}

				Line = this.NextLine();
			}

			return Result;
		}

		/// <summary>
		/// Reads NAME, ID, alarm points and one algorithm-data block into a new ION2300.
		/// </summary>
		private LoopUnit ReadION2300()
		{
			string NewName = string.Empty;
			uint NewId = 0;
			var Result = new ION2300();

			string[] Line = this.NextLine();
			while ((Line != null) && (Line.Length > 0) && (!this.CheckEnd(Line, "ION2300")))
			{
				if (Line[0] == "NAME") { this.Assign(ref NewName, Line); Result.Name = NewName; }
				else if (Line[0] == "ID") { this.Assign(ref NewId, Line); Result.Id = NewId; }
				else if ((Line[0] == "START") && Line[1] == "ALARMPOINTS")
				{
					this.ReadAlarmPoints(Result.GetAlarmPoints());
					foreach (AlarmPoint ap in Result.GetAlarmPoints())
					{
						ap.Parent = Result;
					}
				}
				else if ((Line[0] == "START") && Line[1] == "ALGORITHMDATALIST")
				{
					this.ReadAlgorithmDataList(new AlgorithmData[] { Result.AlgorithmData }, 3, 75);
				}

				Line = this.NextLine();
			}

			return Result;
		}

		/// <summary>
		/// Same shape as the ION2300 reader with its own tag and algorithm-data arguments.
		/// </summary>
		private LoopUnit ReadOPT2304()
		{
			string NewName = string.Empty;
			uint NewId = 0;
			var Result = new OPT2304();

			string[] Line = this.NextLine();
			while ((Line != null) && (Line.Length > 0) && (!this.CheckEnd(Line, "OPT2304")))
			{
				if (Line[0] == "NAME") { this.Assign(ref NewName, Line); Result.Name = NewName; }
				else if (Line[0] == "ID") { this.Assign(ref NewId, Line); Result.Id = NewId; }
				else if ((Line[0] == "START") && Line[1] == "ALARMPOINTS")
				{
					this.ReadAlarmPoints(Result.GetAlarmPoints());
					foreach (AlarmPoint ap in Result.GetAlarmPoints())
					{
						ap.Parent = Result;
					}
				}
				else if ((Line[0] == "START") && Line[1] == "ALGORITHMDATALIST")
				{
					this.ReadAlgorithmDataList(new AlgorithmData[] { Result.AlgorithmData }, 3, 76);
				}

				Line = this.NextLine();
			}

			return Result;
		}

		/// <summary>
		/// Same shape again for AHD3308, with its own algorithm-data arguments.
		/// </summary>
		private LoopUnit ReadAHD3308()
		{
			string NewName = string.Empty;
			uint NewId = 0;
			var Result = new AHD3308();

			string[] Line = this.NextLine();
			while ((Line != null) && (Line.Length > 0) && (!this.CheckEnd(Line, "AHD3308")))
			{
				if (Line[0] == "NAME") { this.Assign(ref NewName, Line); Result.Name = NewName; }
				else if (Line[0] == "ID") { this.Assign(ref NewId, Line); Result.Id = NewId; }
				else if ((Line[0] == "START") && Line[1] == "ALARMPOINTS")
				{
					this.ReadAlarmPoints(Result.GetAlarmPoints());
					foreach (AlarmPoint ap in Result.GetAlarmPoints())
					{
						ap.Parent = Result;
					}
				}
				else if ((Line[0] == "START") && Line[1] == "ALGORITHMDATALIST")
				{
					this.ReadAlgorithmDataList(new AlgorithmData[] { Result.AlgorithmData }, 1, 3);
				}

				Line = this.NextLine();
			}

			return Result;
		}

		/// <summary>
		/// Handles only NAME, ID and alarm points; there is no algorithm-data key for this unit.
		/// </summary>
		private LoopUnit ReadAHD2340_2341()
		{
			string NewName = string.Empty;
			uint NewId = 0;
			var Result = new AHD2340_2341();

			string[] Line = this.NextLine();
			while ((Line != null) && (Line.Length > 0) && (!this.CheckEnd(Line, "AHD2340_2341")))
			{
				if (Line[0] == "NAME") { this.Assign(ref NewName, Line); Result.Name = NewName; }
				else if (Line[0] == "ID") { this.Assign(ref NewId, Line); Result.Id = NewId; }
				else if ((Line[0] == "START") && Line[1] == "ALARMPOINTS")
				{
					this.ReadAlarmPoints(Result.GetAlarmPoints());
					foreach (AlarmPoint ap in Result.GetAlarmPoints())
					{
						ap.Parent = Result;
					}
				}

				Line = this.NextLine();
			}

			return Result;
		}

		/// <summary>
		/// Reads an AAFC block: NAME, ID, TYPE parsed as eAAFCType, the AAFZONE number and a fixed
		/// table of zone/address pairs.
		/// </summary>
		private LoopUnit ReadAAFC()
		{
			string NewName = string.Empty;
			uint NewId = 0;

			var Result = new AlarmAcknowledgeFacilityControl();

			string[] Line = this.NextLine();
			while ((Line != null) && (Line.Length > 0) && (!this.CheckEnd(Line, "AAFC")))
			{
				if (Line[0] == "NAME") { this.Assign(ref NewName, Line); Result.Name = NewName; }
				else if (Line[0] == "ID") { this.Assign(ref NewId, Line); Result.Id = NewId; }
				else if (Line[0] == "TYPE") { Result.AAFCType = (eAAFCType)System.Enum.Parse(typeof(eAAFCType), Line[1]); }
				else if (Line[0] == "AAFZONE") { this.Assign(ref NewId, Line); Result.AAFCZone = NewId; }
				else if ((Line[0] == "START") && Line[1] == "ZONEADDRESSES")
				{
					// The table is read positionally: exactly five pairs, each two lines with the
					// zone in the first token and then the address, filling ZoneAddresses[0] to
					// [4] in place; a file must always list all five.
					for (int i = 0; i < 5; ++i)
					{
						Line = this.NextLine();
						Result.ZoneAddresses[i].Zone = uint.Parse(Line[0]);
						Line = this.NextLine();
						Result.ZoneAddresses[i].Address = uint.Parse(Line[0]);
					}
				}

				// After the fifth address this reads the next line, such as a closing line for the
				// table, which matches no key and is skipped on the following pass.
				Line = this.NextLine();
			}

			return Result;
		}

		/// <summary>
		/// Same as ReadAAFC without the TYPE key, closed by the WAAFC tag.
		/// </summary>
		private LoopUnit ReadWirelessAAFC()
		{
			string NewName = string.Empty;
			uint NewId = 0;

			var Result = new WirelessAlarmAcknowledgeFacilityControl();

			string[] Line = this.NextLine();
			while ((Line != null) && (Line.Length > 0) && (!this.CheckEnd(Line, "WAAFC")))
			{
				if (Line[0] == "NAME") { this.Assign(ref NewName, Line); Result.Name = NewName; }
				else if (Line[0] == "ID") { this.Assign(ref NewId, Line); Result.Id = NewId; }
				else if (Line[0] == "AAFZONE") { this.Assign(ref NewId, Line); Result.AAFCZone = NewId; }
				else if ((Line[0] == "START") && Line[1] == "ZONEADDRESSES")
				{
					for (int i = 0; i < 5; ++i)
					{
						Line = this.NextLine();
						Result.ZoneAddresses[i].Zone = uint.Parse(Line[0]);
						Line = this.NextLine();
						Result.ZoneAddresses[i].Address = uint.Parse(Line[0]);
					}
				}

				Line = this.NextLine();
			}

			return Result;
		}

		/// <summary>
		/// Reads an AMD4300, whose FUNCTIONALITY field is assigned by ref directly and later steers
		/// how its algorithm data is read.
		/// </summary>
		private LoopUnit ReadAMD4300()
		{
			string NewName = string.Empty;
			uint NewId = 0;
			var Result = new AMD4300();

			string[] Line = this.NextLine();
			while ((Line != null) && (Line.Length > 0) && (!this.CheckEnd(Line, "AMD4300")))
			{
				if (Line[0] == "NAME") { this.Assign(ref NewName, Line); Result.Name = NewName; }
				else if (Line[0] == "ID") { this.Assign(ref NewId, Line); Result.Id = NewId; }
				else if (Line[0] == "FUNCTIONALITY") { this.Assign(ref Result.Functionality, Line); }
				else if ((Line[0] == "START") && Line[1] == "ALARMPOINTS")
				{
					this.ReadAlarmPoints(Result.GetAlarmPoints());
					foreach (AlarmPoint ap in Result.GetAlarmPoints())
					{
						ap.Parent = Result;
					}
				}
				else if ((Line[0] == "START") && Line[1] == "ALGORITHMDATALIST")
				{
					// Smoke data goes first and heat data second in the array, and the current
					// Functionality is passed along, so FUNCTIONALITY must precede this block in
					// the file or the default value is used.
					this.ReadAlgorithmDataListForMultiSensor(new AlgorithmData[] { Result.SmokeAlgorithmData, Result.HeatAlgorithmData }, Result.Functionality);
				}
				
				Line = this.NextLine();
			}

			// The unit is returned without checking that any key was found, so an empty block
			// yields a unit with default values.
			return Result;
		}
		#endregion
	}
}
