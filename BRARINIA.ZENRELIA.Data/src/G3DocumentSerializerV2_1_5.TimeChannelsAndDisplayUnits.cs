/*
 * Reads and writes the sections of a line-based document format in which each block opens with a
 * START line and closes with a matching END line; the sections cover control units, time channels,
 * external time channels, external faults, technical warnings, interlocking combinations and
 * display units. Read opens the stream as UTF-16 and reads the header lines. It then hands each
 * top-level START line to a reader, which pulls lines through NextLine until CheckEnd finds its
 * END. Readers build objects and either register them with the document through AddSerializing or
 * add them to a parent collection. Control-unit children take the shared _CurrentControlUnit as
 * owner, so they must be read while it is set. Writers emit the same keywords through _SW, so the
 * readers here can read their output back.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Collections.Generic;
using System.Text;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_1_5 : IDocumentSerializer
	{
		#region Serialize and Deserialize

		#region ControlUnit

		/// <summary>
		/// Fills _CurrentControlUnit from keyword lines until END EBLG3CONTROLUNIT, a null line or
		/// an empty token array, so Read must create the unit first. Keys that need a value use
		/// Args[1] directly, so a missing value throws. NAME falls back to an empty string, and the
		/// WINDOWS and HASPID keys are ignored when they have no value.
		/// </summary>
		private void ReadControlUnit()
		{
			// Marks that the first OUTPUTS block has been consumed. The first block goes to
			// RelayOutputs and any later one to VoltageOutputs, so relay outputs must come first
			// in the file.
			bool voltageRead = false;
			for (var Args = NextLine(); Args != null && Args.Length > 0 && !CheckEnd(Args, "EBLG3CONTROLUNIT"); Args = NextLine())
			{
				if (Args[0] == "ID")
				{
					_CurrentControlUnit.Id = uint.Parse(Args[1]);
				}
				else if (Args[0] == "NAME")
				{
					_CurrentControlUnit.Name = Args.Length > 1 ? Args[1] : string.Empty;
				}
				else if (Args[0] == "DOWNLOADED")
				{
					// Tries a timestamp with seconds first, then one without. If both fail,
					// LatestDownload becomes DateTime.MinValue rather than stopping the load. With
					// a null provider, ParseExact uses the current culture.
					var read = false;
					try
					{
						_CurrentControlUnit.LatestDownload = DateTime.ParseExact(Args[1], "yyyy-MM-dd HH:mm:ss", null);
						read = true;
					}
					catch
					{
						;
					}
					if (!read)
					{
						try
						{
							_CurrentControlUnit.LatestDownload = DateTime.ParseExact(Args[1], "yyyy-MM-dd HH:mm", null);
						}
						catch
						{
							_CurrentControlUnit.LatestDownload = DateTime.MinValue;
						}
					}
				}
				else if (Args[0] == "WINDOWSUSER" && Args.Length > 1)
				{
					_CurrentControlUnit.WindowsUser = Args[1];
				}
				else if (Args[0] == "WINDOWSDOMAIN" && Args.Length > 1)
				{
					_CurrentControlUnit.WindowsDomain = Args[1];
				}
				else if (Args[0] == "WINDOWSCOMPUTER" && Args.Length > 1)
				{
					_CurrentControlUnit.WindowsComputer = Args[1];
				}
				else if (Args[0] == "HASPID" && Args.Length > 1)
				{
					_CurrentControlUnit.HaspId = Args[1];
				}
				else if (Args[0] == "PRINTER")
				{
					// bool.Parse accepts True or False in any letter case, which matches what
					// bool.ToString writes, and throws on anything else.
					_CurrentControlUnit.Printer = bool.Parse(Args[1]);
				}
				else if (Args[0] == "MMI")
				{
					_CurrentControlUnit.MMI = bool.Parse(Args[1]);
				}
				else if (Args[0] == "DATACONVERTER")
				{
					_CurrentControlUnit.DataConverter = bool.Parse(Args[1]);
				}
				else if (Args[0] == "USESELECTIVEALARMRESET")
				{
					_CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(Args[1]);
				}
				else if (Args[0] == "SUPPRESSBUZZERDURINGFAULT")
				{
					_CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(Args[1]);
				}
				else if (Args[0] == "PREWARNING")
				{
					_CurrentControlUnit.UsePreWarning = bool.Parse(Args[1]);
				}
				else if (Args[0] == "DOWNLOADREQUIRED")
				{
					_CurrentControlUnit.DownloadRequired = bool.Parse(Args[1]);
				}
				else if (Args[0] == "NLU")
				{
					_CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(Args[1]);
				}
				else if (Args[0] == "START")
				{
					// Nested blocks go to their own readers, which consume lines up to their own
					// END line, so this loop resumes on the line after the block.
					if (Args[1] == "LOOPS")
					{
						ReadLoops(_CurrentControlUnit.Loops);
					}
					else if (Args[1] == "IOMS")
					{
						ReadIOMS(_CurrentControlUnit.Loops);
					}
					else if (Args[1] == "OUTPUTS")
					{
						if (!voltageRead)
						{
							ReadOutputs(_CurrentControlUnit.RelayOutputs);
							voltageRead = true;
						}
						else
						{
							Output[] V = _CurrentControlUnit.VoltageOutputs;
							ReadOutputs(V);
						}
					}
					else if (Args[1] == "INPUTS")
					{
						ReadInputs(_CurrentControlUnit.Inputs, true);
					}
					else if (Args[1] == "INTERLOCKINGCOMBINATIONS")
					{
						ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
					}
					else if (Args[1] == "DISPLAYUNITS")
					{
						ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
					}
					else if (Args[1] == "EXPANSIONBOARDS")
					{
						ReadExpansionBoards();
					}
					else if (Args[1] == "COLLECTION9904")
					{
						// No reader is called for this block, so its inner lines are checked by
						// this loop like any other key lines.
						;
					}
					else if (Args[1] == "SELECTIVEALARMPRESENTATION")
					{
						ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
					}
					else if (Args[1] == "WEBSERVERUNIT")
					{
						_CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
					}
					else
					{
						// Skips an unrecognised block by reading until the END line that carries
						// the block's name; the START line itself is checked first.
						for (string S = Args[1]; !CheckEnd(Args, S); Args = NextLine())
						{ }
					}
				}
			}
		}

		#endregion ControlUnit

		#region TimeChannel

		/// <summary>
		/// Writes one day as a START DAY block holding a FROM line and a TO line for each interval,
		/// in list order and indented one tab deeper.
		/// </summary>
		private void WriteTimeChannelDay(List<Interval> Day, string Indent)
		{
			_SW.WriteLine(Indent + "START DAY");

			for (var i = 0; i < Day.Count; i++)
			{
				var IV = Day[i];
				_SW.WriteLine(Indent + "\tFROM " + IV.F.ToString());
				_SW.WriteLine(Indent + "\tTO " + IV.T.ToString());
			}

			_SW.WriteLine(Indent + "END DAY");
		}

		/// <summary>
		/// Appends intervals from the FROM and TO lines of one DAY block. F and T keep their last
		/// values, and an interval is added at each TO, paired with the latest FROM or with 0 if no
		/// FROM came. For example, FROM 5 then TO 9 adds Interval(5, 9). Reading stops at END DAY
		/// or at a line with fewer than two tokens.
		/// </summary>
		private void ReadTimeChannelDay(List<Interval> Day)
		{
			var Args = NextLine();

			var F = 0;
			var T = 0;
			while (Args.Length > 1 && !CheckEnd(Args, "DAY"))
			{
				if (Args[0] == "FROM")
				{
					Assign(ref F, Args);
				}
				else if (Args[0] == "TO")
				{
					Assign(ref T, Args);
					Day.Add(new Interval(F, T));
				}
				Args = NextLine();
			}
		}

		/// <summary>
		/// Writes the channel header, then the eight day lists in a fixed order: Monday to Sunday,
		/// followed by NHIntervals. ReadTimeChannel assigns days purely by this order.
		/// </summary>
		private void WriteTimeChannel(InternalTimeChannel TC, string Indent)
		{
			_SW.WriteLine(Indent + "START TIMECHANNEL");
			_SW.WriteLine(Indent + "\tID " + TC.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + TC.Name);
			_SW.WriteLine(Indent + "\tREADONLY " + TC.ReadOnly.ToString());

			WriteTimeChannelDay(TC.MondayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.TuesdayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.WednesdayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.ThursdayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.FridayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.SaturdayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.SundayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.NHIntervals, Indent + "\t");

			_SW.WriteLine(Indent + "END TIMECHANNEL");
		}

		/// <summary>
		/// Fills TC from a TIMECHANNEL block. ID and NAME pass through locals before they are
		/// stored in properties, while READONLY is assigned in place by reference.
		/// </summary>
		private void ReadTimeChannel(InternalTimeChannel TC)
		{
			uint id = 0;
			var name = string.Empty;

			var Args = NextLine();

			var day = 0;
			while (Args.Length > 0 && !CheckEnd(Args, "TIMECHANNEL"))
			{
				if (Args[0] == "ID")
				{
					Assign(ref id, Args);
					TC.Id = id;
				}
				else if (Args[0] == "NAME")
				{
					Assign(ref name, Args);
					TC.Name = name;
				}
				else if (Args[0] == "READONLY")
				{
					Assign(ref TC.ReadOnly, Args);
				}
				else
				{
					if (Args[0] == "START" && Args[1] == "DAY")
					{
						// day counts the START DAY blocks, so the first block maps to Monday and
						// the eighth to NHIntervals. A ninth block matches no case, and its lines
						// are then passed over by this loop.
						switch (day++)
						{
							case 0:
								{
									ReadTimeChannelDay(TC.MondayIntervals);
									break;
								}

							case 1:
								{
									ReadTimeChannelDay(TC.TuesdayIntervals);
									break;
								}

							case 2:
								{
									ReadTimeChannelDay(TC.WednesdayIntervals);
									break;
								}

							case 3:
								{
									ReadTimeChannelDay(TC.ThursdayIntervals);
									break;
								}

							case 4:
								{
									ReadTimeChannelDay(TC.FridayIntervals);
									break;
								}

							case 5:
								{
									ReadTimeChannelDay(TC.SaturdayIntervals);
									break;
								}

							case 6:
								{
									ReadTimeChannelDay(TC.SundayIntervals);
									break;
								}

							case 7:
								{
									ReadTimeChannelDay(TC.NHIntervals);
									break;
								}
						}
					}
				}
				Args = NextLine();
			}
		}

		/// <summary>
		/// Writes each internal time channel of the document inside one TIMECHANNELS block,
		/// indented one tab.
		/// </summary>
		private void WriteTimeChannels()
		{
			_SW.WriteLine("START TIMECHANNELS");

			foreach (var Entry in _Doc.InternalTimeChannels)
			{
				WriteTimeChannel(Entry as InternalTimeChannel, "\t");
			}

			_SW.WriteLine("END TIMECHANNELS");
		}

		/// <summary>
		/// Creates a fresh InternalTimeChannel for each START TIMECHANNEL line, fills it, and then
		/// registers it with the document; other lines are read past. A line with fewer than two
		/// tokens also ends the loop.
		/// </summary>
		private void ReadTimeChannels()
		{
			var Args = NextLine();

			while (Args.Length > 1 && !CheckEnd(Args, "TIMECHANNELS"))
			{
				if (Args[0] == "START" && Args[1] == "TIMECHANNEL")
				{
					var TC = new InternalTimeChannel(String.Empty, 0, _System);
					ReadTimeChannel(TC);
					_Doc.AddSerializing(this, TC);
				}
				Args = NextLine();
			}
		}

		#endregion TimeChannel

		#region ExternalTimeChannels

		/// <summary>
		/// Only the name is written, so a channel read back keeps the id 0 given to its
		/// constructor.
		/// </summary>
		private void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
		{
			_SW.WriteLine(Indent + "START EXTERNALTIMECHANNEL");
			_SW.WriteLine(Indent + "\tNAME " + TC.Name);
			_SW.WriteLine(Indent + "END EXTERNALTIMECHANNEL");
		}

		private void ReadExternalTimeChannel(ExternalTimeChannel TC)
		{
			var Args = NextLine();

			while (Args.Length > 1 && !CheckEnd(Args, "EXTERNALTIMECHANNEL"))
			{
				if (Args[0] == "NAME")
				{
					var name = string.Empty;
					Assign(ref name, Args);
					TC.Name = name;
				}
				Args = NextLine();
			}
		}

		private void WriteExternalTimeChannels(string Indent)
		{
			_SW.WriteLine(Indent + "START EXTERNALTIMECHANNELS");

			foreach (ExternalTimeChannel Entry in _Doc.ExternalTimeChannels)
			{
				WriteExternalTimeChannel(Entry, Indent + "\t");
			}

			_SW.WriteLine(Indent + "END EXTERNALTIMECHANNELS");
		}

		/// <summary>
		/// Builds, fills and registers one ExternalTimeChannel per START EXTERNALTIMECHANNEL line;
		/// a null line ends the loop as well as the END line.
		/// </summary>
		private void ReadExternalTimeChannels()
		{
			var Args = NextLine();

			while (Args != null && Args.Length > 0 && !CheckEnd(Args, "EXTERNALTIMECHANNELS"))
			{
				if (Args[0] == "START" && Args[1] == "EXTERNALTIMECHANNEL")
				{
					var TC = new ExternalTimeChannel(String.Empty, 0, _System);
					ReadExternalTimeChannel(TC);
					_Doc.AddSerializing(this, TC);
				}
				Args = NextLine();
			}
		}

		#endregion ExternalTimeChannels

		#region ExternalFaults

		private void WriteExternalFault(ExternalFault EF, string Indent)
		{
			_SW.WriteLine(Indent + "START EXTERNALFAULT");
			_SW.WriteLine(Indent + "\tID " + EF.Id.ToString());
			_SW.WriteLine(Indent + "\tTEXT " + EF.Text);
			_SW.WriteLine(Indent + "END EXTERNALFAULT");
		}

		/// <summary>
		/// Accepts TEXT and ID in either order and ignores other keys inside the block.
		/// </summary>
		private void ReadExternalFault(ExternalFault EF)
		{
			var Args = NextLine();

			while (Args.Length > 1 && !CheckEnd(Args, "EXTERNALFAULT"))
			{
				if (Args[0] == "TEXT")
				{
					var text = string.Empty;
					Assign(ref text, Args);
					EF.Text = text;
				}
				else if (Args[0] == "ID")
				{
					uint id = 0;
					Assign(ref id, Args);
					EF.Id = id;
				}
				Args = NextLine();
			}
		}

		private void WriteExternalFaults(string Indent)
		{
			_SW.WriteLine(Indent + "START EXTERNALFAULTS");

			foreach (ExternalFault Entry in _Doc.ExternalFaults)
			{
				WriteExternalFault(Entry, Indent + "\t");
			}

			_SW.WriteLine(Indent + "END EXTERNALFAULTS");
		}

		/// <summary>
		/// Builds an ExternalFault with empty text and id 0 for each START EXTERNALFAULT line,
		/// fills it from its block and registers it with the document.
		/// </summary>
		private void ReadExternalFaults()
		{
			var Args = NextLine();

			while (Args != null && Args.Length > 0 && !CheckEnd(Args, "EXTERNALFAULTS"))
			{
				if (Args[0] == "START" && Args[1] == "EXTERNALFAULT")
				{
					var EF = new ExternalFault(String.Empty, 0, _System);
					ReadExternalFault(EF);
					_Doc.AddSerializing(this, EF);
				}
				Args = NextLine();
			}
		}

		#endregion ExternalFaults

		#region TechnicalWarnings

		private void WriteTechnicalWarning(TechnicalWarning TW, string Indent)
		{
			_SW.WriteLine(Indent + "START TECHNICALWARNING");
			_SW.WriteLine(Indent + "\tID " + TW.Id.ToString());
			_SW.WriteLine(Indent + "\tTEXT " + TW.Text);
			_SW.WriteLine(Indent + "END TECHNICALWARNING");
		}

		/// <summary>
		/// Accepts TEXT and ID in either order, and stops at END TECHNICALWARNING or at a line with
		/// fewer than two tokens.
		/// </summary>
		private void ReadTechnicalWarning(TechnicalWarning TW)
		{
			var Args = NextLine();

			while (Args.Length > 1 && !CheckEnd(Args, "TECHNICALWARNING"))
			{
				if (Args[0] == "TEXT")
				{
					var text = string.Empty;
					Assign(ref text, Args);
					TW.Text = text;
				}
				else if (Args[0] == "ID")
				{
					uint id = 0;
					Assign(ref id, Args);
					TW.Id = id;
				}
				Args = NextLine();
			}
		}

		private void WriteTechnicalWarnings(string Indent)
		{
			_SW.WriteLine(Indent + "START TECHNICALWARNINGS");

			foreach (TechnicalWarning Entry in _Doc.TechnicalWarnings)
			{
				WriteTechnicalWarning(Entry, Indent + "\t");
			}

			_SW.WriteLine(Indent + "END TECHNICALWARNINGS");
		}

		/// <summary>
		/// Builds, fills and registers one TechnicalWarning per START TECHNICALWARNING line.
		/// </summary>
		private void ReadTechnicalWarnings()
		{
			var Args = NextLine();

			while (Args != null && Args.Length > 0 && !CheckEnd(Args, "TECHNICALWARNINGS"))
			{
				if (Args[0] == "START" && Args[1] == "TECHNICALWARNING")
				{
					var TW = new TechnicalWarning(String.Empty, 0, _System);
					ReadTechnicalWarning(TW);
					_Doc.AddSerializing(this, TW);
				}
				Args = NextLine();
			}
		}

		#endregion TechnicalWarnings

		#region InterlockingCombinations

		/// <summary>
		/// Builds a combination owned by _CurrentControlUnit, so it is only meaningful while a
		/// control unit is being read. SelectedInput and SelectedOutput start null; Read resolves
		/// them by Id after the whole control unit block is loaded, because inputs and outputs may
		/// appear later in that block.
		/// </summary>
		private InterlockingCombination ReadInterlockingCombination()
		{
			var I = new InterlockingCombination(_CurrentControlUnit) { SelectedInput = null, SelectedOutput = null };

			uint id = 0;
			var area = 0;
			var point = 0;
			// full and point are shared by several keys, and each value is copied into the
			// combination right after Assign sets it.
			var full = false;
			var tmp = string.Empty;
			var Args = NextLine();
			while (Args != null && Args.Length > 0 && !CheckEnd(Args, "INTERLOCKINGCOMBINATION"))
			{
				if (Args[0] == "ID")
				{
					Assign(ref id, Args);
					I.Id = id;
				}
				else if (Args[0] == "NAME")
				{
					Assign(ref tmp, Args);
					I.Name = tmp;
				}
				else if (Args[0] == "AREA")
				{
					Assign(ref area, Args);
					I.Area = area;
				}
				else if (Args[0] == "POINT")
				{
					Assign(ref point, Args);
					I.Point = point;
				}
				else if (Args[0] == "ACTIVATEBUZZER")
				{
					Assign(ref full, Args);
					I.ActivateBuzzer = full;
				}
				else if (Args[0] == "LATCHINGOUTPUT")
				{
					Assign(ref full, Args);
					I.LatchingOutput = full;
				}
				else if (Args[0] == "FAULT")
				{
					Assign(ref full, Args);
					I.Fault = full;
				}
				else if (Args[0] == "FAULTDETECTIONTIME")
				{
					Assign(ref point, Args);
					I.FaultDetectionTime = point;
				}
				else if (Args[0] == "TEXT")
				{
					Assign(ref tmp, Args);
					I.Text = tmp;
				}
				Args = NextLine();
			}

			return I;
		}

		/// <summary>
		/// The field order here matches the keys ReadInterlockingCombination accepts, though that
		/// reader does not depend on the order.
		/// </summary>
		private void WriteInterlockingCombination(InterlockingCombination I, string Indent)
		{
			_SW.WriteLine(Indent + "START INTERLOCKINGCOMBINATION");
			_SW.WriteLine(Indent + "\tID " + I.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + I.Name);
			_SW.WriteLine(Indent + "\tAREA " + I.Area.ToString());
			_SW.WriteLine(Indent + "\tPOINT " + I.Point.ToString());
			_SW.WriteLine(Indent + "\tACTIVATEBUZZER " + I.ActivateBuzzer.ToString());
			_SW.WriteLine(Indent + "\tLATCHINGOUTPUT " + I.LatchingOutput.ToString());
			_SW.WriteLine(Indent + "\tFAULT " + I.Fault.ToString());
			_SW.WriteLine(Indent + "\tFAULTDETECTIONTIME " + I.FaultDetectionTime.ToString());
			_SW.WriteLine(Indent + "\tTEXT " + I.Text);
			_SW.WriteLine(Indent + "END INTERLOCKINGCOMBINATION");
		}

		private void WriteInterlockingCombinations(EBLObjectCollection<InterlockingCombination> L, string Indent)
		{
			_SW.WriteLine(Indent + "START INTERLOCKINGCOMBINATIONS");

			foreach (InterlockingCombination Entry in L)
			{
				WriteInterlockingCombination(Entry, Indent);
			}

			_SW.WriteLine(Indent + "END INTERLOCKINGCOMBINATIONS");
		}

		/// <summary>
		/// Sets each combination's Parent to the collection before adding it to Items.
		/// </summary>
		private void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
		{
			var Args = NextLine();

			while (Args != null && Args.Length > 0 && !CheckEnd(Args, "INTERLOCKINGCOMBINATIONS"))
			{
				if (Args[0] == "START" && Args[1] == "INTERLOCKINGCOMBINATION")
				{
					InterlockingCombination II = ReadInterlockingCombination();
					II.Parent = I;
					I.Items.Add(II);
				}
				Args = NextLine();
			}
		}

		/// <summary>
		/// Writes one ID line for each referenced control unit, taking the Id from the contained
		/// object.
		/// </summary>
		private void WriteSelectedAlarmPresentationControlUnits(ControlUnit CU, string Indent)
		{
			_SW.WriteLine($"{Indent}START SELECTIVEALARMPRESENTATION");
			foreach (var reference in CU.SelectiveAlarmPresentationControlUnits.Items)
			{
				_SW.WriteLine($"{Indent}\tID {reference.ContainedEBLObject.Id.ToString()}");
			}
			_SW.WriteLine($"{Indent}END SELECTIVEALARMPRESENTATION");
		}

		/// <summary>
		/// Adds a reference that holds only the Id of each listed control unit; Read calls
		/// UpdateSelectiveAlarmPresentation once all sections are loaded.
		/// </summary>
		private void ReadSelectedAlarmPresentationControlUnits(ControlUnit CU)
		{
			var Args = NextLine();

			while (Args != null && Args.Length > 0 && !CheckEnd(Args, "SELECTIVEALARMPRESENTATION"))
			{
				if (Args[0] == "ID")
				{
					var reference = new AlarmPresentationSelectedControlUnit(CU);
					uint CUId = 0;
					Assign(ref CUId, Args);

					reference.Id = CUId;
					CU.SelectiveAlarmPresentationControlUnits.Items.Add(reference);
				}
				Args = NextLine();
			}
		}

		#endregion InterlockingCombinations

		#region DisplayUnits

		/// <summary>
		/// FUNCTION is parsed by enum name, which matches the ToString output of
		/// WriteRS485UnitSelectors; Enum.Parse throws on an unknown name. The remaining keys are
		/// assigned into the selector's fields by reference.
		/// </summary>
		private DisplayUnitSelector ReadRS485Selector()
		{
			var RS485 = new DisplayUnitSelector();

			var Args = NextLine();

			while (Args != null && Args.Length > 0 && !CheckEnd(Args, "RS485SELECTOR"))
			{
				if (Args[0] == "FUNCTION")
				{
					RS485.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), Args[1]);
				}
				else if (Args[0] == "CU1")
				{
					Assign(ref RS485.CU1, Args);
				}
				else if (Args[0] == "CU2")
				{
					Assign(ref RS485.CU2, Args);
				}
				else if (Args[0] == "Z1")
				{
					Assign(ref RS485.Z1, Args);
				}
				else if (Args[0] == "Z2")
				{
					Assign(ref RS485.Z2, Args);
				}
				else if (Args[0] == "A1")
				{
					Assign(ref RS485.A1, Args);
				}
				else if (Args[0] == "A2")
				{
					Assign(ref RS485.A2, Args);
				}
				Args = NextLine();
			}

			return RS485;
		}

		/// <summary>
		/// Any START line here begins a selector, whatever its second token is.
		/// </summary>
		private void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
		{
			var Args = NextLine();

			while (Args != null && Args.Length > 0 && !CheckEnd(Args, "RS485SELECTORS"))
			{
				if (Args[0] == "START")
				{
					Selectors.Add(ReadRS485Selector());
				}
				Args = NextLine();
			}
		}

		/// <summary>
		/// Writes each selector as a nested RS485SELECTOR block with all seven values, one tab
		/// deeper.
		/// </summary>
		private void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, string Indent)
		{
			_SW.WriteLine(Indent + "START RS485SELECTORS");
			foreach (DisplayUnitSelector Entry in Selectors)
			{
				_SW.WriteLine(Indent + "\tSTART RS485SELECTOR");
				_SW.WriteLine(Indent + "\t\tFUNCTION " + Entry.SelectorFunction.ToString());
				_SW.WriteLine(Indent + "\t\tCU1 " + Entry.CU1.ToString());
				_SW.WriteLine(Indent + "\t\tCU2 " + Entry.CU2.ToString());
				_SW.WriteLine(Indent + "\t\tZ1 " + Entry.Z1.ToString());
				_SW.WriteLine(Indent + "\t\tZ2 " + Entry.Z2.ToString());
				_SW.WriteLine(Indent + "\t\tA1 " + Entry.A1.ToString());
				_SW.WriteLine(Indent + "\t\tA2 " + Entry.A2.ToString());
				_SW.WriteLine(Indent + "\tEND RS485SELECTOR");
			}
			_SW.WriteLine(Indent + "END RS485SELECTORS");
		}

		/// <summary>
		/// Wraps the list in a TextDataBase so that the shared ReadTexts can fill it.
		/// </summary>
		private void ReadRS485UnitTexts(TextRecordList L)
		{
			ReadTexts(new TextDataBase(_Doc, L));
		}

		private void WriteRS485Texts(TextRecordList L, string Indent)
		{
			WriteTexts(new TextDataBase(_Doc, L), Indent);
		}

		/// <summary>
		/// Builds a display unit owned by _CurrentControlUnit, so it belongs on the control unit
		/// reading path. The selector and text sub-blocks are read by their own readers into the
		/// unit's lists; any other START line matches no branch.
		/// </summary>
		private DisplayUnit ReadDisplayUnit()
		{
			var DU = new DisplayUnit(String.Empty, 0, _CurrentControlUnit, 0, false);

			uint id = 0;
			var type = 0;
			var b = false;
			var tmp = string.Empty;
			var Args = NextLine();
			while (Args != null && Args.Length > 0 && !CheckEnd(Args, "DISPLAYUNIT"))
			{
				if (Args[0] == "NAME")
				{
					Assign(ref tmp, Args);
					DU.Name = tmp;
				}
				else if (Args[0] == "ID")
				{
					Assign(ref id, Args);
					DU.Id = id;
				}
				else if (Args[0] == "TYPE")
				{
					Assign(ref type, Args);
					DU.Type = type;
				}
				else if (Args[0] == "BUZZERDISABLED")
				{
					Assign(ref b, Args);
					DU.BuzzerDisabled = b;
				}
				else if (Args[0] == "START")
				{
					if (Args[1] == "RS485SELECTORS")
					{
						ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
					}
					else if (Args[1] == "TEXTS")
					{
						ReadRS485UnitTexts(DU.Texts);
					}
				}
				Args = NextLine();
			}
			return DU;
		}

		private void ReadDisplayUnits(DisplayUnitCollection L)
		{
			var Args = NextLine();

			while (Args != null && Args.Length > 0 && !CheckEnd(Args, "DISPLAYUNITS"))
			{
				if (Args[0] == "START" && Args[1] == "DISPLAYUNIT")
				{
					var DU = ReadDisplayUnit();
					DU.Parent = L;
					L.Add(DU);
				}
				Args = NextLine();
			}
		}

		/// <summary>
		/// Writes the scalar fields first, then the selector and text sub-blocks one tab deeper
		/// than the START DISPLAYUNIT line.
		/// </summary>
		private void WriteDisplayUnit(DisplayUnit DU, string Indent)
		{
			_SW.WriteLine(Indent + "START DISPLAYUNIT");

			_SW.WriteLine(Indent + "\tNAME " + DU.Name);
			_SW.WriteLine(Indent + "\tID " + DU.Id.ToString());
			_SW.WriteLine(Indent + "\tTYPE " + DU.Type.ToString());
			_SW.WriteLine(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled.ToString());

			WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
			WriteRS485Texts(DU.Texts, Indent + "\t");

			_SW.WriteLine(Indent + "END DISPLAYUNIT");
		}

		private void WriteDisplayUnits(DisplayUnitCollection L, string Indent)
		{
			_SW.WriteLine(Indent + "START DISPLAYUNITS");

			foreach (DisplayUnit Entry in L)
			{
				WriteDisplayUnit(Entry, Indent + "\t");
			}

			_SW.WriteLine(Indent + "END DISPLAYUNITS");
		}

		#endregion DisplayUnits

		/// <summary>
		/// Each of the three header writers emits one line. Read discards the first header line,
		/// parses the document type from the second, and reads a third as the site GUID unless that
		/// line already starts a block.
		/// </summary>
		private void WriteVersion()
		{
			_SW.WriteLine(DocumentVersionString);
		}

		private void WriteDocumentType()
		{
			_SW.WriteLine(_Doc.DocumentType);
		}

		private void WriteSiteIdentifier()
		{
			_SW.WriteLine(_Doc.SiteIdentifier);
		}

		/// <summary>
		/// Reads and drops lines up to the END line that carries S.
		/// </summary>
		private void SkipToEND(string S)
		{
			for (var Args = NextLine(); !CheckEnd(Args, S); Args = NextLine())
			{ }
		}

		/// <summary>
		/// Loads doc from S as UTF-16 text. After the header, each START line whose second token
		/// names a known section goes to its reader. Other lines, including the contents of unknown
		/// sections, are read past one at a time. The loop ends at a null line or at one with fewer
		/// than two tokens.
		/// </summary>
		public void Read(IDocument doc, System.IO.Stream S, bool fEBLWin = true)
		{
			_Doc = doc;
			_System = _Doc.FireAlarmSystem;

			using (_SR = new System.IO.StreamReader(S, Encoding.Unicode))
			{
				string[] Args = null;

				// The first line is read and dropped.
				SR.ReadLine();
				ReadDocumentType();
				// The site identifier line is optional. If this line already starts a block, it is
				// split into at most two tokens, keyword and name, and used as the first section
				// line. Otherwise it must parse as a GUID, or the Guid constructor throws.
				var metaLine = SR.ReadLine();
				if (metaLine.StartsWith("START"))
				{
					Args = metaLine.Split(new char[] { ' ', '\t' }, 2);
				}
				else
				{
					doc.SiteIdentifier = new Guid(metaLine);
					Args = NextLine();
				}

				while (Args != null && Args.Length > 1)
				{
					if (Args[0] == "START")
					{
						if (Args[1] == "DOCUMENTHISTORY")
						{
							ReadDocumentHistory();
						}
						else if (Args[1] == "CUID")
						{
							ReadCUId();
						}
						else if (Args[1] == "CONVENTION")
						{
							ReadConvention();
						}
						else if (Args[1] == "ALGORITHMS")
						{
							ReadAlgorithms();
						}
						else if (Args[1] == "OUTPUTSIGNALPERIODS")
						{
							ReadOutputSignalPeriods();
						}
						else if (Args[1] == "SYSTEM")
						{
							ReadSystem();
						}
						else if (Args[1] == "EBLG3CONTROLUNIT")
						{
							// Each control unit block gets a new unit, stored in
							// _CurrentControlUnit for the nested readers and registered after its
							// whole block is read.
							_CurrentControlUnit = new G3ControlUnit(String.Empty, 0, _System);
							ReadControlUnit();
							_Doc.AddSerializing(this, _CurrentControlUnit);

							// Links each interlocking combination to an input and an output, using
							// its Id as the interlocking index.
							foreach (var item in _CurrentControlUnit.InterlockingCombinations)
							{
								item.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)item.Id);
								item.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)item.Id);
							}
						}
						else if (Args[1] == "TEXTS")
						{
							// Clears the existing document texts so that the file's texts replace
							// them instead of being added to them.
							_Doc.Texts.Records.Clear();
							ReadTexts(_Doc.Texts);
						}
						else if (Args[1] == "TIMECHANNELS")
						{
							ReadTimeChannels();
						}
						else if (Args[1] == "NATIONALHOLIDAYS")
						{
							ReadNationalHolidays();
						}
						else if (Args[1] == "EXTERNALFAULTS")
						{
							ReadExternalFaults();
						}
						else if (Args[1] == "TECHNICALWARNINGS")
						{
							ReadTechnicalWarnings();
						}
						else if (Args[1] == "EXTERNALTIMECHANNELS")
						{
							ReadExternalTimeChannels();
						}
					}
					Args = NextLine();
				}
			}

			// These run once after every section has been read, so any part of the document they
			// use is already fully loaded.
			UpdateSelectiveAlarmPresentation();
			UpdateFanControlForMIO3361FC();

			// Marks the freshly loaded document as unmodified.
			_Doc.Modified = false;
		}

		/// <summary>
		/// Parses the first token of the line as an eDocumentType name, which throws on an unknown
		/// name; WriteDocumentType writes this name.
		/// </summary>
		private void ReadDocumentType()
		{
			var args = NextLine();
			_Doc.DocumentType = (eDocumentType)Enum.Parse(typeof(eDocumentType), args[0]);
		}

		#endregion Serialize and Deserialize
	}
}
