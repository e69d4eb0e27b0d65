/*
 * Reads and writes the control-unit, time-channel, external-fault, technical-warning,
 * interlocking, selective-alarm-presentation and display-unit sections of a line-based text
 * document, and holds the top-level Read entry point. Each section is a block opened by a "START
 * name" line and closed by an END line. The Write methods emit keyword-value lines with tab
 * indentation. The Read methods take tokenized lines from NextLine until CheckEnd reports the
 * block's end, and dispatch on the first token. Read sets the shared fields _Doc, _System and _SR
 * before any section reader runs, and sets _CurrentControlUnit before the control-unit,
 * interlocking and display-unit readers, which build objects owned by it.
 */
using BRARINIA.ZENRELIA.Data.Units;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_0_1 : IDocumentSerializer
	{
		#region ControlUnitRead

		/// <summary>
		/// Fills _CurrentControlUnit from key-value lines until the EBLG3CONTROLUNIT end, and hands
		/// each nested START block to its own reader. That reader consumes lines up to its block's
		/// end, so this loop resumes after the block. The loop also stops on a null or empty token
		/// array, and keys not listed here are ignored.
		/// </summary>
		private void ReadControlUnit()
		{
			// Set once the first OUTPUTS block has been read, and it stays true for the rest of
			// this control unit.
			bool bRelayOutputsRead = false;
			for (string[] str = NextLine(); str != null && str.Length != 0 && !CheckEnd(str, "EBLG3CONTROLUNIT"); str = NextLine())
			{
				// Keys are compared case-sensitively against the first token. NAME, the WINDOWS
				// keys and HASPID tolerate a missing value, while ID, NLU and the bool keys index
				// str[1] directly and throw on a missing or malformed value.
				if (str[0] == "ID")
					_CurrentControlUnit.Id = uint.Parse(str[1]);
				else if (str[0] == "NAME")
					_CurrentControlUnit.Name = str.Length > 1 ? str[1] : string.Empty;
				else if (str[0] == "DOWNLOADED")
				{
					// Two timestamp layouts are accepted: with seconds first, then without.
					// ParseExact with a null provider uses the current culture. If both fail,
					// including when the line has no value and str[1] throws inside the try, the
					// download time becomes DateTime.MinValue.
					bool b = false;
					try
					{
						_CurrentControlUnit.LatestDownload = DateTime.ParseExact(str[1], "yyyy-MM-dd HH:mm:ss", null);
						b = true;
					}
					catch { }
					if (!b)
						try
						{
							_CurrentControlUnit.LatestDownload = DateTime.ParseExact(str[1], "yyyy-MM-dd HH:mm", null);
						}
						catch
						{
							_CurrentControlUnit.LatestDownload = DateTime.MinValue;
						}
				}
				else if (str[0] == "WINDOWSUSER" && str.Length > 1)
					_CurrentControlUnit.WindowsUser = str[1];
				else if (str[0] == "WINDOWSDOMAIN" && str.Length > 1)
					_CurrentControlUnit.WindowsDomain = str[1];
				else if (str[0] == "WINDOWSCOMPUTER" && str.Length > 1)
					_CurrentControlUnit.WindowsComputer = str[1];
				else if (str[0] == "HASPID" && str.Length > 1)
					_CurrentControlUnit.HaspId = str[1];
				else if (str[0] == "PRINTER")
					_CurrentControlUnit.Printer = bool.Parse(str[1]);
				else if (str[0] == "MMI")
					_CurrentControlUnit.MMI = bool.Parse(str[1]);
				else if (str[0] == "DATACONVERTER")
					_CurrentControlUnit.DataConverter = bool.Parse(str[1]);
				else if (str[0] == "USESELECTIVEALARMRESET")
					_CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(str[1]);
				else if (str[0] == "SUPPRESSBUZZERDURINGFAULT")
					_CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(str[1]);
				else if (str[0] == "PREWARNING")
					_CurrentControlUnit.UsePreWarning = bool.Parse(str[1]);
				else if (str[0] == "DOWNLOADREQUIRED")
					_CurrentControlUnit.DownloadRequired = bool.Parse(str[1]);
				else if (str[0] == "NLU")
					_CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(str[1]);
				else if (str[0] == "START")
				{
					if (str[1] == "LOOPS")
						ReadLoops(_CurrentControlUnit.Loops);
					else if (str[1] == "IOMS")
						ReadIOMS(_CurrentControlUnit.Loops);
					else if (str[1] == "OUTPUTS")
					{
						// The relay outputs are stored first, the voltage outputs follow.
						if (!bRelayOutputsRead)
						{
							ReadOutputs(_CurrentControlUnit.RelayOutputs);
							bRelayOutputsRead = true;
						}
						else
						{
							// Any OUTPUTS block after the first is read into the voltage output
							// array.
							Output[] array = _CurrentControlUnit.VoltageOutputs;
							ReadOutputs(array);
						}
					}
					else if (str[1] == "INPUTS")
						ReadInputs(_CurrentControlUnit.Inputs, true);
					else if (str[1] == "INTERLOCKINGCOMBINATIONS")
						ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
					else if (str[1] == "DISPLAYUNITS")
						ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
					else if (str[1] == "EXPANSIONBOARDS")
					{
						// Deprecated - Used in R4-
						ReadExpansionBoards();
					}
					else if (str[1] == "COLLECTION9904")
					{
						// Deprecated R5-
					}
					else if (str[1] == "SELECTIVEALARMPRESENTATION")
						ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
					else if (str[1] == "WEBSERVERUNIT")
						_CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
					else
					{
						// Unknown nested blocks are skipped line by line until CheckEnd matches
						// the block's own name, so their contents are not read as control-unit
						// keys.
						string S = str[1];
						while (!CheckEnd(str, S))
							str = NextLine();
					}
				}
			}
		}

		#endregion ControlUnitRead

		#region TimeChannelWrite

		/// <summary>
		/// Writes one day as a START DAY / END DAY pair with a FROM line and a TO line per
		/// interval, in list order; an empty list gives just the two marker lines.
		/// ReadTimeChannelDay depends on FROM coming before TO.
		/// </summary>
		private void WriteTimeChannelDay(List<Interval> Day, string Indent)
		{
			_SW.WriteLine(Indent + "START DAY");
			foreach (Interval I in Day)
			{
				_SW.WriteLine(Indent + "\tFROM " + I.F);
				_SW.WriteLine(Indent + "\tTO " + I.T);
			}
			_SW.WriteLine(Indent + "END DAY");
		}

		/// <summary>
		/// Builds intervals from FROM/TO pairs: FROM only records a start, and each TO adds
		/// Interval(From, To), so FROM 480 then TO 1020 gives Interval(480, 1020). From keeps its
		/// last value, so a TO with no earlier FROM in the day uses 0, and a trailing FROM with no
		/// TO adds nothing. The loop also ends on any line with fewer than two tokens.
		/// </summary>
		private void ReadTimeChannelDay(List<Interval> Day)
		{
			string[] str = NextLine();
			int From = 0, To = 0;
			while (str.Length > 1 && !CheckEnd(str, "DAY"))
			{
				if (str[0] == "FROM")
					Assign(ref From, str);
				else if (str[0] == "TO")
				{
					Assign(ref To, str);
					Day.Add(new Interval(From, To));
				}
				str = NextLine();
			}
		}

		/// <summary>
		/// The eight day blocks carry no day name. Their order, Monday through Sunday and then
		/// NHIntervals, is what ReadTimeChannel uses to put each one back into the right list.
		/// </summary>
		private void WriteTimeChannel(InternalTimeChannel TC, string Indent)
		{
			_SW.WriteLine(Indent + "START TIMECHANNEL");
			_SW.WriteLine(Indent + "\tID " + TC.Id);
			_SW.WriteLine(Indent + "\tNAME " + TC.Name);
			_SW.WriteLine(Indent + "\tREADONLY " + TC.ReadOnly);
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
		/// Reads ID, NAME and READONLY into TC and hands each START DAY block to
		/// ReadTimeChannelDay, choosing the target list by how many day blocks came before it. iDay
		/// is post-incremented, so the first block goes to Monday (case 0) and the eighth to
		/// NHIntervals (case 7). A ninth block matches no case, and its lines then pass through the
		/// checks here without effect.
		/// </summary>
		private void ReadTimeChannel(InternalTimeChannel TC)
		{
			uint id = 0;
			string S = string.Empty;
			string[] str = NextLine();
			int iDay = 0;

			while (str.Length > 0 && !CheckEnd(str, "TIMECHANNEL"))
			{
				if (str[0] == "ID")
				{
					Assign(ref id, str);
					TC.Id = id;
				}
				else if (str[0] == "NAME")
				{
					Assign(ref S, str);
					TC.Name = S;
				}
				else if (str[0] == "READONLY")
					Assign(ref TC.ReadOnly, str);
				else if (str[0] == "START" && str[1] == "DAY")
					switch (iDay++)
					{

						case 0:
							ReadTimeChannelDay(TC.MondayIntervals);
							break;
						case 1:
							ReadTimeChannelDay(TC.TuesdayIntervals);
							break;
						case 2:
							ReadTimeChannelDay(TC.WednesdayIntervals);
							break;
						case 3:
							ReadTimeChannelDay(TC.ThursdayIntervals);
							break;
						case 4:
							ReadTimeChannelDay(TC.FridayIntervals);
							break;
						case 5:
							ReadTimeChannelDay(TC.SaturdayIntervals);
							break;
						case 6:
							ReadTimeChannelDay(TC.SundayIntervals);
							break;
						case 7:
							ReadTimeChannelDay(TC.NHIntervals);
							break;
					}
				str = NextLine();
			}
		}

		#endregion TimeChannelWrite

		#region TimeChannelsRead

		/// <summary>
		/// Channels are written in collection order, each nested one tab in.
		/// </summary>
		private void WriteTimeChannels()
		{
			_SW.WriteLine("START TIMECHANNELS");
			foreach (object O in _Doc.InternalTimeChannels)
				WriteTimeChannel(O as InternalTimeChannel, "\t");

			_SW.WriteLine("END TIMECHANNELS");
		}

		/// <summary>
		/// Each START TIMECHANNEL block becomes a new channel, which ReadTimeChannel fills up to
		/// its END line before AddSerializing gives it to the document. Other lines are ignored,
		/// and the loop stops at the end line or on any line with fewer than two tokens.
		/// </summary>
		private void ReadTimeChannels()
		{
			// Reads until "END TIMECHANNELS"
			for (string[] str = NextLine(); str.Length > 1 && !CheckEnd(str, "TIMECHANNELS"); str = NextLine())
				if (str[0] == "START" && str[1] == "TIMECHANNEL")
				{
					// Values from the file overwrite these constructor arguments; the arguments
					// remain only for keys that the block lacks.
					InternalTimeChannel TC = new InternalTimeChannel("", 0, _System);

					// Add the TimeChannel to our internal list of Timechannels...
					ReadTimeChannel(TC);
					_Doc.AddSerializing(this, TC);
				}
		}

		#endregion TimeChannelsRead

		#region ExternalTimeChannelsRead

		/// <summary>
		/// Only the name is written, so on reading, the other values of the channel are those given
		/// by the constructor in ReadExternalTimeChannels.
		/// </summary>
		private void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
		{
			_SW.WriteLine(Indent + "START EXTERNALTIMECHANNEL");
			_SW.WriteLine(Indent + "\tNAME " + TC.Name);
			_SW.WriteLine(Indent + "END EXTERNALTIMECHANNEL");
		}

		/// <summary>
		/// Any key other than NAME is ignored.
		/// </summary>
		private void ReadExternalTimeChannel(ExternalTimeChannel TC)
		{
			for (string[] str = NextLine(); str.Length > 1 && !CheckEnd(str, "EXTERNALTIMECHANNEL"); str = NextLine())
			{
				if (str[0] == "NAME")
				{
					string S = string.Empty;
					Assign(ref S, str);
					TC.Name = S;
				}
			}
		}

		/// <summary>
		/// Each channel is nested one tab deeper than the surrounding START/END lines.
		/// </summary>
		private void WriteExternalTimeChannels(string Indent)
		{
			_SW.WriteLine(Indent + "START EXTERNALTIMECHANNELS");
			foreach (ExternalTimeChannel TC in _Doc.ExternalTimeChannels)
				WriteExternalTimeChannel(TC, Indent + "\t");

			_SW.WriteLine(Indent + "END EXTERNALTIMECHANNELS");
		}

		/// <summary>
		/// A START EXTERNALTIMECHANNEL line creates the channel. The loop also stops on a null or
		/// empty token array.
		/// </summary>
		private void ReadExternalTimeChannels()
		{
			// Reads until "END EXTERNALTIMECHANNELS"
			for (string[] str = NextLine(); str != null && str.Length != 0 && !CheckEnd(str, "EXTERNALTIMECHANNELS"); str = NextLine())
				if (str[0] == "START" && str[1] == "EXTERNALTIMECHANNEL")
				{
					ExternalTimeChannel EF = new ExternalTimeChannel("", 0, _System);

					// Add the External Time Channel to our internal list of ExternalTimeChannels...
					ReadExternalTimeChannel(EF);
					_Doc.AddSerializing(this, EF);
				}
		}

		#endregion ExternalTimeChannelsRead

		#region ExternalFaultsWrite

		/// <summary>
		/// ID and TEXT are written in that order, but ReadExternalFault accepts them in either
		/// order.
		/// </summary>
		private void WriteExternalFault(ExternalFault EF, string Indent)
		{
			_SW.WriteLine(Indent + "START EXTERNALFAULT");
			_SW.WriteLine(Indent + "\tID " + EF.Id);
			_SW.WriteLine(Indent + "\tTEXT " + EF.Text);
			_SW.WriteLine(Indent + "END EXTERNALFAULT");
		}

		private void ReadExternalFault(ExternalFault EF)
		{
			//Reads until "END EXTERNALFAULT"
			for (string[] str = NextLine(); str.Length > 1 && !CheckEnd(str, "EXTERNALFAULT"); str = NextLine())
			{
				if (str[0] == "TEXT")
				{
					string S = string.Empty;
					Assign(ref S, str);
					EF.Text = S;
				}
				else if (str[0] == "ID")
				{
					uint Id = 0;
					Assign(ref Id, str);
					EF.Id = Id;
				}
			}
		}

		private void WriteExternalFaults(string Indent)
		{
			_SW.WriteLine(Indent + "START EXTERNALFAULTS");
			foreach (ExternalFault EF in _Doc.ExternalFaults)
				WriteExternalFault(EF, Indent + "\t");

			_SW.WriteLine(Indent + "END EXTERNALFAULTS");
		}

		/// <summary>
		/// Each fault is read fully, through its END line, before AddSerializing passes it to the
		/// document.
		/// </summary>
		private void ReadExternalFaults()
		{
			// Reads until "END EXTERNALFAULTS"
			for (string[] str = NextLine(); str != null && str.Length != 0 && !CheckEnd(str, "EXTERNALFAULTS"); str = NextLine())
				if (str[0] == "START" && str[1] == "EXTERNALFAULT")
				{
					ExternalFault EF = new ExternalFault("", 0, _System);

					// Add the External Fault to our internal list of ExternalFaults...
					ReadExternalFault(EF);
					_Doc.AddSerializing(this, EF);
				}
		}

		#endregion ExternalFaultsWrite

		#region TechnicalWarningsWrite

		/// <summary>
		/// Uses the same layout as an external fault: ID then TEXT inside a TECHNICALWARNING block.
		/// </summary>
		private void WriteTechnicalWarning(TechnicalWarning TW, string Indent)
		{
			_SW.WriteLine(Indent + "START TECHNICALWARNING");
			_SW.WriteLine(Indent + "\tID " + TW.Id);
			_SW.WriteLine(Indent + "\tTEXT " + TW.Text);
			_SW.WriteLine(Indent + "END TECHNICALWARNING");
		}

		/// <summary>
		/// Keys other than TEXT and ID are ignored, and either order is accepted.
		/// </summary>
		private void ReadTechnicalWarning(TechnicalWarning TW)
		{
			//Reads until "END TECHNICALWARNING"
			for (string[] str = NextLine(); str.Length > 1 && !CheckEnd(str, "TECHNICALWARNING"); str = NextLine())
				if (str[0] == "TEXT")
				{
					string S = string.Empty;
					Assign(ref S, str);
					TW.Text = S;
				}
				else if (str[0] == "ID")
				{
					uint Id = 0;
					Assign(ref Id, str);
					TW.Id = Id;
				}
		}

		private void WriteTechnicalWarnings(string Indent)
		{
			_SW.WriteLine(Indent + "START TECHNICALWARNINGS");
			foreach (TechnicalWarning TW in _Doc.TechnicalWarnings)
				WriteTechnicalWarning(TW, Indent + "\t");

			_SW.WriteLine(Indent + "END TECHNICALWARNINGS");
		}

		private void ReadTechnicalWarnings()
		{
			// Reads until "END TECHNICALWARNINGS"
			for (string[] str = NextLine(); str != null && str.Length != 0 && !CheckEnd(str, "TECHNICALWARNINGS"); str = NextLine())
				if (str[0] == "START" && str[1] == "TECHNICALWARNING")
				{
					TechnicalWarning EF = new TechnicalWarning("", 0, _System);

					// Add the Technical Warning to our internal list of TechnicalWarnings...
					ReadTechnicalWarning(EF);
					_Doc.AddSerializing(this, EF);
				}
		}

		#endregion TechnicalWarningsWrite

		#region InterlockingCombinationRead

		/// <summary>
		/// Creates the combination under _CurrentControlUnit and reads its keys in any order. N, b
		/// and S are scratch values reused across keys; each Assign writes into one of them before
		/// it is copied to the property. SelectedInput and SelectedOutput stay null here. Read
		/// resolves them once the whole control unit, with its inputs and outputs, has been read.
		/// </summary>
		private InterlockingCombination ReadInterlockingCombination()
		{
			InterlockingCombination I = new InterlockingCombination(_CurrentControlUnit)
			{
				SelectedInput = null,
				SelectedOutput = null
			};
			uint Id = 0;
			int N = 0;
			bool b = false;
			string S = string.Empty;

			for (string[] str = NextLine(); str != null && str.Length != 0 && !CheckEnd(str, "INTERLOCKINGCOMBINATION"); str = NextLine())
			{
				if (str[0] == "ID")
				{
					Assign(ref Id, str);
					I.Id = Id;
				}
				else if (str[0] == "NAME")
				{
					Assign(ref S, str);
					I.Name = S;
				}
				else if (str[0] == "AREA")
				{
					Assign(ref N, str);
					I.Area = N;
				}
				else if (str[0] == "POINT")
				{
					Assign(ref N, str);
					I.Point = N;
				}
				else if (str[0] == "ACTIVATEBUZZER")
				{
					Assign(ref b, str);
					I.ActivateBuzzer = b;
				}
				else if (str[0] == "LATCHINGOUTPUT")
				{
					Assign(ref b, str);
					I.LatchingOutput = b;
				}
				else if (str[0] == "FAULT")
				{
					Assign(ref b, str);
					I.Fault = b;
				}
				else if (str[0] == "FAULTDETECTIONTIME")
				{
					Assign(ref N, str);
					I.FaultDetectionTime = N;
				}
				else if (str[0] == "TEXT")
				{
					Assign(ref S, str);
					I.Text = S;
				}
			}
			return I;
		}

		#endregion InterlockingCombinationRead

		#region InterlockingCombinationsWrite

		/// <summary>
		/// Writes every field that ReadInterlockingCombination reads. The selected input and output
		/// are not stored, because Read finds them again from the Id.
		/// </summary>
		private void WriteInterlockingCombination(InterlockingCombination I, string Indent)
		{
			_SW.WriteLine(Indent + "START INTERLOCKINGCOMBINATION");
			_SW.WriteLine(Indent + "\tID " + I.Id);
			_SW.WriteLine(Indent + "\tNAME " + I.Name);
			_SW.WriteLine(Indent + "\tAREA " + I.Area);
			_SW.WriteLine(Indent + "\tPOINT " + I.Point);
			_SW.WriteLine(Indent + "\tACTIVATEBUZZER " + I.ActivateBuzzer);
			_SW.WriteLine(Indent + "\tLATCHINGOUTPUT " + I.LatchingOutput);
			_SW.WriteLine(Indent + "\tFAULT " + I.Fault);
			_SW.WriteLine(Indent + "\tFAULTDETECTIONTIME " + I.FaultDetectionTime);
			_SW.WriteLine(Indent + "\tTEXT " + I.Text);
			_SW.WriteLine(Indent + "END INTERLOCKINGCOMBINATION");
		}

		/// <summary>
		/// Entries are written at the same indent as the enclosing START/END lines, not one tab
		/// deeper.
		/// </summary>
		private void WriteInterlockingCombinations(EBLObjectCollection<InterlockingCombination> L, string Indent)
		{
			_SW.WriteLine(Indent + "START INTERLOCKINGCOMBINATIONS");
			foreach (InterlockingCombination I in L)
				WriteInterlockingCombination(I, Indent);
			_SW.WriteLine(Indent + "END INTERLOCKINGCOMBINATIONS");
		}

		/// <summary>
		/// Parent is set to the collection before the item is added to its Items list.
		/// </summary>
		private void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
		{
			for (string[] str = NextLine(); str != null && str.Length != 0 && !CheckEnd(str, "INTERLOCKINGCOMBINATIONS"); str = NextLine())
			{
				if (str[0] == "START" && str[1] == "INTERLOCKINGCOMBINATION")
				{
					InterlockingCombination INT = ReadInterlockingCombination();
					INT.Parent = I;
					I.Items.Add(INT);
				}
			}
		}

		#endregion InterlockingCombinationsWrite

		#region SelectiveAlarmPresentationWrite

		/// <summary>
		/// Stores only the Id of each selected unit's contained object, one ID line per unit.
		/// </summary>
		private void WriteSelectedAlarmPresentationControlUnits(ControlUnit CU, string Indent)
		{
			_SW.WriteLine(Indent + "START SELECTIVEALARMPRESENTATION");
			foreach (AlarmPresentationSelectedControlUnit ApCu in CU.SelectiveAlarmPresentationControlUnits.Items)
			{
				_SW.WriteLine(Indent + "\tID " + ApCu.ContainedEBLObject.Id);
			}
			_SW.WriteLine(Indent + "END SELECTIVEALARMPRESENTATION");
		}

		/// <summary>
		/// Each ID line adds a new AlarmPresentationSelectedControlUnit owned by CU with that Id.
		/// The contained object is not set in this method.
		/// </summary>
		private void ReadSelectedAlarmPresentationControlUnits(ControlUnit CU)
		{
			for (string[] str = NextLine(); str != null && str.Length != 0 && !CheckEnd(str, "SELECTIVEALARMPRESENTATION"); str = NextLine())
			{
				if (str[0] == "ID")
				{
					AlarmPresentationSelectedControlUnit ApCu = new AlarmPresentationSelectedControlUnit(CU);
					uint Id = 0;
					Assign(ref Id, str);
					ApCu.Id = Id;
					CU.SelectiveAlarmPresentationControlUnits.Items.Add(ApCu);
				}
			}
		}

		#endregion

		#region RS485 Unit
		
		/// <summary>
		/// FUNCTION is parsed by enum member name, matching the name the writer produces through
		/// the enum's text form. Enum.Parse throws on a name that is not a member. The remaining
		/// keys are assigned straight into the selector's fields.
		/// </summary>
		private DisplayUnitSelector ReadRS485Selector()
		{
			DisplayUnitSelector Selector = new DisplayUnitSelector();
			for(string[] str = NextLine(); str != null && str.Length != 0 && !CheckEnd(str, "RS485SELECTOR"); str = NextLine())
				if( str[0] == "FUNCTION" )
					Selector.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse( typeof(DisplayUnitSelectorFunction), str[1]);
				else if( str[0] == "CU1" )
					Assign( ref Selector.CU1, str);
				else if( str[0] == "CU2" )
					Assign( ref Selector.CU2, str);
				else if( str[0] == "Z1" )
					Assign( ref Selector.Z1, str);
				else if( str[0] == "Z2" )
					Assign( ref Selector.Z2, str);
				else if( str[0] == "A1" )
					Assign( ref Selector.A1, str);
				else if( str[0] == "A2" )
					Assign( ref Selector.A2, str);
			return Selector;
		}

		/// <summary>
		/// Any START line begins a selector, whatever its second token, and ReadRS485Selector
		/// consumes lines up to the RS485SELECTOR end.
		/// </summary>
		private void ReadRS485UnitSelectors( List<DisplayUnitSelector> Selectors)
		{
			for(string[] str = NextLine(); str != null && str.Length != 0 && !CheckEnd(str, "RS485SELECTORS"); str = NextLine())
				if( str[0] == "START" )
					Selectors.Add( ReadRS485Selector() );
		}

		/// <summary>
		/// Writes each selector as a nested block with the fields in the order FUNCTION, CU1, CU2,
		/// Z1, Z2, A1, A2; the reader accepts them in any order.
		/// </summary>
		private void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, string Indent)
		{
			_SW.WriteLine( Indent + "START RS485SELECTORS");
			foreach (DisplayUnitSelector LZ in Selectors)
			{
				_SW.WriteLine( Indent + "\tSTART RS485SELECTOR" );
				_SW.WriteLine( Indent + "\t\tFUNCTION " + LZ.SelectorFunction  );
				_SW.WriteLine( Indent + "\t\tCU1 " + LZ.CU1 );
				_SW.WriteLine( Indent + "\t\tCU2 " + LZ.CU2 );
				_SW.WriteLine( Indent + "\t\tZ1 " + LZ.Z1 );
				_SW.WriteLine( Indent + "\t\tZ2 " + LZ.Z2 );
				_SW.WriteLine( Indent + "\t\tA1 " + LZ.A1 );
				_SW.WriteLine( Indent + "\t\tA2 " + LZ.A2 );
				_SW.WriteLine( Indent + "\tEND RS485SELECTOR" );
			}
			_SW.WriteLine( Indent + "END RS485SELECTORS");
		}

		/// <summary>
		/// Display-unit texts reuse the document's text reader and writer by wrapping the unit's
		/// list in a TextDataBase bound to the document.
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
		/// Builds a display unit under _CurrentControlUnit and reads NAME, ID, TYPE and
		/// BUZZERDISABLED through the shared scratch values. It hands the RS485SELECTORS and TEXTS
		/// blocks to their readers, which fill the unit's own lists.
		/// </summary>
		private DisplayUnit ReadDisplayUnit()
		{
			DisplayUnit C = new DisplayUnit("", 0, _CurrentControlUnit, 0, false);
			uint Id = 0;
			int N = 0;
			bool b = false;
			string S = string.Empty;

			for (string[] str = NextLine(); str != null && str.Length != 0 && !CheckEnd(str, "DISPLAYUNIT"); str = NextLine())
				if (str[0] == "NAME")
				{
					Assign(ref S, str);
					C.Name = S;
				}
				else if (str[0] == "ID")
				{
					Assign(ref Id, str);
					C.Id = Id;
				}
				else if (str[0] == "TYPE")
				{
					Assign(ref N, str);
					C.Type = N;
				}
				else if (str[0] == "BUZZERDISABLED")
				{
					Assign(ref b, str);
					C.BuzzerDisabled = b;
				}
				else if (str[0] == "START")
					if (str[1] == "RS485SELECTORS")
						ReadRS485UnitSelectors(C.SelectiveAlarmPresentationIntervals);
					else if (str[1] == "TEXTS")
						ReadRS485UnitTexts(C.Texts);
			return C;
		}

		/// <summary>
		/// Parent is set before each unit is added to the collection.
		/// </summary>
		private void ReadDisplayUnits(DisplayUnitCollection L)
		{
			for (string[] str = NextLine(); str != null && str.Length != 0 && !CheckEnd(str, "DISPLAYUNITS"); str = NextLine())
				if (str[0] == "START" && str[1] == "DISPLAYUNIT")
				{
					DisplayUnit C = ReadDisplayUnit();
					C.Parent = L;
					L.Add(C);
				}
		}

		/// <summary>
		/// Writes the scalar keys first, then the selectors block and the texts block, each one tab
		/// deeper.
		/// </summary>
		private void WriteDisplayUnit(DisplayUnit DU, string Indent)
		{
			_SW.WriteLine(Indent + "START DISPLAYUNIT");
			_SW.WriteLine(Indent + "\tNAME " + DU.Name);
			_SW.WriteLine(Indent + "\tID " + DU.Id);
			_SW.WriteLine(Indent + "\tTYPE " + DU.Type);
			_SW.WriteLine(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled);
			WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
			WriteRS485Texts(DU.Texts, Indent + "\t");
			_SW.WriteLine(Indent + "END DISPLAYUNIT");
		}

		private void WriteDisplayUnits(DisplayUnitCollection L, string Indent)
		{
			_SW.WriteLine(Indent + "START DISPLAYUNITS");
			foreach (DisplayUnit LZ in L)
				WriteDisplayUnit(LZ, Indent + "\t");
			_SW.WriteLine(Indent + "END DISPLAYUNITS");
		}

		#endregion RS485 Unit

		#region Misc

		/// <summary>
		/// Writes the header line that Read discards with its first ReadLine.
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
		/// Reads and discards lines until CheckEnd matches S; the END line itself is consumed too.
		/// </summary>
		private void SkipToEND(String S)
		{
			for (string[] str = NextLine(); !CheckEnd(str, S); str = NextLine())
				;
		}

		#endregion Misc

		#region ReadFile

		// S is assumed to be OPEN (providing a Stream to a nonexistant file or to a nonreadable one is a bug
		//   and can be expected to create bad behaviour)
		// Convention:
		//  The input Stream S should always contain an EBLG3DOCUMENT file, if not starting with "EBLG3DOCUMENT", we abort
		public void Read(IDocument doc, Stream S, bool fEBLWin = true)
		{
			// The shared fields are set before any section reader runs, because the readers below
			// use _Doc, _System and the stream reader.
			_fEBLWin = fEBLWin;
			_Doc = doc;
			_System = _Doc.FireAlarmSystem;
			// The file is read as UTF-16 little-endian (Encoding.Unicode). The using block
			// disposes this reader, which also closes the caller's stream S.
			_SR = new StreamReader(S, Encoding.Unicode);

			using (StreamReader sr = _SR)
			{
				string[] str = null;
				SR.ReadLine(); // The first line contains the file header i.e. "EBLG3DOCUMENT V2.0" etc
				ReadDocumentType(); // Always contains the word "DOCUMENT"

				// Now read the SiteIdentifier, if any, if not, attempt to read an EBLOBJECT
				string L = SR.ReadLine();
				// A line starting with START means no site identifier is present. It is split into
				// its first two tokens here and handled by the loop below. Any other line must
				// parse as a Guid, and new Guid throws if it does not.
				if( L.StartsWith("START") )
				{
					str = L.Split(new char[] { ' ', '\t' }, 2); // Skip the site id for very old files
				}
				else
				{
					doc.SiteIdentifier = new Guid(L);
					str = NextLine();
				}

				// Each known START block is handed to its reader, which consumes lines through its
				// end line. The loop stops on a null array or one with fewer than two tokens.
				// Lines of unknown blocks are read here one by one and ignored.
				while (str != null && str.Length > 1)
				{
					if (str[0] == "START")
					{
						if (str[1] == "DOCUMENTHISTORY")
							ReadDocumentHistory();
						else if (str[1] == "CUID")
							ReadCUId();
						else if (str[1] == "CONVENTION")
							ReadConvention();
						else if (str[1] == "ALGORITHMS")
							ReadAlgorithms();
						else if (str[1] == "OUTPUTSIGNALPERIODS")
							ReadOutputSignalPeriods();
						else if (str[1] == "SYSTEM")
							ReadSystem();
						else if (str[1] == "EBLG3CONTROLUNIT")
						{
							// The new unit is stored in _CurrentControlUnit because
							// ReadControlUnit and its nested readers fill, and set parents from,
							// that field.
							_CurrentControlUnit = new G3ControlUnit("", 0u, _System);
							ReadControlUnit();
							_Doc.AddSerializing(this, _CurrentControlUnit);

							// Combinations are linked to their input and output only after the
							// whole control unit has been read, so inputs and outputs listed after
							// the combinations are found too. The combination Id serves as the
							// interlocking index, so an Id of 3 searches for index 3.
							foreach (InterlockingCombination II in _CurrentControlUnit.InterlockingCombinations)
							{
								II.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)II.Id);
								II.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)II.Id);
							}
						}
						else if (str[1] == "TEXTS")
						{
							// Existing records are cleared so that the file's TEXTS block replaces
							// the document texts rather than adding to them.
							_Doc.Texts.Records.Clear();
							ReadTexts(_Doc.Texts);
						}
						else if (str[1] == "TIMECHANNELS")
							ReadTimeChannels();
						else if (str[1] == "NATIONALHOLIDAYS")
							ReadNationalHolidays();
						else if (str[1] == "EXTERNALFAULTS")
							ReadExternalFaults();
						else if (str[1] == "TECHNICALWARNINGS")
							ReadTechnicalWarnings();
						else if (str[1] == "EXTERNALTIMECHANNELS")
							ReadExternalTimeChannels();
					}
					str = NextLine();
				}
			}
			// Post-processing runs after the stream is closed. The upgrade step runs only when
			// fEBLWin is true, and the document is marked modified after every read that reaches
			// this point.
			UpdateSelectiveAlarmPresentation();
			UpdateFanControlForMIO3361FC();
			if (fEBLWin)
				DocumentUpgradeHelper.Upgrade(_Doc, 200);
			_Doc.Modified = true;
		}

		#endregion ReadFile

		#region DocumentType

		/// <summary>
		/// The first token of the type line must be an eDocumentType member name; Enum.Parse throws
		/// otherwise.
		/// </summary>
		private void ReadDocumentType()
		{
			string[] str = NextLine();
			_Doc.DocumentType = (eDocumentType)Enum.Parse(typeof(eDocumentType), str[0]);
		}

		#endregion DocumentType
	}
}
