/*
 * Reads the text blocks that describe single loop units and turns each block into a unit object,
 * with one reader per unit kind. Each reader creates an empty unit and pulls tokenized lines
 * through NextLine, starting with the line after the current stream position. It branches on the
 * first token and stops at its own end tag as judged by CheckEnd, or when NextLine returns null or
 * an empty array. Scalar keys go through the shared Assign and AssignTimeChannel helpers. START
 * lines hand the same line stream to ReadAlarmPoints, ReadOutputs or the algorithm-data readers,
 * which consume their nested section before the loop goes on.
 */
using System;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_0_1 : IDocumentSerializer
	{
		/// <summary>
		/// Builds an AspectLazeer. The detection types, disable time and time channel all land in
		/// res.SpecificInformation rather than on the unit itself. The finished object is returned
		/// typed as LoopUnit.
		/// </summary>
		private LoopUnit ReadAspectLazeer()
		{
			// Scratch target for Assign, copied into res.Name straight after, so a block with no
			// NAME line leaves the unit's own default name untouched.
			string name = string.Empty;
			// One scratch value is shared by ID and DISABLETIME; each branch copies it out
			// immediately, so the sharing never mixes the two keys.
			UInt32 val = 0;
			// Holds the time channel produced by AssignTimeChannel until it is stored on
			// SpecificInformation.
			EBLObject tcObject = null;

			AspectLazeer res = new AspectLazeer();

			// Three exits: NextLine returns null, NextLine returns an empty token array, or
			// CheckEnd recognises the end line for this tag. If the end line is never found, the
			// loop runs to the end of the stream and the partly filled unit is still returned.
			for (string[] values = NextLine(); values != null && values.Length > 0 && ! CheckEnd(values, "ASPECTLAZEER"); values = NextLine())
			{
				// The first matching key wins, and keys not listed here are skipped without error.
				// A key that appears twice simply overwrites the earlier value.
				if (values[0] == "NAME")
				{ Assign(ref name, values); res.Name = name; }
				else if (values[0] == "ID")
				{ Assign(ref val, values); res.Id = val; }
				else if (values[0] == "DISABLETIME")
				{ Assign(ref val, values); res.SpecificInformation.DisableTime = (int)val; }
				else if (values[0] == "DETECTIONTYPE")
				{ res.SpecificInformation.DetectionType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), values[1])); }
				else if (values[0] == "ALTERNATIVETYPE")
				{ res.SpecificInformation.AlternativeType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), values[1])); }
				else if (values[0] == "ALTERNATIVETYPETIMECHANNEL")
				{ AssignTimeChannel(ref tcObject, values); res.SpecificInformation.AlternativeTypeTimeChannel = tcObject; }
				else if (values[0] == "START" && values[1] == "ALARMPOINTS")
				{
					// ReadAlarmPoints reads up to the end of the nested ALARMPOINTS section, so
					// the next NextLine in this loop returns the line after that section.
					ReadAlarmPoints(res.GetAlarmPoints());

					// The parent link is set afterwards because ReadAlarmPoints receives only the
					// collection, not the owning unit. Every point in the collection gets this
					// unit as its parent, including any that were already there.
					foreach (AlarmPoint ap in res.GetAlarmPoints())
						ap.Parent = res;
				}
			}

			return res;
		}

		/// <summary>
		/// Same pattern as the AspectLazeer reader, but DisableTime is stored directly on the unit.
		/// The uint-to-int cast runs unchecked by default, so 4294967295 would become -1.
		/// </summary>
		private LoopUnit ReadAspectNitroGrizzle()
		{
			string name = string.Empty;
			UInt32 val = 0;

			AspectNitroGrizzle res = new AspectNitroGrizzle();

			for (string[] values = NextLine(); values != null && values.Length > 0 && ! CheckEnd(values, "ASPECTNITROGRIZZLE"); values = NextLine())
			{
				if (values[0] == "NAME")
				{ Assign(ref name, values); res.Name = name; }
				else if (values[0] == "ID")
				{ Assign(ref val, values); res.Id = val; }
				else if (values[0] == "DISABLETIME")
				{ Assign(ref val, values); res.DisableTime = (int)val; }
				else if (values[0] == "START" && values[1] == "ALARMPOINTS")
				{
					ReadAlarmPoints(res.GetAlarmPoints());

					foreach (AlarmPoint ap in res.GetAlarmPoints())
						ap.Parent = res;
				}
			}

			return res;
		}

		/// <summary>
		/// Besides alarm points, this reader fills the unit's single AlgorithmData object. SDDISTC
		/// is written by reference straight into the SmokeDetectorDisableTimeChannel field.
		/// </summary>
		private LoopUnit ReadAMD4400()
		{
			string name = string.Empty;
			UInt32 val = 0;

			AMD4400 res = new AMD4400();

			for (string[] values = NextLine(); values != null && values.Length > 0 && ! CheckEnd(values, "AMD4400"); values = NextLine())
			{
				if (values[0] == "NAME")
				{ Assign(ref name, values); res.Name = name; }
				else if (values[0] == "ID")
				{ Assign(ref val, values); res.Id = val; }
				else if (values[0] == "SDDISTC")
				{ AssignTimeChannel(ref res.SmokeDetectorDisableTimeChannel, values); }
				else if (values[0] == "START")
				{
					// The second token picks the nested section. Any START section not named here
					// is ignored, and its inner lines then pass through the outer loop as unknown
					// keys. For ALGORITHMDATALIST, the AlgorithmData is wrapped in a one-element
					// array and passed with a fixed pair of numbers: 4, 78 here; 4, 79 for
					// OPT4401; 3, 75 for ION2300; 3, 76 for OPT2304; and 1, 3 for AHD3308.
					if (values[1] == "ALARMPOINTS")
					{
						ReadAlarmPoints(res.GetAlarmPoints());

						foreach (AlarmPoint ap in res.GetAlarmPoints())
							ap.Parent = res;
					}
					else if (values[1] == "ALGORITHMDATALIST")
					{ ReadAlgorithmDataList(new AlgorithmData[]{ res.AlgorithmData }, 4, 78);}
				}
			}

			return res;
		}

		private LoopUnit ReadOPT4401()
		{
			string name = string.Empty;
			UInt32 val = 0;

			OPT4401 res = new OPT4401();

			for (string[] values = NextLine(); values != null && values.Length > 0 && ! CheckEnd(values, "OPT4401"); values = NextLine())
			{
				if (values[0] == "NAME")
				{ Assign(ref name, values); res.Name = name; }
				else if (values[0] == "ID")
				{ Assign(ref val, values); res.Id = val; }
				else if (values[0] == "START")
				{
					if (values[1] == "ALARMPOINTS")
					{
						ReadAlarmPoints(res.GetAlarmPoints());

						foreach (AlarmPoint ap in res.GetAlarmPoints())
							ap.Parent = res;
					}
					else if (values[1] == "ALGORITHMDATALIST")
					{ ReadAlgorithmDataList(new AlgorithmData[]{ res.AlgorithmData }, 4, 79);}
				}
			}

			return res;
		}

		private LoopUnit ReadADB2330()
		{
			string name = string.Empty;
			UInt32 val = 0;
			// Scratch flag for the EXTLED key, copied into UseExternalLine.
			bool isDepack = false;
			ADB2330 res = new ADB2330();

			for (string[] values = NextLine(); values != null && values.Length > 0 && ! CheckEnd(values, "ADB2330"); values = NextLine())
			{
				if (values[0] == "NAME")
				{ Assign(ref name, values); res.Name = name; }
				else if (values[0] == "ID")
				{ Assign(ref val, values); res.Id = val; }
				else if (values[0] == "START")
				{
					if (values[1] == "ALARMPOINTS")
					{
						ReadAlarmPoints(res.GetAlarmPoints());

						foreach (AlarmPoint ap in res.GetAlarmPoints())
							ap.Parent = res;
					}
				}
				else if (values[0] == "EXTLED")
				{ Assign(ref isDepack, values); res.UseExternalLine = isDepack; }
			}

			return res;
		}

		private LoopUnit ReadION2300()
		{
			string name = string.Empty;
			UInt32 val = 0;

			ION2300 res = new ION2300();

			for (string[] values = NextLine(); values != null && values.Length > 0 && ! CheckEnd(values, "ION2300"); values = NextLine())
			{
				if (values[0] == "NAME")
				{ Assign(ref name, values); res.Name = name; }
				else if (values[0] == "ID")
				{ Assign(ref val, values); res.Id = val; }
				else if (values[0] == "START")
				{
					if (values[1] == "ALARMPOINTS")
					{
						ReadAlarmPoints(res.GetAlarmPoints());

						foreach (AlarmPoint ap in res.GetAlarmPoints())
							ap.Parent = res;
					}
					else if (values[1] == "ALGORITHMDATALIST")
					{ ReadAlgorithmDataList(new AlgorithmData[]{ res.AlgorithmData }, 3, 75); }
				}
			}

			return res;
		}

		private LoopUnit ReadOPT2304()
		{
			string name = string.Empty;
			UInt32 val = 0;

			OPT2304 res = new OPT2304();

			for (string[] values = NextLine(); values != null && values.Length > 0 && ! CheckEnd(values, "OPT2304"); values = NextLine())
			{
				if (values[0] == "NAME")
				{ Assign(ref name, values); res.Name = name; }
				else if (values[0] == "ID")
				{ Assign(ref val, values); res.Id = val; }
				else if (values[0] == "START")
				{
					if (values[1] == "ALARMPOINTS")
					{
						ReadAlarmPoints(res.GetAlarmPoints());

						foreach (AlarmPoint ap in res.GetAlarmPoints())
							ap.Parent = res;
					}
					else if (values[1] == "ALGORITHMDATALIST")
					{ ReadAlgorithmDataList(new AlgorithmData[]{ res.AlgorithmData }, 3, 76); }
				}
			}

			return res;
		}

		private LoopUnit ReadAHD3308()
		{
			string name = string.Empty;
			UInt32 val = 0;

			AHD3308 res = new AHD3308();

			for (string[] values = NextLine(); values != null && values.Length > 0 && ! CheckEnd(values, "AHD3308"); values = NextLine())
			{
				if (values[0] == "NAME")
				{ Assign(ref name, values); res.Name = name; }
				else if (values[0] == "ID")
				{ Assign(ref val, values); res.Id = val; }
				else if (values[0] == "START")
				{
					if (values[1] == "ALARMPOINTS")
					{
						ReadAlarmPoints(res.GetAlarmPoints());

						foreach (AlarmPoint ap in res.GetAlarmPoints())
							ap.Parent = res;
					}
					else if (values[1] == "ALGORITHMDATALIST")
					{ ReadAlgorithmDataList(new AlgorithmData[]{ res.AlgorithmData }, 1, 3); }
				}
			}

			return res;
		}

		/// <summary>
		/// Unlike AHD3308, this reader accepts only NAME, ID and an ALARMPOINTS section; an
		/// ALGORITHMDATALIST section would be skipped line by line.
		/// </summary>
		private LoopUnit ReadAHD2340_2341()
		{
			string name = string.Empty;
			UInt32 val = 0;

			AHD2340_2341 res = new AHD2340_2341();

			for (string[] values = NextLine(); values != null && values.Length > 0 && ! CheckEnd(values, "AHD2340_2341"); values = NextLine())
			{
				if (values[0] == "NAME")
				{ Assign(ref name, values); res.Name = name; }
				else if (values[0] == "ID")
				{ Assign(ref val, values); res.Id = val; }
				else if (values[0] == "START" && values[1] == "ALARMPOINTS")
				{
					ReadAlarmPoints(res.GetAlarmPoints());

					foreach (AlarmPoint ap in res.GetAlarmPoints())
						ap.Parent = res;
				}
			}

			return res;
		}

		/// <summary>
		/// Builds an AlarmAcknowledgeFacilityControl. AAFZONE reuses the shared scratch value
		/// before it is copied into AAFCZone.
		/// </summary>
		private LoopUnit ReadAAFC()
		{
			string name = string.Empty;
			UInt32 val = 0;

			AlarmAcknowledgeFacilityControl res = new AlarmAcknowledgeFacilityControl();

			for (string[] values = NextLine(); values != null && values.Length > 0 && ! CheckEnd(values, "AAFC"); values = NextLine())
			{
				if (values[0] == "NAME")
				{ Assign(ref name, values); res.Name = name; }
				else if (values[0] == "ID")
				{ Assign(ref val, values); res.Id = val; }
				else if (values[0] == "AAFZONE")
				{ Assign(ref val, values); res.AAFCZone = val; }
				else if (values[0] == "START" && values[1] == "ZONEADDRESSES")
				{
					// Reads exactly five zone/address pairs, one number per line, for ten lines in
					// all. These lines are read directly, so the end check does not run on them.
					// Entries 0 to 4 of ZoneAddresses must already exist.
					for (int i = 0; i < 5; ++i)
					{
						values = NextLine();
						// UInt32.Parse throws FormatException on a non-numeric token and
						// OverflowException on a value above 4294967295. Either exception stops
						// the whole read.
						res.ZoneAddresses[i].Zone = UInt32.Parse(values[0]);
						values = NextLine();
						res.ZoneAddresses[i].Address = UInt32.Parse(values[0]);
					}
				}
			}

			return res;
		}

		/// <summary>
		/// FUNCTIONALITY is read straight into the field, and that field is then passed to
		/// ReadAlgorithmDataListForMultiSensor. The FUNCTIONALITY line must therefore come before
		/// the ALGORITHMDATALIST section; otherwise the list is read with the field's default
		/// value.
		/// </summary>
		private LoopUnit ReadAMD4300()
		{
			string name = string.Empty;
			UInt32 val = 0;

			AMD4300 res = new AMD4300();

			for (string[] values = NextLine(); values != null && values.Length > 0 && ! CheckEnd(values, "AMD4300"); values = NextLine())
			{
				if (values[0] == "NAME")
				{ Assign(ref name, values); res.Name = name; }
				else if (values[0] == "ID")
				{ Assign(ref val, values); res.Id = val; }
				else if (values[0] == "FUNCTIONALITY")
				{ Assign(ref res.Functionality, values); }
				else if (values[0] == "START")
				{
					if (values[1] == "ALARMPOINTS")
					{
						ReadAlarmPoints(res.GetAlarmPoints());

						foreach (AlarmPoint ap in res.GetAlarmPoints())
							ap.Parent = res;
					}
					else if (values[1] == "ALGORITHMDATALIST")
					{ ReadAlgorithmDataListForMultiSensor(new AlgorithmData[]{ res.SmokeAlgorithmData, res.HeatAlgorithmData }, res.Functionality); }
				}
			}

			return res;
		}

		/// <summary>
		/// Like the plain alarm-point readers, but each point read here also receives a disable
		/// time channel.
		/// </summary>
		private LoopUnit ReadMCP3333()
		{
			string name = string.Empty;
			UInt32 val = 0;

			MCP3333 res = new MCP3333();

			for (string[] values = NextLine(); values != null && values.Length > 0 && ! CheckEnd(values, "MCP3333"); values = NextLine())
			{
				if (values[0] == "NAME")
				{ Assign(ref name, values); res.Name = name; }
				else if (values[0] == "ID")
				{ Assign(ref val, values); res.Id = val; }
				else if (values[0] == "START" && values[1] == "ALARMPOINTS")
				{
					ReadAlarmPoints(res.GetAlarmPoints());

					foreach (AlarmPoint ap in res.GetAlarmPoints())
					{
						ap.Parent = res;
						// Every point gets the document's first internal time channel, overwriting
						// any channel set while the points were read. InternalTimeChannels must
						// hold at least one entry when this runs.
						ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
					}
				}
			}

			return res;
		}

		private LoopUnit ReadMCP2333()
		{
			string name = string.Empty;
			UInt32 val = 0;

			MCP2333 res = new MCP2333();

			for (string[] values = NextLine(); values != null && values.Length > 0 && ! CheckEnd(values, "MCP2333"); values = NextLine())
			{
				if (values[0] == "NAME")
				{ Assign(ref name, values); res.Name = name; }
				else if (values[0] == "ID")
				{ Assign(ref val, values); res.Id = val; }
				else if (values[0] == "START" && values[1] == "ALARMPOINTS")
				{
					ReadAlarmPoints(res.GetAlarmPoints());

					foreach (AlarmPoint ap in res.GetAlarmPoints())
					{
						ap.Parent = res;
						ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
					}
				}
			}

			return res;
		}

		/// <summary>
		/// The end tag checked is "MCP4333", while the object built is an MCP4433. Apart from the
		/// extra SEQUENCENUMBER key, it handles alarm points the same way as the other MCP readers.
		/// </summary>
		private LoopUnit ReadMCP4333()
		{
			string name = string.Empty;
			UInt32 val = 0;

			MCP4433 res = new MCP4433();

			for (string[] values = NextLine(); values != null && values.Length > 0 && ! CheckEnd(values, "MCP4333"); values = NextLine())
			{
				if (values[0] == "NAME")
				{ Assign(ref name, values); res.Name = name; }
				else if (values[0] == "ID")
				{ Assign(ref val, values); res.Id = val; }
				else if (values[0] == "SEQUENCENUMBER")
				{ Assign(ref val, values); res.SequenceNumber = val; }
				else if (values[0] == "START" && values[1] == "ALARMPOINTS")
				{
					ReadAlarmPoints(res.GetAlarmPoints());

					foreach (AlarmPoint ap in res.GetAlarmPoints())
					{
						ap.Parent = res;
						ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
					}
				}
			}

			return res;
		}

		private LoopUnit ReadZI12821()
		{
			string name = string.Empty;
			UInt32 val = 0;

			ZI12821 res = new ZI12821();

			for (string[] values = NextLine(); values != null && values.Length > 0 && ! CheckEnd(values, "ZI12821"); values = NextLine())
			{
				if (values[0] == "NAME")
				{ Assign(ref name, values); res.Name = name; }
				else if (values[0] == "ID")
				{ Assign(ref val, values); res.Id = val; }
				else if (values[0] == "START" && values[1] == "ALARMPOINTS")
				{
					ReadAlarmPoints(res.GetAlarmPoints());

					foreach (AlarmPoint ap in res.GetAlarmPoints())
						ap.Parent = res;
				}
			}

			return res;
		}

		/// <summary>
		/// No nested sections are read here. A START line matches no branch, so the lines of such a
		/// section flow through the loop as unknown keys until CheckEnd matches.
		/// </summary>
		private LoopUnit ReadSCI4370()
		{
			string name = string.Empty;
			UInt32 val = 0;

			SCI4370 res = new SCI4370();

			for (string[] values = NextLine(); values != null && values.Length > 0 && ! CheckEnd(values, "SCI4370"); values = NextLine())
			{
				if (values[0] == "NAME")
				{ Assign(ref name, values); res.Name = name; }
				else if (values[0] == "ID")
				{ Assign(ref val, values); res.Id = val; }
				else if (values[0] == "SEQUENCENUMBER")
				{ Assign(ref val, values); res.SequenceNumber = val; }
			}

			return res;
		}

		/// <summary>
		/// Only NAME and ID are taken; every other line up to the end tag is passed over.
		/// </summary>
		private LoopUnit ReadEPS3366()
		{
			string name = string.Empty;
			UInt32 val = 0;

			EPS3366 res = new EPS3366();

			for (string[] values = NextLine(); values != null && values.Length > 0 && ! CheckEnd(values, "EPS3366"); values = NextLine())
			{
				if (values[0] == "NAME")
				{ Assign(ref name, values); res.Name = name; }
				else if (values[0] == "ID")
				{ Assign(ref val, values); res.Id = val; }
			}

			return res;
		}

		/// <summary>
		/// FDC is assigned by reference into FireDoorClosing. The OUTPUTS section is consumed by
		/// ReadOutputs into the unit's output collection, and no parent links are set here.
		/// </summary>
		private LoopUnit ReadSU23364()
		{
			string name = string.Empty;
			UInt32 val = 0;

			SU23364 res = new SU23364();

			for (string[] values = NextLine(); values != null && values.Length > 0 && ! CheckEnd(values, "SU23364"); values = NextLine())
			{
				if (values[0] == "NAME")
				{ Assign(ref name, values); res.Name = name; }
				else if (values[0] == "ID")
				{ Assign(ref val, values); res.Id = val; }
				else if (values[0] == "FDC")
				{ Assign(ref res.FireDoorClosing, values); }
				else if (values[0] == "START" && values[1] == "OUTPUTS")
				{ ReadOutputs(res.GetOutputs()); }
			}

			return res;
		}

		/// <summary>
		/// The three sound-type keys are set through the SounderOrSiren view of the unit.
		/// Enum.Parse is case-sensitive here and throws ArgumentException for an unknown name. It
		/// also accepts a numeric token, which yields that number even if no named member has it.
		/// </summary>
		private LoopUnit ReadASI3377()
		{
			string name = string.Empty;
			UInt32 val = 0;

			ASI3377 res = new ASI3377();

			for (string[] values = NextLine(); values != null && values.Length > 0 && ! CheckEnd(values, "ASI3377"); values = NextLine())
			{
				if (values[0] == "NAME")
				{ Assign(ref name, values); res.Name = name; }
				else if (values[0] == "ID")
				{ Assign(ref val, values); res.Id = val; }
				else if (values[0] == "HIGHPRIORITYSOUNDTYPE")
				{ ((SounderOrSiren)res).HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), values[1]); }
				else if (values[0] == "LOWPRIORITYSOUNDTYPE")
				{ ((SounderOrSiren)res).LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), values[1]); }
				else if (values[0] == "MEDPRIORITYSOUNDTYPE")
				{ ((SounderOrSiren)res).MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), values[1]); }
				else if (values[0] == "START" && values[1] == "OUTPUTS")
				{ ReadOutputs(res.GetOutputs()); }
			}

			return res;
		}

		/// <summary>
		/// Same sound-type and OUTPUTS handling as ASI3377, plus SEQUENCENUMBER. That key goes
		/// through the shared scratch value, the same one used for ID.
		/// </summary>
		private LoopUnit ReadASI4477()
		{
			string name = string.Empty;
			UInt32 val = 0;

			ASI4477 res = new ASI4477();

			for (string[] values = NextLine(); values != null && values.Length > 0 && ! CheckEnd(values, "ASI4477"); values = NextLine())
			{
				if (values[0] == "NAME")
				{ Assign(ref name, values); res.Name = name; }
				else if (values[0] == "ID")
				{ Assign(ref val, values); res.Id = val; }
				else if (values[0] == "HIGHPRIORITYSOUNDTYPE")
				{ ((SounderOrSiren)res).HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), values[1]); }
				else if (values[0] == "LOWPRIORITYSOUNDTYPE")
				{ ((SounderOrSiren)res).LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), values[1]); }
				else if (values[0] == "MEDPRIORITYSOUNDTYPE")
				{ ((SounderOrSiren)res).MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), values[1]); }
				else if (values[0] == "START")
				{
					// An inner check is used here so that a START line for any other section falls
					// through silently instead of reaching the SEQUENCENUMBER test.
					if (values[1] == "OUTPUTS")
					{ ReadOutputs(res.GetOutputs()); }
				}
				else if (values[0] == "SEQUENCENUMBER")
				{ Assign(ref val, values); res.SequenceNumber = val; }
			}

			return res;
		}

		/// <summary>
		/// Handles the same keys as ASI3377 (name, id, the three sound types and an OUTPUTS
		/// section) for an ASB3378 unit.
		/// </summary>
		private LoopUnit ReadASB3378()
		{
			string name = string.Empty;
			UInt32 val = 0;

			ASB3378 res = new ASB3378();

			for (string[] values = NextLine(); values != null && values.Length > 0 && ! CheckEnd(values, "ASB3378"); values = NextLine())
			{
				if (values[0] == "NAME")
				{ Assign(ref name, values); res.Name = name; }
				else if (values[0] == "ID")
				{ Assign(ref val, values); res.Id = val; }
				else if (values[0] == "HIGHPRIORITYSOUNDTYPE")
				{ ((SounderOrSiren)res).HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), values[1]); }
				else if (values[0] == "LOWPRIORITYSOUNDTYPE")
				{ ((SounderOrSiren)res).LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), values[1]); }
				else if (values[0] == "MEDPRIORITYSOUNDTYPE")
				{ ((SounderOrSiren)res).MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), values[1]); }
				else if (values[0] == "START" && values[1] == "OUTPUTS")
				{ ReadOutputs(res.GetOutputs()); }
			}

			// The unit is returned even when the stream ran out before the ASB3378 end tag.
			return res;
		}
	}
}
