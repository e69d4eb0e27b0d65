/*
 * Writes and reads the line-based text blocks for a control unit and for the document's internal
 * time channels, external time channels, external faults, fan phase faults, technical warnings and
 * interlocking combinations. Writers emit a START tag, KEY value lines and a matching END tag
 * through WL. Readers pull token arrays with NextLine, branch on the first token and stop at the
 * matching END via CheckEnd. Collection readers build a blank object, let the single-object reader
 * fill it, then register it with the document. Where several blocks share a tag, such as the two
 * output lists, the two display unit lists and the eight day lists of a time channel, the reader
 * depends on the writer's order.
 */
using System;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV3_5 : IDocumentSerializer
	{
		#region Serializable Objects

		/// <summary>
		/// Emits one control unit block whose start and end tags carry a suffix chosen by runtime
		/// type. ReadControlUnit picks the same suffix from the type of _CurrentControlUnit, so the
		/// caller must create the right subtype before reading, or CheckEnd will not match this
		/// block's END line. Nested lists follow the scalar lines in a fixed order that the reader
		/// relies on.
		/// </summary>
		private void WriteControlUnit(ControlUnit CU, bool fForBackup = false)
		{
			string subTag = "";

			if(fForBackup)
			{
				// For backups, a separate texts block is written ahead of the unit block. It holds
				// only the text records of alarm points whose parent is this unit; points with no
				// record at their zone and address are skipped.
				var t = new TextDataBase(_Doc);

				foreach(AlarmPoint ap in _Doc.AlarmPoints)
				{
					if(ap.ParentControlUnit == CU)
					{
						TextRecord dlr = _Doc.Texts.Find(ap.Zone, ap.Address);

						if(dlr != null)
						{
							t.AddSerializing(dlr);
						}
					}
				}

				WriteTexts(t, string.Empty);
			}

			// The G3ControlUnitWithMB5012 test comes first, so an object matching both type tests
			// gets the _V25 suffix; any other type writes the bare tag.
			if(CU is G3ControlUnitWithMB5012)
			{
				subTag = "_V25";

			}
			else if(CU is EBLOneControlUnit)
			{
				subTag = "_EBLONE";
			}

			WL("START EBLG3CONTROLUNIT" + subTag);
			WL("\tID {0}", CU.Id);
			WL("\tNAME {0}", CU.Name);
			WL("\tNUMDOWNLOADS {0}", CU.NumberOfDownloads);
			// The timestamp pattern contains a space, and the reader hands the whole parameter
			// array to ParseDownloadedTime rather than taking one token.
			WL("\tDOWNLOADED {0}", CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
			WL("\tWINDOWSUSER {0}", CU.WindowsUser);
			WL("\tWINDOWSDOMAIN {0}", CU.WindowsDomain);
			WL("\tWINDOWSCOMPUTER {0}", CU.WindowsComputer);
			WL("\tHASPID {0}", CU.HaspId);
			WL("\tPRINTER {0}", CU.Printer);
			WL("\tMMI {0}", CU.MMI);
			WL("\tDATACONVERTER {0}", CU.DataConverter);
			WL("\tUSESELECTIVEALARMRESET {0}", CU.UseSelectiveAlarmReset);
			WL("\tSUPPRESSBUZZERDURINGFAULT {0}", CU.SuppressBuzzerDuringFault);
			WL("\tPREWARNING {0}", CU.UsePreWarning);
			WL("\tDUREDUNDANCY {0}", CU.DisplayUnitRedundancy);
			WL("\tDOWNLOADREQUIRED {0}", CU.DownloadRequired);
			WL("\tNLU {0}", CU.NumberOfProgrammedLoopUnits);
			WL("\tREQBATTERYBACKUPNORMAL {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal);
			WL("\tREQBATTERYBACKUPALARM {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm);
			
			WL("\tCONSUMPTIONEXTPS0NAME {0}", CU.Consumption.ExternalPS0.Name);
			WL("\tCONSUMPTIONEXTPS0NORMAL {0}", CU.Consumption.ExternalPS0.QuiescentValue);
			WL("\tCONSUMPTIONEXTPS0ALARM {0}", CU.Consumption.ExternalPS0.ActiveValue);

			WL("\tCONSUMPTIONEXTPS1NAME {0}", CU.Consumption.ExternalPS1.Name);
			WL("\tCONSUMPTIONEXTPS1NORMAL {0}", CU.Consumption.ExternalPS1.QuiescentValue);
			WL("\tCONSUMPTIONEXTPS1ALARM {0}", CU.Consumption.ExternalPS1.ActiveValue);

			WL("\tCONSUMPTIONEXTPS2NAME {0}", CU.Consumption.ExternalPS2.Name);
			WL("\tCONSUMPTIONEXTPS2NORMAL {0}", CU.Consumption.ExternalPS2.QuiescentValue);
			WL("\tCONSUMPTIONEXTPS2ALARM {0}", CU.Consumption.ExternalPS2.ActiveValue);

			WL("\tCONSUMPTIONEXTPS3NAME {0}", CU.Consumption.ExternalPS3.Name);
			WL("\tCONSUMPTIONEXTPS3NORMAL {0}", CU.Consumption.ExternalPS3.QuiescentValue);
			WL("\tCONSUMPTIONEXTPS3ALARM {0}", CU.Consumption.ExternalPS3.ActiveValue);

			WL("\tCONSUMPTIONEXTPS4NAME {0}", CU.Consumption.ExternalPS4.Name);
			WL("\tCONSUMPTIONEXTPS4NORMAL {0}", CU.Consumption.ExternalPS4.QuiescentValue);
			WL("\tCONSUMPTIONEXTPS4ALARM {0}", CU.Consumption.ExternalPS4.ActiveValue);

			WL("\tCONSUMPTIONATRNAME {0}", CU.Consumption.ATR.Name);
			WL("\tCONSUMPTIONFTRNAME {0}", CU.Consumption.FTR.Name);

			WriteInputs(CU.Inputs, "\t");
			// Relay outputs must be written before voltage outputs. The reader sends the first
			// OUTPUTS block to RelayOutputs and every later one to VoltageOutputs, so swapping
			// these calls would swap the lists on load.
			WriteOutputs(CU.RelayOutputs, "\t");
			WriteOutputs(CU.VoltageOutputs, "\t");
			// IOMS and loops are both written from CU.Loops. The reader handles each tag in its
			// own branch and passes the same Loops collection to ReadIOMS and ReadLoops.
			WriteIOMS(CU.Loops, "\t");
			WriteLoops(CU.Loops, "\t");

			// The two display unit lists are written back to back. The reader answers one
			// DISPLAYUNITS start with two consecutive ReadDisplayUnits calls, so nothing may be
			// written between these two calls.
			WriteDisplayUnits(CU.DisplayUnits, "\t");
			WriteDisplayUnits(CU.DisplayUnits2, "\t");

			WriteExpansionBoards(CU.ExpansionBoards, "\t");

			WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");

			WriteSelectedAlarmPresentationControlUnits(CU, "\t");

			// A Gateway5088 unit gets its own block kind, but both kinds load back into the same
			// WebserverUnit property. A null unit writes nothing, and on read the property is then
			// left as it was.
			if(CU.WebserverUnit != null)
			{
				if(CU.WebserverUnit.Type == WebserverUnit.UnitType.Gateway5088)
				{
					WriteGateway5088(CU.WebserverUnit, "\t");
				}
				else
				{
					WriteWebserverUnit(CU.WebserverUnit, "\t");
				}
			}

			WL("END EBLG3CONTROLUNIT" + subTag);
		}

		/// <summary>
		/// Fills _CurrentControlUnit from the lines after its start tag. Reading ends on a null or
		/// empty token array or on the matching END line. Unlisted keys are ignored, and nested
		/// START blocks are handed to their own readers, which consume lines up to their own END.
		/// </summary>
		private void ReadControlUnit()
		{
			string ptag = "EBLG3CONTROLUNIT";
			string[] parms;
			bool fRelayOutputs = false;
			string s = "";

			// Uses the same type order as WriteControlUnit, so the expected END tag matches the
			// one written for this subtype.
			if(_CurrentControlUnit is G3ControlUnitWithMB5012)
			{
				ptag = "EBLG3CONTROLUNIT_V25";
			}
			else if(_CurrentControlUnit is EBLOneControlUnit)
			{
				ptag = "EBLG3CONTROLUNIT_EBLONE";
			}

			parms = NextLine();

			while(parms != null && parms.Length > 0 && (CheckEnd(parms, ptag) == false))
			{
				if(parms[0] == "ID")
				{
					// ID is parsed strictly: a missing or non-numeric value throws, as does any
					// key here that reads parms[1] without a length check.
					_CurrentControlUnit.Id = uint.Parse(parms[1]);
				}
				else if(parms[0] == "NAME")
				{
					string Name = "";
					Assign(ref Name, parms);
					_CurrentControlUnit.Name = Name;
				}
				else if(parms[0] == "NUMDOWNLOADS")
				{
					_CurrentControlUnit.NumberOfDownloads = Convert.ToInt32(parms[1]);
				}
				else if(parms[0] == "DOWNLOADED")
				{
					_CurrentControlUnit.LatestDownload = ParseDownloadedTime(parms);
				}
				else if(parms[0] == "WINDOWSUSER")
				{
					// If the line carries only the key, the property keeps its current value
					// instead of being read past the end of the array.
					if(parms.Length > 1)
					{
						_CurrentControlUnit.WindowsUser = parms[1];
					}
				}
				else if(parms[0] == "WINDOWSDOMAIN")
				{
					if(parms.Length > 1)
					{
						_CurrentControlUnit.WindowsDomain = parms[1];
					}
				}
				else if(parms[0] == "WINDOWSCOMPUTER")
				{
					if(parms.Length > 1)
					{
						_CurrentControlUnit.WindowsComputer = parms[1];
					}
				}
				else if(parms[0] == "HASPID")
				{
					if(parms.Length > 1)
					{
						_CurrentControlUnit.HaspId = parms[1];
					}
				}
				else if(parms[0] == "PRINTER")
				{
					// Convert.ToBoolean accepts the True and False text that the writer produces
					// from bool values.
					_CurrentControlUnit.Printer = Convert.ToBoolean(parms[1]);
				}
				else if(parms[0] == "MMI")
				{
					_CurrentControlUnit.MMI = Convert.ToBoolean(parms[1]);
				}
				else if(parms[0] == "DATACONVERTER")
				{
					_CurrentControlUnit.DataConverter = Convert.ToBoolean(parms[1]);
				}
				else if(parms[0] == "USESELECTIVEALARMRESET")
				{
					_CurrentControlUnit.UseSelectiveAlarmReset = Convert.ToBoolean(parms[1]);
				}
				else if(parms[0] == "SUPPRESSBUZZERDURINGFAULT")
				{
					_CurrentControlUnit.SuppressBuzzerDuringFault = Convert.ToBoolean(parms[1]);
				}
				else if(parms[0] == "PREWARNING")
				{
					_CurrentControlUnit.UsePreWarning = Convert.ToBoolean(parms[1]);
				}
				else if(parms[0] == "DUREDUNDANCY")
				{
					_CurrentControlUnit.DisplayUnitRedundancy = Convert.ToBoolean(parms[1]);
				}
				else if(parms[0] == "DOWNLOADREQUIRED")
				{
					_CurrentControlUnit.DownloadRequired = Convert.ToBoolean(parms[1]);
				}
				else if(parms[0] == "NLU")
				{
					_CurrentControlUnit.NumberOfProgrammedLoopUnits = Convert.ToInt32(parms[1]);
				}
				else if(parms[0] == "REQBATTERYBACKUPNORMAL")
				{
					_CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = Convert.ToSingle(parms[1]);
				}
				else if(parms[0] == "REQBATTERYBACKUPALARM")
				{
					_CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = Convert.ToSingle(parms[1]);
				}
				else if(parms[0] == "CONSUMPTIONEXTPS0NAME")
				{
					// s is one scratch string shared by all name keys; each value is copied into
					// its property right after Assign.
					Assign(ref s, parms);
					_CurrentControlUnit.Consumption.ExternalPS0.Name = s;
				}
				else if(parms[0] == "CONSUMPTIONEXTPS0NORMAL")
				{
					_CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = Convert.ToSingle(parms[1]);
				}
				else if(parms[0] == "CONSUMPTIONEXTPS0ALARM")
				{
					_CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = Convert.ToSingle(parms[1]);
				}
				else if(parms[0] == "CONSUMPTIONEXTPS1NAME")
				{
					Assign(ref s, parms);
					_CurrentControlUnit.Consumption.ExternalPS1.Name = s;
				}
				else if(parms[0] == "CONSUMPTIONEXTPS1NORMAL")
				{
					_CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = Convert.ToSingle(parms[1]);
				}
				else if(parms[0] == "CONSUMPTIONEXTPS1ALARM")
				{
					_CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = Convert.ToSingle(parms[1]);
				}
				else if(parms[0] == "CONSUMPTIONEXTPS2NAME")
				{
					Assign(ref s, parms);
					_CurrentControlUnit.Consumption.ExternalPS2.Name = s;
				}
				else if(parms[0] == "CONSUMPTIONEXTPS2NORMAL")
				{
					_CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = Convert.ToSingle(parms[1]);
				}
				else if(parms[0] == "CONSUMPTIONEXTPS2ALARM")
				{
					_CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = Convert.ToSingle(parms[1]);
				}
				else if(parms[0] == "CONSUMPTIONEXTPS3NAME")
				{
					Assign(ref s, parms);
					_CurrentControlUnit.Consumption.ExternalPS3.Name = s;
				}
				else if(parms[0] == "CONSUMPTIONEXTPS3NORMAL")
				{
					_CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = Convert.ToSingle(parms[1]);
				}
				else if(parms[0] == "CONSUMPTIONEXTPS3ALARM")
				{
					_CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = Convert.ToSingle(parms[1]);
				}
				else if(parms[0] == "CONSUMPTIONEXTPS4NAME")
				{
					Assign(ref s, parms);
					_CurrentControlUnit.Consumption.ExternalPS4.Name = s;
				}
				else if(parms[0] == "CONSUMPTIONEXTPS4NORMAL")
				{
					_CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = Convert.ToSingle(parms[1]);
				}
				else if(parms[0] == "CONSUMPTIONEXTPS4ALARM")
				{
					_CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = Convert.ToSingle(parms[1]);
				}
				else if(parms[0] == "CONSUMPTIONATRNAME")
				{
					Assign(ref s, parms);
					_CurrentControlUnit.Consumption.ATR.Name = s;
				}
				else if(parms[0] == "CONSUMPTIONFTRNAME")
				{
					Assign(ref s, parms);
					_CurrentControlUnit.Consumption.FTR.Name = s;
				}
				else if(parms[0] == "START") 
				{
					if(parms[1] == "LOOPS")
					{
						ReadLoops(_CurrentControlUnit.Loops);
					}
					else if(parms[1] == "IOMS")
					{
						ReadIOMS(_CurrentControlUnit.Loops);
					}
					else if(parms[1] == "OUTPUTS")
					{
						// The flag flips after the first OUTPUTS block, so a third OUTPUTS block
						// would also load into VoltageOutputs.
						if(fRelayOutputs == false)
						{
							ReadOutputs(_CurrentControlUnit.RelayOutputs);
							fRelayOutputs = true;
						}
						else
						{
							ReadOutputs(_CurrentControlUnit.VoltageOutputs);
						}
					}
					else if(parms[1] == "INPUTS")
					{
						ReadInputs(_CurrentControlUnit.Inputs, true);
					}
					else if(parms[1] == "INTERLOCKINGCOMBINATIONS")
					{
						ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
					}
					else if(parms[1] == "DISPLAYUNITS")
					{
						ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
						ReadDisplayUnits(_CurrentControlUnit.DisplayUnits2);
					}
					else if(parms[1] == "EXPANSIONBOARDS")
					{
						ReadExpansionBoards();
					}
					else if(parms[1] == "COLLECTION9904")
					{
						//Don't read that tag
					}
					else if(parms[1] == "SELECTIVEALARMPRESENTATION")
					{
						ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
					}
					else if(parms[1] == "WEBSERVERUNIT")
					{
						_CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
					}
					else if(parms[1] == "GATEWAY5088")
					{
						_CurrentControlUnit.WebserverUnit = ReadGateway5088();
					}
					else
					{
						// Any other nested block is skipped by reading forward to its own END
						// line, so keys inside it are not taken as control unit keys.
						string subTag = parms[1];
						while(CheckEnd(parms, subTag ?? "") == false)
						{
							parms = NextLine();
						}
					}
				}

				parms = NextLine();
			}

		}

		#region Channel



		//kanalerne mandag, tirsdag, onsdag, etc. er alle de samme
		void WriteTimeChannelDay(List<Interval> Day, string Indent)
		{
			// Each interval becomes a FROM line followed by a TO line. An empty list still writes
			// START and END, which keeps the reader's day count in step.
			WL(Indent + "START DAY");
			foreach(Interval I in Day)
			{
				WL(Indent + "\tFROM " + I.F);
				WL(Indent + "\tTO " + I.T);    
			}
			WL(Indent + "END DAY");
		}
		
		private void ReadTimeChannelDay(List<Interval> Day)
		{
			string[] parms = NextLine();
			// F holds the latest FROM until a TO arrives, and each TO appends one interval: FROM
			// 480 then TO 1020 adds Interval(480, 1020). A FROM with no TO adds nothing, and a TO
			// with no FROM reuses the previous F or 0.
			int F = 0;
			int T = 0;
	
			// ".Length > 1" fordi der indimellem kan laves tomme linier!!
			while(parms.Length > 1 && CheckEnd(parms, "DAY") == false)
			{
				if(parms[0] == "FROM")
				{
					Assign(ref F, parms);
				}
				else if(parms[0] == "TO")
				{
					Assign(ref T, parms);
					Day.Add(new Interval(F, T));
				}

				parms = NextLine();
				
			}
		}

		/// <summary>
		/// Writes the channel header, then exactly eight DAY blocks: Monday to Sunday, followed by
		/// NHIntervals. ReadTimeChannel maps the blocks to lists purely by position.
		/// </summary>
		void WriteTimeChannel(InternalTimeChannel TC, string Indent)
		{
			WL(Indent + "START TIMECHANNEL");
			WL(Indent + "\tID " + TC.Id);
			WL(Indent + "\tNAME " + TC.Name);
			WL(Indent + "\tMANUALACTIVATIONONLY " + TC.ManualActivationOnly);
			WL(Indent + "\tREADONLY " + TC.ReadOnly);
						
			WriteTimeChannelDay(TC.MondayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.TuesdayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.WednesdayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.ThursdayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.FridayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.SaturdayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.SundayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.NHIntervals, Indent + "\t");
            
			WL(Indent + "END TIMECHANNEL");
			                         
		}

		private void ReadTimeChannel(InternalTimeChannel TC)
		{
			// I, B and S are scratch values reused across keys, each copied into TC right after
			// Assign.
			uint I = 0;
			bool B = false;
			string S = string.Empty;
			int day = 0;

			string[] parms = NextLine();

			// ".Length > 1" fordi der indimellem kan laves tomme linier!!
			while(parms.Length > 1 && CheckEnd(parms, "TIMECHANNEL") == false)
			{

				if(parms[0] == "ID")
				{
					Assign(ref I, parms);
					TC.Id = I;
				}
				else if(parms[0] == "NAME")
				{
					Assign(ref S, parms);
					TC.Name = S;
				}
				else if(parms[0] == "MANUALACTIVATIONONLY")
				{
					Assign(ref B, parms);
					TC.ManualActivationOnly = B;
				}
				else if(parms[0] == "READONLY")
				{
					// ReadOnly is passed by ref directly, which requires it to be a field of
					// InternalTimeChannel rather than a property.
					Assign(ref TC.ReadOnly, parms);
				}
				else if(parms[0] == "START" && parms[1] == "DAY")
				{
					// day counts the DAY blocks seen so far: block 0 is Monday, block 6 is Sunday
					// and block 7 is NHIntervals. A ninth block matches no case, so no day reader
					// runs and its FROM and TO lines pass through this loop unused.
					int dayNo = day++;

					switch(dayNo)
					{
						case 0:    // monday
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
						case 4:     //friday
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
					
				}

				parms = NextLine();
			}
		}

		/// <summary>
		/// All internal time channels go into one TIMECHANNELS block with a one-tab indent. Each
		/// element is cast to InternalTimeChannel before it is written.
		/// </summary>
		private void WriteTimeChannels()
		{
			WL("START TIMECHANNELS");
			foreach(var TC in _Doc.InternalTimeChannels)
			{
				WriteTimeChannel(TC as InternalTimeChannel, "\t");
			}
			WL("END TIMECHANNELS");
		}

		private void ReadTimeChannels()
		{
			string[] parms = NextLine();

			// ".Length > 1" fordi der indimellem kan laves tomme linier!!
			while(parms.Length > 1 && CheckEnd(parms, "TIMECHANNELS") == false)
			{
				
				if(parms[0] == "START" && parms[1] == "TIMECHANNEL")
				{
					// A blank channel with id 0 is filled by ReadTimeChannel before it is added to
					// the document. The added object therefore already carries its stored id, name
					// and intervals.
					var tc = new InternalTimeChannel("", 0, _System);
					ReadTimeChannel(tc);
					_Doc.AddSerializing(this, tc);
				}

				parms = NextLine();
			}
		}

		#endregion

		#region TimeChannel
		/// <summary>
		/// Only the name is stored; no id line is written for an external time channel.
		/// </summary>
		private void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
		{
			WL(Indent + "START EXTERNALTIMECHANNEL");
			WL(Indent + "\tNAME " + TC.Name);
			WL(Indent + "END EXTERNALTIMECHANNEL");
		}

		private void ReadExternalTimeChannel(ExternalTimeChannel TC)
		{
			string[] parms = NextLine();
			string Name;
	
			while(parms.Length > 1 && CheckEnd(parms, "EXTERNALTIMECHANNEL") == false)
			{
				if(parms[0] == "NAME")
				{
					Name = string.Empty;
					Assign(ref Name, parms);
					TC.Name = Name;
				}
				parms = NextLine();
			}
		}
		private void WriteExternalTimeChannels(string Indent)
		{
			WL(Indent + "START EXTERNALTIMECHANNELS");
			
			foreach(ExternalTimeChannel ETC in _Doc.ExternalTimeChannels)
			{
				WriteExternalTimeChannel(ETC, Indent + "\t");
			}

			WL(Indent + "END EXTERNALTIMECHANNELS");
		}

		private void ReadExternalTimeChannels()
		{
			string[] parms = NextLine();

			while(parms != null && parms.Length > 0 && CheckEnd(parms, "EXTERNALTIMECHANNELS") == false)
			{
				if(parms[0] == "START" && parms[1] == "EXTERNALTIMECHANNEL")
				{
					// With no id in the block, each loaded external time channel keeps the id 0
					// given here.
					var etc = new ExternalTimeChannel("", 0, _System);
					ReadExternalTimeChannel(etc);
					_Doc.AddSerializing(this, etc);
				}

				parms = NextLine();
			}
		}
	
		#endregion

		#region External Fault

		#region Single
		/// <summary>
		/// Writes the id and text of one external fault; ReadExternalFault accepts these two keys
		/// in any order.
		/// </summary>
		private void WriteExternalFault(ExternalFault EF, string Indent)
		{
			WL(Indent + "START EXTERNALFAULT");
			WL(Indent + "\tID " + EF.Id);
			WL(Indent + "\tTEXT " + EF.Text);
			WL(Indent + "END EXTERNALFAULT");
		}

		private void ReadExternalFault(ExternalFault EF)
		{
			string[] parms = NextLine();
			string Text;
			uint Id;

			while(parms.Length > 1 && CheckEnd(parms, "EXTERNALFAULT") == false)
			{
				if(parms[0] == "TEXT")
				{
					Text = string.Empty;
					Assign(ref Text, parms);
					EF.Text = Text;
				}
				else if(parms[0] == "ID")
				{
					Id = 0;
					Assign(ref Id, parms);
					EF.Id = Id;
				}

				parms = NextLine();
			}
		}
		#endregion


		/// <summary>
		/// Fan phase faults have no nested blocks. Each element becomes one NAME line, which
		/// ReadFanPhaseFaults turns back into one object.
		/// </summary>
		private void WriteFanPhaseFaults(string Indent)
		{
			WL(Indent + "START FANPHASEFAULTS");
			
			// Elementerne gemmes som EBLObject-instancer i doc.FanPhaseFaults:
			foreach(EBLObject FPF in _Doc.FanPhaseFaults)
			{
				WL(Indent + "\tNAME " + FPF.Name);
			}

			WL(Indent + "END FANPHASEFAULTS");
		}

		private void ReadFanPhaseFaults()
		{
			string[] parms = NextLine();

			while(parms != null && parms.Length > 0 && CheckEnd(parms, "FANPHASEFAULTS") == false)
			{
				// Every line inside the block is taken as a name from parms[1], since only NAME
				// lines are written. A line with no value gives an empty name.
				var fpf = EBLObjectFactory.Instance.CreateFanPhaseFaultInput(parms.Length > 1 ? parms[1] : string.Empty, 0, null);
				// The object is added straight to the FanPhaseFaults collection, not through
				// AddSerializing as the other document lists in this file are.
				_Doc.FanPhaseFaults.Add(fpf);
				parms = NextLine();
			}
		}

		#region Multi
		private void WriteExternalFaults(string Indent)
		{
			WL(Indent + "START EXTERNALFAULTS");
			foreach(ExternalFault EF in _Doc.ExternalFaults)
			{
				WriteExternalFault(EF, Indent + "\t");
			}
			WL(Indent + "END EXTERNALFAULTS");
		}

		private void ReadExternalFaults()
		{
			string[] parms = NextLine();

			while(parms != null && parms.Length > 0 && CheckEnd(parms, "EXTERNALFAULTS") == false)
			{
				if(parms[0] == "START" && parms[1] == "EXTERNALFAULT")
				{
					// The object is filled before AddSerializing, as with time channels, so it is
					// registered with its stored id and text.
					var ef = new ExternalFault("", 0, _System);
					ReadExternalFault(ef);
					_Doc.AddSerializing(this, ef);
				}

				parms = NextLine();
			}
		}
		#endregion
		#endregion

		#region Technical Warnings

		/// <summary>
		/// Writes one warning's id, text and four flags. Every key written here has a matching
		/// branch in ReadTechnicalWarning, so a new property needs both sides changed.
		/// </summary>
		private void WriteTechnicalWarning(TechnicalWarning TW, string Indent)
		{
			WL(Indent + "START TECHNICALWARNING");
			WL(Indent + "\tID " + TW.Id);
			WL(Indent + "\tTEXT " + TW.Text);
			WL(Indent + "\tDISP " + TW.DisplayOnMainScreen);
			WL(Indent + "\tLATCHED " + TW.Latched);
			WL(Indent + "\tBUZZER " + TW.Buzzer);
			WL(Indent + "\tUSEFORFAULT " + TW.UseTechnicalWarningForFault);
			WL(Indent + "END TECHNICALWARNING");
		}
		
		private void ReadTechnicalWarning(TechnicalWarning TW)
		{
			string[] parms = NextLine();
			string Text;
			uint Id;
			bool b;

			// ".Length > 1" fordi der indimellem kan laves tomme linier!!
			while(parms.Length > 1 && CheckEnd(parms, "TECHNICALWARNING") == false)
			{
				if(parms[0] == "TEXT")
				{
					Text = string.Empty;
					Assign(ref Text, parms);
					TW.Text = Text;
				}
				else if(parms[0] == "ID")
				{
					Id = 0;
					Assign(ref Id, parms);
					TW.Id = Id;
				}
                                   
				else if(parms[0] == "DISP")
				{
					// b is reset before each Assign, so a flag never inherits the value read for a
					// previous key.
					b = false;
					Assign(ref b, parms);
					TW.DisplayOnMainScreen = b;
				}
				else if(parms[0] == "LATCHED")
				{
					b = false;
					Assign(ref b, parms);
					TW.Latched = b;
				}
				else if(parms[0] == "BUZZER")
				{
					b = false;
					Assign(ref b, parms);
					TW.Buzzer = b;
				}
				else if(parms[0] == "USEFORFAULT")
				{
					b = false;
					Assign(ref b, parms);
					TW.UseTechnicalWarningForFault = b;
				}
                

				parms = NextLine();
			}
		}

		private void WriteTechnicalWarnings(string Indent)
		{
			WL(Indent + "START TECHNICALWARNINGS");
			foreach(TechnicalWarning TW in _Doc.TechnicalWarnings)
			{
				WriteTechnicalWarning(TW, Indent + "\t");
			}
			WL(Indent + "END TECHNICALWARNINGS");
		}

		private void ReadTechnicalWarnings()
		{
			string[] parms = NextLine();

			while(parms != null && parms.Length > 0 && CheckEnd(parms, "TECHNICALWARNINGS") == false)
				{
				if(parms[0] == "START" && parms[1] == "TECHNICALWARNING")
				{
					var tw = new TechnicalWarning("", 0, _System);
					ReadTechnicalWarning(tw);
					_Doc.AddSerializing(this, tw);
				}

				parms = NextLine();
			}
		}
		#endregion

		#region Interlocking Combination
		/// <summary>
		/// Builds one combination owned by _CurrentControlUnit, so it must run while that field
		/// points at the unit being read. SelectedInput and SelectedOutput are cleared and not
		/// restored, since the block has no lines for them.
		/// </summary>
		InterlockingCombination ReadInterlockingCombination()
		{
			InterlockingCombination IC = new InterlockingCombination(_CurrentControlUnit);
			IC.SelectedInput = null;
			IC.SelectedOutput = null;

			string[] parms = NextLine();
			uint Id = 0;
			int Area = 0, Point = 0;
			bool B = false;
			string Text = string.Empty;

			while(parms != null && parms.Length > 0 && (CheckEnd(parms, "INTERLOCKINGCOMBINATION") == false))
			{
				if(parms[0] == "ID")
				{
					Assign(ref Id, parms);
					IC.Id = Id;
				}
				else if(parms[0] == "NAME")
				{
					Assign(ref Text, parms);
					IC.Name = Text;
				}
				else if(parms[0] == "AREA")
				{
					Assign(ref Area, parms);
					IC.Area = Area;
				}
				else if(parms[0] == "POINT")
				{
					Assign(ref Point, parms);
					IC.Point = Point;
				}
				else if(parms[0] == "ACTIVATEBUZZER")
				{
					Assign(ref B, parms);
					IC.ActivateBuzzer = B;
				}
				else if(parms[0] == "LATCHINGOUTPUT")
				{
					Assign(ref B, parms);
					IC.LatchingOutput = B;

				}
				else if(parms[0] == "FAULT")
				{
					Assign(ref B, parms);
					IC.Fault = B;

				}
				else if(parms[0] == "FAULTDETECTIONTIME")
				{
					// Point is reused as a scratch int for the detection time. IC.Point already
					// holds its own int value, so it is not changed.
					Assign(ref Point, parms);
					IC.FaultDetectionTime = Point;
				}
				else if(parms[0] == "TEXT")
				{
					// Text is shared with NAME; each value is copied into IC before the next key
					// is read.
					Assign(ref Text, parms);
					IC.Text = Text;
				}
				parms = NextLine();
			}
			return IC;
		}
		
		
		/// <summary>
		/// Every key written here has a matching branch in ReadInterlockingCombination, so adding a
		/// property means changing both methods.
		/// </summary>
		private void WriteInterlockingCombination(InterlockingCombination I, string Indent)
		{
			WL(Indent + "START INTERLOCKINGCOMBINATION");
			WL(Indent + "\tID " + I.Id);
			WL(Indent + "\tNAME " + I.Name); ;
			WL(Indent + "\tAREA " + I.Area);
			WL(Indent + "\tPOINT " + I.Point);
			WL(Indent + "\tACTIVATEBUZZER " + I.ActivateBuzzer);
			WL(Indent + "\tLATCHINGOUTPUT " + I.LatchingOutput);
			WL(Indent + "\tFAULT " + I.Fault);
			WL(Indent + "\tFAULTDETECTIONTIME " + I.FaultDetectionTime);
			WL(Indent + "\tTEXT " + I.Text);
			WL(Indent + "END INTERLOCKINGCOMBINATION");
		}
		
		

		
		/// <summary>
		/// Called once per control unit. The INTERLOCKINGCOMBINATIONS branch of ReadControlUnit
		/// reads the block back into that unit's own collection.
		/// </summary>
		private void WriteInterlockingCombinations(EBLObjectCollection<InterlockingCombination> L, string Indent)
		{
			WL(Indent + "START INTERLOCKINGCOMBINATIONS");
			foreach(InterlockingCombination o in L)
			{
				WriteInterlockingCombination(o, Indent);

			}
			WL(Indent + "END INTERLOCKINGCOMBINATIONS");
		}


		private void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
		{
			string[] parms = NextLine();

			while(parms != null && parms.Length > 0 && CheckEnd(parms, "INTERLOCKINGCOMBINATIONS") == false)
			{
				if(parms[0] == "START" && parms[1] == "INTERLOCKINGCOMBINATION")
				{
					var IC = ReadInterlockingCombination();
					// Parent is set to the collection before the item is added. The item goes into
					// Items directly rather than through the document.
					IC.Parent = I;
                    I.Items.Add(IC);
				}
				parms = NextLine();
			}
		}

        #endregion
        #endregion
    }
}
