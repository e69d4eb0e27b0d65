/*
 * Converts control units and their time-channel schedules to and from a line-based text format.
 * Each record sits in a START/END block, with one keyword line per field and nested START blocks
 * for sub-collections. The write methods emit fields, then sections, in a fixed order through WL.
 * The read methods pull tokenized lines from NextLine and branch on the first token, handing each
 * nested START block to the reader for that section, which consumes lines up to its own END.
 * ReadControlUnit and ReadControlUnit_V25 fill _CurrentControlUnit, so that field must hold the
 * target unit before either is called.
 */
using System;
using System.Collections.Generic;

using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_9:IDocumentSerializer
	{
		//***************************************
		// ControlUnit
		//***************************************			
		#region ControlUnit
		void WriteControlUnit(ControlUnit CU, bool fWriteSystemInfoForBackup)
		{
			// In backup mode, a text database is built from the text records of every alarm point
			// whose parent is this control unit. It is written before the control-unit block.
			if(fWriteSystemInfoForBackup)
			{
				TextDataBase T = new TextDataBase(_Doc);
				foreach (AlarmPoint AP in _Doc.AlarmPoints)
				{
					if (AP.ParentControlUnit == CU)
					{
						// Texts are looked up by zone and address. Alarm points with no text
						// record contribute nothing.
						TextRecord R = _Doc.Texts.Find(AP.Zone, AP.Address);
						if (R != null)
						{
							T.AddSerializing(R);
						}
					}
				}
				// The texts are written with an empty indent ahead of START EBLG3CONTROLUNIT, so
				// they form a sibling block. ReadControlUnit never sees them.
				WriteTexts(T, string.Empty);
			}
			WL("START EBLG3CONTROLUNIT");
			WL("\tID {0}", CU.Id);
			WL("\tNAME {0}", CU.Name);
			WL("\tNUMDOWNLOADS {0}", CU.NumberOfDownloads);  
			// The custom format gives a 24-hour time with no fractional seconds, so any sub-second
			// part of LatestDownload is lost on a round trip. ParseDownloadedTime must accept this
			// shape.
			WL("\tDOWNLOADED {0}",CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));  
			WL("\tWINDOWSUSER {0}",CU.WindowsUser);  
			WL("\tWINDOWSDOMAIN {0}",CU.WindowsDomain);  
			WL("\tWINDOWSCOMPUTER {0}",CU.WindowsComputer);  
			WL("\tHASPID {0}",CU.HaspId);  
			WL("\tPRINTER {0}", CU.Printer);      
			WL("\tMMI {0}",CU.MMI);  
			WL("\tDATACONVERTER {0}",CU.DataConverter);     
			WL("\tUSESELECTIVEALARMRESET {0}", CU.UseSelectiveAlarmReset);   
            WL("\tSUPPRESSBUZZERDURINGFAULT {0}", CU.SuppressBuzzerDuringFault);
			WL("\tPREWARNING {0}", CU.UsePreWarning);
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

			// The section order matters for the two output collections. Both are written by
			// WriteOutputs, and the reader routes the first OUTPUTS block it meets to RelayOutputs
			// and the second to VoltageOutputs. Swapping these two calls would swap the
			// collections on reload.
			WriteInputs( CU.Inputs, "\t");
			WriteOutputs( CU.RelayOutputs, "\t");     
			WriteOutputs( CU.VoltageOutputs, "\t");
			WriteIOMS( CU.Loops, "\t");
			WriteLoops( CU.Loops, "\t");

            WriteDisplayUnits(CU.DisplayUnits, "\t");
            WriteExpansionBoards(CU.ExpansionBoards, "\t");
			WriteInterlockingCombinations( CU.InterlockingCombinations, "\t");
			WriteSelectedAlarmPresentationControlUnits( CU, "\t");
            // Only one of the two section kinds is written. The unit's Type decides which, and the
            // reader stores either kind back into the same WebserverUnit property. A null unit
            // writes no section at all.
            var wsu = CU.WebserverUnit;
      if( wsu != null)
  {
			if(wsu.Type == WebserverUnit.UnitType.Gateway5088)
			{
        WriteGateway5088(CU.WebserverUnit,"\t");
      }else
      {
        WriteWebserverUnit(CU.WebserverUnit,"\t");
      }
  }
			WL("END EBLG3CONTROLUNIT");
		}
		/// <summary>
		/// Reads the body of an EBLG3CONTROLUNIT block into _CurrentControlUnit. The START line is
		/// expected to be consumed already, since the first NextLine call here reads the first
		/// field. Fields may come in any order. A keyword that matches no branch is ignored, and
		/// every recognised keyword overwrites the previous value.
		/// </summary>
		void ReadControlUnit()
		{
			// This tracks whether the relay outputs were already read. It is what maps the first
			// and second OUTPUTS sections to relay and voltage outputs, mirroring the write order.
			bool fRelays = false;
			string[] wl = NextLine();
			string Text = "";
			// The loop ends at END EBLG3CONTROLUNIT, at end of input (null), or at a line with no
			// tokens, whichever comes first.
			while (wl != null && wl.Length > 0 && !CheckEnd(wl, "EBLG3CONTROLUNIT"))
			{
				if (wl[0] == "ID")
				{
					// uint.Parse, int.Parse, bool.Parse and float.Parse throw on a missing or
					// malformed value. A single bad field line aborts the whole read rather than
					// being skipped.
					_CurrentControlUnit.Id = uint.Parse(wl[1]);
				}
				else if (wl[0] == "NAME")
				{
					string S = "";
					Assign(ref S, wl);
					_CurrentControlUnit.Name = S;
				}
				else if (wl[0] == "NUMDOWNLOADS")
				{
					_CurrentControlUnit.NumberOfDownloads = int.Parse((string)wl[1]);
				}
				else if (wl[0] == "DOWNLOADED")
				{
					_CurrentControlUnit.LatestDownload = ParseDownloadedTime(wl);
				}
				else if (wl[0] == "WINDOWSUSER" && wl.Length > 1)
				{
					// These four string fields are only taken when a value token exists. A line
					// carrying just the keyword matches no branch and leaves the property as it
					// was.
					_CurrentControlUnit.WindowsUser = wl[1];
				}
				else if (wl[0] == "WINDOWSDOMAIN" && wl.Length > 1)
				{
					_CurrentControlUnit.WindowsDomain = wl[1];
				}
				else if (wl[0] == "WINDOWSCOMPUTER" && wl.Length > 1)
				{
					_CurrentControlUnit.WindowsComputer = wl[1];
				}
				else if (wl[0] == "HASPID" && wl.Length > 1)
				{
					_CurrentControlUnit.HaspId = wl[1];
				}
				else if (wl[0] == "PRINTER")
				{
					// bool.Parse accepts True or False in any letter case and throws on anything
					// else, such as 1 or yes.
					_CurrentControlUnit.Printer = bool.Parse(wl[1]);
				}
				else if (wl[0] == "MMI")
				{
					_CurrentControlUnit.MMI = bool.Parse(wl[1]);
				}
				else if (wl[0] == "DATACONVERTER")
				{
					_CurrentControlUnit.DataConverter = bool.Parse(wl[1]);
				}
				else if (wl[0] == "USESELECTIVEALARMRESET")
				{
					_CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(wl[1]);
				}
                else if (wl[0] == "SUPPRESSBUZZERDURINGFAULT")
                {
                    _CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(wl[1]);
                }
                else if (wl[0] == "PREWARNING")
				{
					_CurrentControlUnit.UsePreWarning = bool.Parse(wl[1]);
				}
				else if (wl[0] == "DOWNLOADREQUIRED")
				{
					_CurrentControlUnit.DownloadRequired = bool.Parse(wl[1]);
				}
				else if (wl[0] == "NLU")
				{
					_CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(wl[1]);
				}
				else if (wl[0] == "REQBATTERYBACKUPNORMAL")
				{
					// Battery backup times and supply consumptions are parsed as float. They
					// round-trip only when the text written by WL parses under the same rules as
					// float.Parse here.
					_CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = float.Parse(wl[1]);
				}
				else if (wl[0] == "REQBATTERYBACKUPALARM")
				{
					_CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = float.Parse(wl[1]);
				}
				else if (wl[0] == "CONSUMPTIONEXTPS0NAME")
				{
					// The local Text is shared by all the name keywords. Each branch fills it
					// through Assign and copies it into its own target immediately.
					Assign(ref Text, wl);
					_CurrentControlUnit.Consumption.ExternalPS0.Name = Text;
				}
				else if (wl[0] == "CONSUMPTIONEXTPS0NORMAL")
				{
					_CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = float.Parse(wl[1]);
				}
				else if (wl[0] == "CONSUMPTIONEXTPS0ALARM")
				{
					_CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = float.Parse(wl[1]);
				}
				else if (wl[0] == "CONSUMPTIONEXTPS1NAME")
				{
					Assign(ref Text, wl);
					_CurrentControlUnit.Consumption.ExternalPS1.Name = Text;
				}
				else if (wl[0] == "CONSUMPTIONEXTPS1NORMAL")
				{
					_CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = float.Parse(wl[1]);
				}
				else if (wl[0] == "CONSUMPTIONEXTPS1ALARM")
				{
					_CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = float.Parse(wl[1]);
				}
				else if (wl[0] == "CONSUMPTIONEXTPS2NAME")
				{
					Assign(ref Text, wl);
					_CurrentControlUnit.Consumption.ExternalPS2.Name = Text;
				}
				else if (wl[0] == "CONSUMPTIONEXTPS2NORMAL")
				{
					_CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = float.Parse(wl[1]);
				}
				else if (wl[0] == "CONSUMPTIONEXTPS2ALARM")
				{
					_CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = float.Parse(wl[1]);
				}
				else if (wl[0] == "CONSUMPTIONEXTPS3NAME")
				{
					Assign(ref Text, wl);
					_CurrentControlUnit.Consumption.ExternalPS3.Name = Text;
				}
				else if (wl[0] == "CONSUMPTIONEXTPS3NORMAL")
				{
					_CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = float.Parse(wl[1]);
				}
				else if (wl[0] == "CONSUMPTIONEXTPS3ALARM")
				{
					_CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = float.Parse(wl[1]);
				}
				else if (wl[0] == "CONSUMPTIONEXTPS4NAME")
				{
					Assign(ref Text, wl);
					_CurrentControlUnit.Consumption.ExternalPS4.Name = Text;
				}
				else if (wl[0] == "CONSUMPTIONEXTPS4NORMAL")
				{
					_CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = float.Parse(wl[1]);
				}
				else if (wl[0] == "CONSUMPTIONEXTPS4ALARM")
				{
					_CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = float.Parse(wl[1]);
				}
				else if (wl[0] == "CONSUMPTIONATRNAME")
				{
					Assign(ref Text, wl);
					_CurrentControlUnit.Consumption.ATR.Name = Text;
				}
				else if (wl[0] == "CONSUMPTIONFTRNAME")
				{
					Assign(ref Text, wl);
					_CurrentControlUnit.Consumption.FTR.Name = Text;
				}
				else if (wl[0] == "START")
				{
					// Each known section name is passed to its reader, which reads through that
					// section's END line. COLLECTION9904 is accepted with no lines consumed, so
					// the lines that follow it go through this loop's keyword dispatch. Any other
					// name falls to the skip loop below.
					if (wl[1] == "LOOPS")
					{
						ReadLoops(_CurrentControlUnit.Loops);
					}
					else if (wl[1] == "IOMS")
					{
						ReadIOMS(_CurrentControlUnit.Loops);
					}
					else if (wl[1] == "OUTPUTS")
					{
						// Example: a file with OUTPUTS, then OUTPUTS, puts the first block into
						// RelayOutputs. It sets fRelays, so the second block goes into
						// VoltageOutputs. A third OUTPUTS block would also be read into
						// VoltageOutputs.
						if (!fRelays)
						{
							ReadOutputs(_CurrentControlUnit.RelayOutputs);
							fRelays = true;
						}
						else
						{
							ReadOutputs(_CurrentControlUnit.VoltageOutputs);
						}
					}
					else if (wl[1] == "INPUTS")
					{
						ReadInputs(_CurrentControlUnit.Inputs,true);
					}
					else if (wl[1] == "INTERLOCKINGCOMBINATIONS")
					{
						ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
					}
					else if (wl[1] == "DISPLAYUNITS")
					{
            ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
					}
					else if (wl[1] == "EXPANSIONBOARDS")
					{
            ReadExpansionBoards();
					}
          else if (wl[1] == "COLLECTION9904")
          {
            //Skip
          }
					else if (wl[1] == "SELECTIVEALARMPRESENTATION")
					{
						ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
					}
					else if (wl[1] == "WEBSERVERUNIT")
					{
            // Both webserver section kinds land in the same property. If a file held both, the
            // later one would win.
            _CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
					}
					else if (wl[1] == "GATEWAY5088")
          {
            _CurrentControlUnit.WebserverUnit = ReadGateway5088();
          }
					else
					{
						// An unknown section is skipped by reading until CheckEnd matches its own
						// name. The START line itself is tested first, and the END line is then
						// passed over by the NextLine at the bottom of the outer loop.
						string Section = wl[1];
						while (!CheckEnd(wl, Section ?? "")) wl = NextLine();
					}
				}
				// Every branch leaves the cursor on the last line it handled. This advance is what
				// moves the loop on to the next field or section.
				wl = NextLine();
			}
		}
		#endregion
		
		//***************************************
		// EBT 2.5
		//***************************************			
		#region ControlUnit EBT 2.5
		void WriteControlUnit_V25(ControlUnit CU, bool fWriteSystemInfoForBackup)
		{
			// Writes the same fields and sections in the same order as WriteControlUnit. Only the
			// block tag differs, carrying the _V25 suffix, and ReadControlUnit_V25 stops only at
			// the matching END tag. Changes to either layout have to be mirrored in its twin and
			// its reader.
			if(fWriteSystemInfoForBackup)
			{
				TextDataBase T = new TextDataBase(_Doc);
				foreach (AlarmPoint AP in _Doc.AlarmPoints)
				{
					if (AP.ParentControlUnit == CU)
					{
						TextRecord R = _Doc.Texts.Find(AP.Zone, AP.Address);
						if (R != null)
						{
							T.AddSerializing(R);
						}
					}
				}
				WriteTexts(T, string.Empty);
			}
			// This tag selects the _V25 reader. It must match the string tested in
			// ReadControlUnit_V25's loop condition.
			WL("START EBLG3CONTROLUNIT_V25");
			WL("\tID {0}", CU.Id);
			WL("\tNAME {0}", CU.Name);
			WL("\tNUMDOWNLOADS {0}", CU.NumberOfDownloads);  
			WL("\tDOWNLOADED {0}",CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));  
			WL("\tWINDOWSUSER {0}",CU.WindowsUser);  
			WL("\tWINDOWSDOMAIN {0}",CU.WindowsDomain);  
			WL("\tWINDOWSCOMPUTER {0}",CU.WindowsComputer);  
			WL("\tHASPID {0}",CU.HaspId);  
			WL("\tPRINTER {0}", CU.Printer);      
			WL("\tMMI {0}",CU.MMI);  
			WL("\tDATACONVERTER {0}",CU.DataConverter);     
			WL("\tUSESELECTIVEALARMRESET {0}", CU.UseSelectiveAlarmReset);   
            WL("\tSUPPRESSBUZZERDURINGFAULT {0}", CU.SuppressBuzzerDuringFault);
			WL("\tPREWARNING {0}", CU.UsePreWarning);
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

			WriteInputs( CU.Inputs, "\t");
			WriteOutputs( CU.RelayOutputs, "\t");     
			WriteOutputs( CU.VoltageOutputs, "\t");
			WriteIOMS( CU.Loops, "\t");
			WriteLoops( CU.Loops, "\t");

            WriteDisplayUnits(CU.DisplayUnits, "\t");
            WriteExpansionBoards(CU.ExpansionBoards, "\t");
			WriteInterlockingCombinations( CU.InterlockingCombinations, "\t");
			WriteSelectedAlarmPresentationControlUnits( CU, "\t");
            var wsu = CU.WebserverUnit;
      if( wsu != null)
  {
			if(wsu.Type == WebserverUnit.UnitType.Gateway5088)
			{
        WriteGateway5088(CU.WebserverUnit,"\t");
      }else
      {
        WriteWebserverUnit(CU.WebserverUnit,"\t");
      }
  }
			WL("END EBLG3CONTROLUNIT_V25");
		}
		/// <summary>
		/// Reads a block written by WriteControlUnit_V25 into _CurrentControlUnit. It follows the
		/// same rules as ReadControlUnit: fields in any order, unknown keywords ignored, parse
		/// failures thrown, and OUTPUTS sections routed by position.
		/// </summary>
		void ReadControlUnit_V25()
		{
			bool fRelays = false;
			string[] wl = NextLine();
			string Text = "";
			// Only END EBLG3CONTROLUNIT_V25 ends this loop. An END line for the plain tag is
			// treated as an unmatched keyword and ignored.
			while (wl != null && wl.Length > 0 && !CheckEnd(wl, "EBLG3CONTROLUNIT_V25"))
			{
				if (wl[0] == "ID")
				{
					_CurrentControlUnit.Id = uint.Parse(wl[1]);
				}
				else if (wl[0] == "NAME")
				{
					string S = "";
					Assign(ref S, wl);
					_CurrentControlUnit.Name = S;
				}
				else if (wl[0] == "NUMDOWNLOADS")
				{
					_CurrentControlUnit.NumberOfDownloads = int.Parse((string)wl[1]);
				}
				else if (wl[0] == "DOWNLOADED")
				{
					_CurrentControlUnit.LatestDownload = ParseDownloadedTime(wl);
				}
				else if (wl[0] == "WINDOWSUSER" && wl.Length > 1)
				{
					_CurrentControlUnit.WindowsUser = wl[1];
				}
				else if (wl[0] == "WINDOWSDOMAIN" && wl.Length > 1)
				{
					_CurrentControlUnit.WindowsDomain = wl[1];
				}
				else if (wl[0] == "WINDOWSCOMPUTER" && wl.Length > 1)
				{
					_CurrentControlUnit.WindowsComputer = wl[1];
				}
				else if (wl[0] == "HASPID" && wl.Length > 1)
				{
					_CurrentControlUnit.HaspId = wl[1];
				}
				else if (wl[0] == "PRINTER")
				{
					_CurrentControlUnit.Printer = bool.Parse(wl[1]);
				}
				else if (wl[0] == "MMI")
				{
					_CurrentControlUnit.MMI = bool.Parse(wl[1]);
				}
				else if (wl[0] == "DATACONVERTER")
				{
					_CurrentControlUnit.DataConverter = bool.Parse(wl[1]);
				}
				else if (wl[0] == "USESELECTIVEALARMRESET")
				{
					_CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(wl[1]);
				}
                else if (wl[0] == "SUPPRESSBUZZERDURINGFAULT")
                {
                    _CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(wl[1]);
                }
                else if (wl[0] == "PREWARNING")
				{
					_CurrentControlUnit.UsePreWarning = bool.Parse(wl[1]);
				}
				else if (wl[0] == "DOWNLOADREQUIRED")
				{
					_CurrentControlUnit.DownloadRequired = bool.Parse(wl[1]);
				}
				else if (wl[0] == "NLU")
				{
					_CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(wl[1]);
				}
				else if (wl[0] == "REQBATTERYBACKUPNORMAL")
				{
					_CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = float.Parse(wl[1]);
				}
				else if (wl[0] == "REQBATTERYBACKUPALARM")
				{
					_CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = float.Parse(wl[1]);
				}
				else if (wl[0] == "CONSUMPTIONEXTPS0NAME")
				{
					Assign(ref Text, wl);
					_CurrentControlUnit.Consumption.ExternalPS0.Name = Text;
				}
				else if (wl[0] == "CONSUMPTIONEXTPS0NORMAL")
				{
					_CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = float.Parse(wl[1]);
				}
				else if (wl[0] == "CONSUMPTIONEXTPS0ALARM")
				{
					_CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = float.Parse(wl[1]);
				}
				else if (wl[0] == "CONSUMPTIONEXTPS1NAME")
				{
					Assign(ref Text, wl);
					_CurrentControlUnit.Consumption.ExternalPS1.Name = Text;
				}
				else if (wl[0] == "CONSUMPTIONEXTPS1NORMAL")
				{
					_CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = float.Parse(wl[1]);
				}
				else if (wl[0] == "CONSUMPTIONEXTPS1ALARM")
				{
					_CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = float.Parse(wl[1]);
				}
				else if (wl[0] == "CONSUMPTIONEXTPS2NAME")
				{
					Assign(ref Text, wl);
					_CurrentControlUnit.Consumption.ExternalPS2.Name = Text;
				}
				else if (wl[0] == "CONSUMPTIONEXTPS2NORMAL")
				{
					_CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = float.Parse(wl[1]);
				}
				else if (wl[0] == "CONSUMPTIONEXTPS2ALARM")
				{
					_CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = float.Parse(wl[1]);
				}
				else if (wl[0] == "CONSUMPTIONEXTPS3NAME")
				{
					Assign(ref Text, wl);
					_CurrentControlUnit.Consumption.ExternalPS3.Name = Text;
				}
				else if (wl[0] == "CONSUMPTIONEXTPS3NORMAL")
				{
					_CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = float.Parse(wl[1]);
				}
				else if (wl[0] == "CONSUMPTIONEXTPS3ALARM")
				{
					_CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = float.Parse(wl[1]);
				}
				else if (wl[0] == "CONSUMPTIONEXTPS4NAME")
				{
					Assign(ref Text, wl);
					_CurrentControlUnit.Consumption.ExternalPS4.Name = Text;
				}
				else if (wl[0] == "CONSUMPTIONEXTPS4NORMAL")
				{
					_CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = float.Parse(wl[1]);
				}
				else if (wl[0] == "CONSUMPTIONEXTPS4ALARM")
				{
					_CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = float.Parse(wl[1]);
				}
				else if (wl[0] == "CONSUMPTIONATRNAME")
				{
					Assign(ref Text, wl);
					_CurrentControlUnit.Consumption.ATR.Name = Text;
				}
				else if (wl[0] == "CONSUMPTIONFTRNAME")
				{
					Assign(ref Text, wl);
					_CurrentControlUnit.Consumption.FTR.Name = Text;
				}
				else if (wl[0] == "START")
				{
					if (wl[1] == "LOOPS")
					{
						ReadLoops(_CurrentControlUnit.Loops);
					}
					else if (wl[1] == "IOMS")
					{
						ReadIOMS(_CurrentControlUnit.Loops);
					}
					else if (wl[1] == "OUTPUTS")
					{
						// As in ReadControlUnit, the first OUTPUTS block is relays and every later
						// one is voltage outputs.
						if (!fRelays)
						{
							ReadOutputs(_CurrentControlUnit.RelayOutputs);
							fRelays = true;
						}
						else
						{
							ReadOutputs(_CurrentControlUnit.VoltageOutputs);
						}
					}
					else if (wl[1] == "INPUTS")
					{
						ReadInputs(_CurrentControlUnit.Inputs,true);
					}
					else if (wl[1] == "INTERLOCKINGCOMBINATIONS")
					{
						ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
					}
					else if (wl[1] == "DISPLAYUNITS")
					{
            ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
					}
					else if (wl[1] == "EXPANSIONBOARDS")
					{
            ReadExpansionBoards();
					}
          else if (wl[1] == "COLLECTION9904")
          {
            //Skip
          }
					else if (wl[1] == "SELECTIVEALARMPRESENTATION")
					{
						ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
					}
					else if (wl[1] == "WEBSERVERUNIT")
					{
            _CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
					}
					else if (wl[1] == "GATEWAY5088")
          {
            _CurrentControlUnit.WebserverUnit = ReadGateway5088();
          }
					else
					{
						// Unknown sections are skipped up to their own END line, so future section
						// kinds do not stop the read.
						string Section = wl[1];
						while (!CheckEnd(wl, Section ?? "")) wl = NextLine();
					}
				}
				wl = NextLine();
			}
		}
		#endregion
		
		//***************************************
		// TimeChannel
		//***************************************			
		#region TimeChannel
		void WriteTimeChannelDay(List<Interval> Day, string Indent)
		{
			// Writes one day as a DAY block holding one FROM/TO line pair per interval, in list
			// order. An empty list still writes START DAY and END DAY, so the reader's day
			// positions stay aligned.
			WL(Indent + "START DAY");
			foreach (Interval I in Day)
			{
				// FROM always precedes TO for each interval. The reader creates the interval only
				// when it sees TO.
				WL(Indent + "\tFROM " + I.F.ToString());
				WL(Indent + "\tTO " + I.T.ToString());
			}
			WL(Indent + "END DAY");
		}
		/// <summary>
		/// Appends the intervals of one DAY block to Day, without clearing it, and returns with END
		/// DAY consumed.
		/// </summary>
		void ReadTimeChannelDay(List<Interval> Day)
		{
			string[] wl = NextLine();
			// ToDay receives the FROM value and FromDay the TO value. The constructor is called
			// with the FROM value first and the TO value second, matching how I.F and I.T are
			// written. Example: FROM 480 then TO 1020 gives new Interval(480, 1020).
			int ToDay = 0;
			int FromDay = 0;
			// The loop stops at END DAY or at any line with fewer than two tokens. A keyword-only
			// line therefore ends the day early.
			while (wl.Length > 1 && !CheckEnd(wl, "DAY"))
			{
				if (wl[0] == "FROM")
				{
					Assign(ref ToDay, wl);
				}
				else if (wl[0] == "TO")
				{
					Assign(ref FromDay, wl);
					// The FROM value persists across iterations. A TO with no fresh FROM before it
					// reuses the previous interval's start, and a FROM with no following TO adds
					// nothing.
					Day.Add(new Interval(ToDay, FromDay));
				}
				wl = NextLine();
			}
		}
		/// <summary>
		/// Writes one internal time channel: its id, name and read-only flag, then exactly eight
		/// DAY blocks in a fixed order. The reader identifies each day only by its position.
		/// </summary>
		void WriteTimeChannel(InternalTimeChannel TC, string Indent)
		{
			WL(Indent + "START TIMECHANNEL");
			WL(Indent + "\tID " + TC.Id.ToString());
			WL(Indent + "\tNAME " + TC.Name);
			WL(Indent + "\tREADONLY " + TC.ReadOnly.ToString());
			// Monday through Sunday come first, then NHIntervals as the eighth block.
			// ReadTimeChannel's switch depends on this exact order.
			WriteTimeChannelDay(TC.MondayIntervals, Indent+"\t");
			WriteTimeChannelDay(TC.TuesdayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.WednesdayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.ThursdayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.FridayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.SaturdayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.SundayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.NHIntervals, Indent + "\t");
			WL(Indent + "END TIMECHANNEL");
		}
		/// <summary>
		/// Reads a TIMECHANNEL block into TC, assigning days by the order in which their DAY blocks
		/// appear rather than by any label.
		/// </summary>
		void ReadTimeChannel(InternalTimeChannel TC)
		{
			uint Id = 0;
			string Text = string.Empty;
			string[] wl = NextLine();
			// This counts the DAY blocks seen so far. The post-increment in the switch makes the
			// first block case 0 (Monday) and the eighth case 7 (NHIntervals).
			int Day_Nr = 0;

			// This stops at END TIMECHANNEL or at any line with no tokens, so a NAME line with an
			// empty name is still read.
			while (wl.Length > 0 && !CheckEnd(wl, "TIMECHANNEL"))
			{
				if (wl[0] == "ID")
				{
					// The id is parsed into a local by Assign and then copied to TC.Id.
					Assign(ref Id, wl);
					TC.Id = Id;
				}
				else if (wl[0] == "NAME")
				{
					Assign(ref Text, wl);
					TC.Name = Text;
				}
				else if (wl[0] == "READONLY")
				{
					// ReadOnly is passed by ref, which C# allows only for a field or variable, not
					// a property. Turning ReadOnly into a property would stop this line from
					// compiling.
					Assign(ref TC.ReadOnly, wl);
				}
				else if (wl[0] == "START" && wl[1] == "DAY")
				{
					// A file with fewer than eight DAY blocks leaves the remaining days unchanged.
					// A ninth block matches no case, so no day reader runs; its FROM and TO lines
					// are then ignored by this loop, and its END DAY does not end the channel.
					switch (Day_Nr++)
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
				}
				wl = NextLine();
			}
		}

		/// <summary>
		/// Wraps every internal time channel of the document in one TIMECHANNELS block, each
		/// indented one tab. An empty collection writes only the START and END lines.
		/// </summary>
		void WriteTimeChannels()
		{
			WL("START TIMECHANNELS");
			foreach (InternalTimeChannel TC in _Doc.InternalTimeChannels)
			{
				WriteTimeChannel(TC,"\t");
			}
			WL("END TIMECHANNELS");
		}
		#endregion
		
	}
}
