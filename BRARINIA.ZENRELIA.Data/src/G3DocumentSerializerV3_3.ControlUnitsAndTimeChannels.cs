/*
 * Reads and writes a line-based text format in which each object is a START name line, indented
 * KEY value lines and a matching END name line. It covers control units, time channels, external
 * time channels, external faults, fan phase faults, technical warnings, interlocking combinations,
 * selective alarm presentation lists, RS485 selectors and display units. Writers emit lines
 * through WL and go one tab deeper for nested blocks. Readers pull token arrays with NextLine,
 * branch on the first token, and stop when CheckEnd recognises their own END tag. A nested reader
 * is called just after its START line is consumed and reads through its own END, so the caller's
 * next NextLine resumes at the following key. The readers fill the shared _CurrentControlUnit,
 * _Doc and _System.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;
using Microsoft.Office.Interop.Outlook;
using Process = System.Diagnostics.Process;
using System.Diagnostics;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.IO;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System.Resources;
using Resources = BRARINIA.ZENRELIA.Resources;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV3_3 : BRARINIA.ZENRELIA.Data.IDocumentSerializer
	{
		#region Read&Write
		#region EBL Objects

		/// <summary>
		/// Fills the existing _CurrentControlUnit, so that field must be set before the call. Its
		/// runtime type picks the tag that ends the block: a G3ControlUnitWithMB5012 stops at the
		/// END for EBLG3CONTROLUNIT_V25, an EBLOneControlUnit at EBLG3CONTROLUNIT_EBLONE, and any
		/// other type at plain EBLG3CONTROLUNIT.
		/// </summary>
		private void ReadControlUnit()
		{
			String S = "EBLG3CONTROLUNIT";

			if (_CurrentControlUnit is G3ControlUnitWithMB5012)
			{
				S = "EBLG3CONTROLUNIT_V25";
			}
			else if (_CurrentControlUnit is EBLOneControlUnit)
			{
				S = "EBLG3CONTROLUNIT_EBLONE";
			}

			// The first START OUTPUTS block fills RelayOutputs and every later one fills
			// VoltageOutputs, so the order of output blocks in the file decides which array
			// receives which data.
			Boolean OutputsRead = false;
			string[] A = NextLine();

			string TempString = "";
			// Reading also stops on a null or empty token array, not only on the END tag. Keys
			// guarded by A.Length > 1 leave the property unchanged when no value follows. The
			// other keys index A[1] directly, so a key with no value throws, and a value that does
			// not parse throws from Parse.
			while (A is not null && A.Length != 0 && !(CheckEnd(A, S)))
			{
				if (A[0] == "ID")
				{
					_CurrentControlUnit.Id = UInt32.Parse(A[1]);
				}
				else if (A[0] == "NAME")
				{
					string iVarName = "";
					Assign(ref iVarName, A);
					_CurrentControlUnit.Name = iVarName;
				}
				else if (A[0] == "NUMDOWNLOADS")
				{
					_CurrentControlUnit.NumberOfDownloads = Int32.Parse(A[1]);
				}
				else if (A[0] == "DOWNLOADED")
				{
					// The whole token array is handed over, which leaves the choice of tokens that
					// make up the timestamp to ParseDownloadedTime.
					_CurrentControlUnit.LatestDownload = this.ParseDownloadedTime(A);
				}
				else if (A[0] == "WINDOWSUSER" && A.Length > 1)
				{
					_CurrentControlUnit.WindowsUser = A[1];
				}
				else if (A[0] == "WINDOWSDOMAIN" && A.Length > 1)
				{
					_CurrentControlUnit.WindowsDomain = A[1];
				}
				else if (A[0] == "WINDOWSCOMPUTER" && A.Length > 1)
				{
					_CurrentControlUnit.WindowsComputer = A[1];
				}
				else if (A[0] == "HASPID" && A.Length > 1)
				{
					_CurrentControlUnit.HaspId = A[1];
				}
				else if (A[0] == "PRINTER")
				{
					// Boolean.Parse accepts True or False in any letter case, which is the form
					// Boolean.ToString produces. Any other text throws FormatException.
					_CurrentControlUnit.Printer = Boolean.Parse(A[1]);
				}
				else if (A[0] == "MMI")
				{
					_CurrentControlUnit.MMI = Boolean.Parse(A[1]);
				}
				else if (A[0] == "DATACONVERTER")
				{
					_CurrentControlUnit.DataConverter = Boolean.Parse(A[1]);
				}
				else if (A[0] == "USESELECTIVEALARMRESET")
				{
					_CurrentControlUnit.UseSelectiveAlarmReset = Boolean.Parse(A[1]);
				}
				else if (A[0] == "SUPPRESSBUZZERDURINGFAULT")
				{
					_CurrentControlUnit.SuppressBuzzerDuringFault = Boolean.Parse(A[1]);
				}
				else if (A[0] == "PREWARNING")
				{
					_CurrentControlUnit.UsePreWarning = Boolean.Parse(A[1]);
				}
				else if (A[0] == "DUREDUNDANCY")
				{
					_CurrentControlUnit.DisplayUnitRedundancy = Boolean.Parse(A[1]);
				}
				else if (A[0] == "DOWNLOADREQUIRED")
				{
					_CurrentControlUnit.DownloadRequired = Boolean.Parse(A[1]);
				}
				else if (A[0] == "NLU")
				{
					_CurrentControlUnit.NumberOfProgrammedLoopUnits = Int32.Parse(A[1]);
				}
				else if (A[0] == "REQBATTERYBACKUPNORMAL")
				{
					// float.Parse reads the value with the current culture's number format, so the
					// decimal separator has to match that culture.
					_CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = float.Parse(A[1]);
				}
				else if (A[0] == "REQBATTERYBACKUPALARM")
				{
					_CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = float.Parse(A[1]);
				}
				else if (A[0] == "CONSUMPTIONEXTPS0NAME")
				{
					// TempString is shared by every name key in this method. Assign fills it and
					// the result is then copied into the matching power-supply or consumption
					// record.
					Assign(ref TempString, A);
					_CurrentControlUnit.Consumption.ExternalPS0.Name = TempString;
				}
				else if (A[0] == "CONSUMPTIONEXTPS0NORMAL")
				{
					_CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = float.Parse(A[1]);
				}
				else if (A[0] == "CONSUMPTIONEXTPS0ALARM")
				{
					_CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = float.Parse(A[1]);
				}
				else if (A[0] == "CONSUMPTIONEXTPS1NAME")
				{
					Assign(ref TempString, A);
					_CurrentControlUnit.Consumption.ExternalPS1.Name = TempString;
				}
				else if (A[0] == "CONSUMPTIONEXTPS1NORMAL")
				{
					_CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = float.Parse(A[1]);
				}
				else if (A[0] == "CONSUMPTIONEXTPS1ALARM")
				{
					_CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = float.Parse(A[1]);
				}
				else if (A[0] == "CONSUMPTIONEXTPS2NAME")
				{
					Assign(ref TempString, A);
					_CurrentControlUnit.Consumption.ExternalPS2.Name = TempString;
				}
				else if (A[0] == "CONSUMPTIONEXTPS2NORMAL")
				{
					_CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = float.Parse(A[1]);
				}
				else if (A[0] == "CONSUMPTIONEXTPS2ALARM")
				{
					_CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = float.Parse(A[1]);
				}
				else if (A[0] == "CONSUMPTIONEXTPS3NAME")
				{
					Assign(ref TempString, A);
					_CurrentControlUnit.Consumption.ExternalPS3.Name = TempString;
				}
				else if (A[0] == "CONSUMPTIONEXTPS3NORMAL")
				{
					_CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = float.Parse(A[1]);
				}
				else if (A[0] == "CONSUMPTIONEXTPS3ALARM")
				{
					_CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = float.Parse(A[1]);
				}
				else if (A[0] == "CONSUMPTIONEXTPS4NAME")
				{
					Assign(ref TempString, A);
					_CurrentControlUnit.Consumption.ExternalPS4.Name = TempString;
				}
				else if (A[0] == "CONSUMPTIONEXTPS4NORMAL")
				{
					_CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = float.Parse(A[1]);
				}
				else if (A[0] == "CONSUMPTIONEXTPS4ALARM")
				{
					_CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = float.Parse(A[1]);
				}
				else if (A[0] == "CONSUMPTIONATRNAME")
				{
					Assign(ref TempString, A);
					_CurrentControlUnit.Consumption.ATR.Name = TempString;
				}
				else if (A[0] == "CONSUMPTIONFTRNAME")
				{
					Assign(ref TempString, A);
					_CurrentControlUnit.Consumption.FTR.Name = TempString;
				}
				else if (A[0] == "START")
				{
					if (A[1] == "LOOPS")
					{
						ReadLoops(_CurrentControlUnit.Loops);
					}
					else if (A[1] == "IOMS")
					{
						ReadIOMS(_CurrentControlUnit.Loops);
					}
					else if (A[1] == "OUTPUTS")
					{
						if (!OutputsRead)
						{
							ReadOutputs(_CurrentControlUnit.RelayOutputs);
							OutputsRead = true;
						}
						else
						{
							Output[] outputArray = _CurrentControlUnit.VoltageOutputs;
							ReadOutputs(outputArray);
						}
					}
					else if (A[1] == "INPUTS")
					{
						this.ReadInputs(_CurrentControlUnit.Inputs, true);
					}
					else if (A[1] == "INTERLOCKINGCOMBINATIONS")
					{
						this.ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
					}
					else if (A[1] == "DISPLAYUNITS")
					{
						// One START DISPLAYUNITS line leads to two reads in a row. DisplayUnits is
						// filled first, and DisplayUnits2 is then read from wherever the first
						// call stopped.
						ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
						ReadDisplayUnits(_CurrentControlUnit.DisplayUnits2);
					}
					else if (A[1] == "EXPANSIONBOARDS")
					{
						ReadExpansionBoards();
					}
					else if (A[1] == "COLLECTION9904")
					{
					}
					else if (A[1] == "SELECTIVEALARMPRESENTATION")
					{
						ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
					}
					else if (A[1] == "WEBSERVERUNIT")
					{
						_CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
					}
					else if (A[1] == "GATEWAY5088")
					{
						// Both a WEBSERVERUNIT block and a GATEWAY5088 block are stored in
						// WebserverUnit, so whichever of the two comes later in the file replaces
						// the other.
						_CurrentControlUnit.WebserverUnit = ReadGateway5088();
					}
					else
					{
						// An unrecognised block is skipped line by line until its own END tag. For
						// example, START FOO skips forward to END FOO, and reading resumes after
						// it.
						String Id = A[1];
						while (!CheckEnd(A, Id ?? ""))
						{
							A = NextLine();
						}
					}
				}

				A = NextLine();
			}
		}

		/// <summary>
		/// Each interval becomes a FROM line followed by a TO line, one tab deeper than the DAY
		/// tags. For example, an interval with F=10 and T=20 is written as FROM 10 and then TO 20.
		/// </summary>
		private void WriteTimeChannelDay(List<Interval> Day, string Indent)
		{
			WL(Indent + "START DAY");
			foreach (Interval I in Day)
			{
				WL(Indent + "\tFROM " + I.F.ToString());
				WL(Indent + "\tTO " + I.T.ToString());
			}
			WL(Indent + "END DAY");
		}

		/// <summary>
		/// An Interval is added only when a TO line arrives, and it uses the most recent FROM
		/// value. F is kept between pairs, so FROM 10, TO 20, TO 30 gives (10,20) and (10,30), and
		/// a TO with no FROM before it uses 0. A line with a single token also ends the loop.
		/// </summary>
		private void ReadTimeChannelDay(List<Interval> Day)
		{
			string[] A = NextLine();
			int F = 0;
			int T = 0;

			while (A.Length > 1 && !(CheckEnd(A, "DAY")))
			{
				if (A[0] == "FROM")
				{
					Assign(ref F, A);
				}
				else if (A[0] == "TO")
				{
					Assign(ref T, A);
					Day.Add(new Interval(F, T));
				}

				A = NextLine();
			}
		}

		/// <summary>
		/// Day blocks are written Monday through Sunday and then NHIntervals, eight blocks in all.
		/// ReadTimeChannel assigns them by position only, so this order is the format's contract.
		/// </summary>
		private void WriteTimeChannel(InternalTimeChannel TC, string Indent)
		{
			WL(Indent + "START TIMECHANNEL");
			WL(Indent + "\tID " + TC.Id.ToString());
			WL(Indent + "\tNAME " + TC.Name);
			WL(Indent + "\tMANUALACTIVATIONONLY " + TC.ManualActivationOnly.ToString());
			WL(Indent + "\tREADONLY " + TC.ReadOnly.ToString());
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

		/// <summary>
		/// The counter i matches DAY blocks to days by their position. For example, the fifth DAY
		/// block (i=4) goes to FridayIntervals. A ninth or later DAY block matches no case, so its
		/// FROM and TO lines are read by this loop and ignored.
		/// </summary>
		private void ReadTimeChannel(InternalTimeChannel TC)
		{
			UInt32 TempUInt32 = 0;
			Boolean TempBoolean = false;
			string TempString = string.Empty;

			string[] A = NextLine();
			int i = 0;
			while (A.Length > 0 && !(CheckEnd(A, "TIMECHANNEL")))
			{
				if (A[0] == "ID")
				{
					Assign(ref TempUInt32, A);
					TC.Id = TempUInt32;
				}
				else if (A[0] == "NAME")
				{
					Assign(ref TempString, A);
					TC.Name = TempString;
				}
				else if (A[0] == "MANUALACTIVATIONONLY")
				{
					Assign(ref TempBoolean, A);
					TC.ManualActivationOnly = TempBoolean;
				}
				else if (A[0] == "READONLY")
				{
					// The value goes straight into TC.ReadOnly by ref, which the language allows
					// only because ReadOnly is a field and not a property.
					Assign(ref TC.ReadOnly, A);
				}
				else if (A[0] == "START" && A[1] == "DAY")
				{
					switch (i++)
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

				A = NextLine();
			}
		}

		private void WriteTimeChannels()
		{
			WL("START TIMECHANNELS");
			foreach (object TimeChannelObject in _Doc.InternalTimeChannels)
			{
				WriteTimeChannel(TimeChannelObject as InternalTimeChannel, "\t");
			}
			WL("END TIMECHANNELS");
		}

		/// <summary>
		/// Each START TIMECHANNEL creates a channel with an empty name and id 0. ReadTimeChannel
		/// fills it, and the channel is then registered through _Doc.AddSerializing. Lines outside
		/// these blocks are ignored.
		/// </summary>
		private void ReadTimeChannels()
		{
			string[] A = NextLine();
			while (A.Length > 1 && !(CheckEnd(A, "TIMECHANNELS")))
			{
				if (A[0] == "START" && A[1] == "TIMECHANNEL")
				{
					InternalTimeChannel TC = new(string.Empty, 0, _System);
					ReadTimeChannel(TC);
					_Doc.AddSerializing(this, TC);
				}
				A = NextLine();
			}
		}

		/// <summary>
		/// Only the name of an external time channel is stored in this format.
		/// </summary>
		private void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
		{
			WL(Indent + "START EXTERNALTIMECHANNEL");
			WL(Indent + "\tNAME " + TC.Name);
			WL(Indent + "END EXTERNALTIMECHANNEL");
		}

		/// <summary>
		/// Any key other than NAME is read past and ignored. The loop also ends early on a line
		/// with fewer than two tokens.
		/// </summary>
		private void ReadExternalTimeChannel(ExternalTimeChannel TC)
		{
			string[] A = NextLine();
			while (A.Length > 1 && !(CheckEnd(A, "EXTERNALTIMECHANNEL")))
			{
				if (A[0] == "NAME")
				{
					String iVarName = string.Empty;
					Assign(ref iVarName, A);
					TC.Name = iVarName;
				}
				A = NextLine();
			}
		}

		private void WriteExternalTimeChannels(string Indent)
		{
			WL(Indent + "START EXTERNALTIMECHANNELS");
			foreach (ExternalTimeChannel TC in _Doc.ExternalTimeChannels)
			{
				WriteExternalTimeChannel(TC, Indent + "\t");
			}
			WL(Indent + "END EXTERNALTIMECHANNELS");
		}

		/// <summary>
		/// Each START EXTERNALTIMECHANNEL creates a channel with an empty name and id 0.
		/// ReadExternalTimeChannel fills its name, and the channel is registered through
		/// _Doc.AddSerializing.
		/// </summary>
		private void ReadExternalTimeChannels()
		{
			string[] A = (string[])NextLine();
			while ((A is not null && A.Length != 0 && !(CheckEnd(A, "EXTERNALTIMECHANNELS"))))
			{
				if (A[0] == "START" && A[1] == "EXTERNALTIMECHANNEL")
				{
					ExternalTimeChannel TC = new(string.Empty, 0,
						 _System);
					ReadExternalTimeChannel(TC);
					_Doc.AddSerializing(this, TC);
				}
				A = NextLine();
			}
		}

		private void WriteExternalFault(ExternalFault EF, string Indent)
		{
			WL(Indent + "START EXTERNALFAULT");
			WL(Indent + "\tID " + EF.Id.ToString());
			WL(Indent + "\tTEXT " + EF.Text);
			WL(Indent + "END EXTERNALFAULT");
		}

		/// <summary>
		/// ID and TEXT may come in either order. Each value is parsed into a local variable before
		/// it is copied to the fault.
		/// </summary>
		private void ReadExternalFault(ExternalFault EF)
		{
			string[] A = NextLine();
			while (A.Length > 1 && !(CheckEnd(A, "EXTERNALFAULT")))
			{
				if (A[0] == "TEXT")
				{
					String TempString = string.Empty;
					Assign(ref TempString, A);
					EF.Text = TempString;
				}
				else if (A[0] == "ID")
				{
					UInt32 iVarID = 0;
					Assign(ref iVarID, A);
					EF.Id = iVarID;
				}
				A = NextLine();
			}
		}

		/// <summary>
		/// Each fan phase fault is stored only as a NAME line, with no nested START or END block.
		/// </summary>
		private void WriteFanPhaseFaults(string Indent)
		{
			WL(Indent + "START FANPHASEFAULTS");
			foreach (EBLObject FanPhaseFault in _Doc.FanPhaseFaults)
			{
				WL(Indent + "\tNAME " + FanPhaseFault.Name);
			}
			WL(Indent + "END FANPHASEFAULTS");
		}

		/// <summary>
		/// Every line inside the block becomes a new fault, whatever its keyword, and the second
		/// token is used as the name. For example, NAME Fan1 gives a fault named Fan1, and a line
		/// with one token gives an empty name. Faults are appended straight to _Doc.FanPhaseFaults
		/// and not through AddSerializing.
		/// </summary>
		private void ReadFanPhaseFaults()
		{
			string[] A = (string[])NextLine();
			while ((A is not null && A.Length != 0 && !(CheckEnd(A, "FANPHASEFAULTS"))))
			{
				EBLObject FanPhaseFault = EBLObjectFactory.Instance.CreateFanPhaseFaultInput(A.Length > 1 ? A[1] : string.Empty, 0, null);
				this._Doc.FanPhaseFaults.Add(FanPhaseFault);
				A = NextLine();
			}
		}

		private void WriteExternalFaults(string Indent)
		{
			WL(Indent + "START EXTERNALFAULTS");
			foreach (ExternalFault EF in _Doc.ExternalFaults)
			{
				WriteExternalFault(EF, Indent + "\t");
			}
			WL(Indent + "END EXTERNALFAULTS");
		}

		/// <summary>
		/// Each START EXTERNALFAULT creates a fault with an empty name and id 0. ReadExternalFault
		/// fills its ID and TEXT, and the fault is registered through _Doc.AddSerializing.
		/// </summary>
		private void ReadExternalFaults()
		{
			string[] A = (string[])NextLine();
			while ((A is not null && A.Length != 0 && !(CheckEnd(A, "EXTERNALFAULTS"))))
			{
				if (A[0] == "START" && A[1] == "EXTERNALFAULT")
				{
					ExternalFault EF = new(string.Empty, 0, _System);
					ReadExternalFault(EF);
					_Doc.AddSerializing(this, EF);
				}
				A = NextLine();
			}
		}

		/// <summary>
		/// The DISP, LATCHED and BUZZER keys written here are the same keys ReadTechnicalWarning
		/// looks for.
		/// </summary>
		private void WriteTechnicalWarning(TechnicalWarning TW, string Indent)
		{
			WL(Indent + "START TECHNICALWARNING");
			WL(Indent + "\tID " + TW.Id.ToString());
			WL(Indent + "\tTEXT " + TW.Text);
			WL(Indent + "\tDISP " + TW.DisplayOnMainScreen.ToString());
			WL(Indent + "\tLATCHED " + TW.Latched.ToString());
			WL(Indent + "\tBUZZER " + TW.Buzzer.ToString());
			WL(Indent + "END TECHNICALWARNING");
		}

		private void ReadTechnicalWarning(TechnicalWarning TW)
		{
			string[] A = NextLine();

			while (A.Length > 1 && !(CheckEnd(A, "TECHNICALWARNING")))
			{
				if (A[0] == "TEXT")
				{
					String TempString = string.Empty;
					Assign(ref TempString, A);
					TW.Text = TempString;
				}
				else if (A[0] == "ID")
				{
					UInt32 iVarID = 0;
					Assign(ref iVarID, A);
					TW.Id = iVarID;
				}
				else if (A[0] == "DISP")
				{
					Boolean DispVar = false;
					Assign(ref DispVar, A);
					TW.DisplayOnMainScreen = DispVar;
				}
				else if (A[0] == "LATCHED")
				{
					Boolean LatchedVar = false;
					Assign(ref LatchedVar, A);
					TW.Latched = LatchedVar;
				}
				else if (A[0] == "BUZZER")
				{
					Boolean BuzzerVar = false;
					Assign(ref BuzzerVar, A);
					TW.Buzzer = BuzzerVar;
				}
				A = NextLine();
			}
		}

		private void WriteTechnicalWarnings(string Indent)
		{
			WL(Indent + "START TECHNICALWARNINGS");
			foreach (TechnicalWarning TW in _Doc.TechnicalWarnings)
			{
				WriteTechnicalWarning(TW, Indent + "\t");
			}
			WL(Indent + "END TECHNICALWARNINGS");
		}

		/// <summary>
		/// Each START TECHNICALWARNING creates a warning with an empty name and id 0.
		/// ReadTechnicalWarning fills it, and the warning is registered through
		/// _Doc.AddSerializing.
		/// </summary>
		private void ReadTechnicalWarnings()
		{
			string[] A = (string[])NextLine();
			while ((A is not null && A.Length != 0 && !(CheckEnd(A, "TECHNICALWARNINGS"))))
			{
				if (A[0] == "START" && A[1] == "TECHNICALWARNING")
				{
					TechnicalWarning TW = new(string.Empty, 0, _System);
					ReadTechnicalWarning(TW);
					_Doc.AddSerializing(this, TW);
				}
				A = NextLine();
			}
		}

		#endregion

		#region Collections

		/// <summary>
		/// The combination is created for _CurrentControlUnit with no selected input or output. The
		/// temporaries INT, BOOL and S are reused across keys, since each is copied to its property
		/// right after Assign. The caller sets the parent and adds the combination to its
		/// collection.
		/// </summary>
		private InterlockingCombination ReadInterlockingCombination()
		{
			InterlockingCombination IC = new(_CurrentControlUnit)
			{
				SelectedInput = null,
				SelectedOutput = null,
			};
			uint ID = 0;
			int INT = 0;
			Boolean BOOL = false;
			string S = string.Empty;

			string[] A = (string[])NextLine();
			while ((A is not null && A.Length != 0 && !(CheckEnd(A, "INTERLOCKINGCOMBINATION"))))
			{
				if (A[0] == "ID")
				{
					Assign(ref ID, A);
					IC.Id = ID;
				}
				else if (A[0] == "NAME")
				{
					Assign(ref S, A);
					IC.Name = S;
				}
				else if (A[0] == "AREA")
				{
					Assign(ref INT, A);
					IC.Area = INT;
				}
				else if (A[0] == "POINT")
				{
					Assign(ref INT, A);
					IC.Point = INT;
				}
				else if (A[0] == "ACTIVATEBUZZER")
				{
					Assign(ref BOOL, A);
					IC.ActivateBuzzer = BOOL;
				}
				else if (A[0] == "LATCHINGOUTPUT")
				{
					Assign(ref BOOL, A);
					IC.LatchingOutput = BOOL;
				}
				else if (A[0] == "FAULT")
				{
					Assign(ref BOOL, A);
					IC.Fault = BOOL;
				}
				else if (A[0] == "FAULTDETECTIONTIME")
				{
					Assign(ref INT, A);
					IC.FaultDetectionTime = INT;
				}
				else if (A[0] == "TEXT")
				{
					Assign(ref S, A);
					IC.Text = S;
				}

				A = NextLine();
			}
			return IC;
		}

		private void WriteInterlockingCombination(InterlockingCombination I, string Indent)
		{
			WL(Indent + "START INTERLOCKINGCOMBINATION");
			WL(Indent + "\tID " + I.Id.ToString());
			WL(Indent + "\tNAME " + I.Name);
			WL(Indent + "\tAREA " + I.Area.ToString());
			WL(Indent + "\tPOINT " + I.Point.ToString());
			WL(Indent + "\tACTIVATEBUZZER " + I.ActivateBuzzer.ToString());
			WL(Indent + "\tLATCHINGOUTPUT " + I.LatchingOutput.ToString());
			WL(Indent + "\tFAULT " + I.Fault.ToString());
			WL(Indent + "\tFAULTDETECTIONTIME " + I.FaultDetectionTime.ToString());
			WL(Indent + "\tTEXT " + I.Text);
			WL(Indent + "END INTERLOCKINGCOMBINATION");
		}

		/// <summary>
		/// Each combination is written with the same Indent as the container's START line, not one
		/// tab deeper as the other collection writers do.
		/// </summary>
		private void WriteInterlockingCombinations(EBLObjectCollection<InterlockingCombination> L, string Indent)
		{
			WL(Indent + "START INTERLOCKINGCOMBINATIONS");
			foreach (InterlockingCombination I in L)
			{
				WriteInterlockingCombination(I, Indent);
			}
			WL(Indent + "END INTERLOCKINGCOMBINATIONS");
		}

		/// <summary>
		/// Every nested combination gets this collection as its Parent before it is added to Items.
		/// </summary>
		private void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
		{
			string[] A = (string[])NextLine();
			while ((A is not null && A.Length != 0 && !(CheckEnd(A, "INTERLOCKINGCOMBINATIONS"))))
			{
				if (A[0] == "START" && A[1] == "INTERLOCKINGCOMBINATION")
				{
					InterlockingCombination IC = ReadInterlockingCombination();
					IC.Parent = I;
					I.Items.Add(IC);
				}
				A = NextLine();
			}
		}

		/// <summary>
		/// Only the Id of each entry's ContainedEBLObject is written, one ID line per entry.
		/// </summary>
		private void WriteSelectedAlarmPresentationControlUnits(ControlUnit CU, string Indent)
		{
			WL(Indent + "START SELECTIVEALARMPRESENTATION");
			foreach (AlarmPresentationSelectedControlUnit T in CU.SelectiveAlarmPresentationControlUnits.Items)
			{
				WL(Indent + "\tID " + T.ContainedEBLObject.Id.ToString());
			}
			WL(Indent + "END SELECTIVEALARMPRESENTATION");
		}

		/// <summary>
		/// Each ID line creates a new AlarmPresentationSelectedControlUnit owned by CU, sets its Id
		/// from the value and appends it to the list. Any other key is ignored.
		/// </summary>
		private void ReadSelectedAlarmPresentationControlUnits(ControlUnit CU)
		{
			string[] A = (string[])NextLine();
			while ((A is not null && A.Length != 0 && !(CheckEnd(A, "SELECTIVEALARMPRESENTATION"))))
			{
				if (A[0] == "ID")
				{
					AlarmPresentationSelectedControlUnit TempCU = new(CU);
					UInt32 A2 = 0;
					Assign(ref A2, A);
					TempCU.Id = A2;
					CU.SelectiveAlarmPresentationControlUnits.Items.Add(TempCU);
				}
				A = NextLine();
			}
		}

		/// <summary>
		/// FUNCTION is parsed with Enum.Parse and ignoreCase set to false, so the text must match
		/// an enum name exactly as ToString writes it. CU1 through A2 are assigned by ref, which
		/// means they are fields of DisplayUnitSelector.
		/// </summary>
		private DisplayUnitSelector ReadRS485Selector()
		{
			DisplayUnitSelector DUS = new();
			string[] A = NextLine();
			while (A is not null && A.Length != 0 && !CheckEnd(A, "RS485SELECTOR"))
			{
				if (A[0] == "FUNCTION")
				{
					DUS.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), A[1], false);
				}
				else if (A[0] == "CU1")
				{
					Assign(ref DUS.CU1, A);
				}
				else if (A[0] == "CU2")
				{
					Assign(ref DUS.CU2, A);
				}
				else if (A[0] == "Z1")
				{
					Assign(ref DUS.Z1, A);
				}
				else if (A[0] == "Z2")
				{
					Assign(ref DUS.Z2, A);
				}
				else if (A[0] == "A1")
				{
					Assign(ref DUS.A1, A);
				}
				else if (A[0] == "A2")
				{
					Assign(ref DUS.A2, A);
				}
				A = NextLine();
			}
			return DUS;
		}

		/// <summary>
		/// Any line whose first token is START begins a new selector, whatever its second token is,
		/// and each one is appended in file order.
		/// </summary>
		private void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
		{
			string[] A = NextLine();
			while (A is not null && A.Length != 0 && !CheckEnd(A, "RS485SELECTORS"))
			{
				if (A[0] == "START")
				{
					Selectors.Add(ReadRS485Selector());
				}
				A = NextLine();
			}
		}

		private void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, string Indent)
		{
			WL(Indent + "START RS485SELECTORS");
			foreach (DisplayUnitSelector US in Selectors)
			{
				WL(Indent + "\tSTART RS485SELECTOR");
				WL(Indent + "\t\tFUNCTION " + US.SelectorFunction.ToString());
				WL(Indent + "\t\tCU1 " + US.CU1.ToString());
				WL(Indent + "\t\tCU2 " + US.CU2.ToString());
				WL(Indent + "\t\tZ1 " + US.Z1.ToString());
				WL(Indent + "\t\tZ2 " + US.Z2.ToString());
				WL(Indent + "\t\tA1 " + US.A1.ToString());
				WL(Indent + "\t\tA2 " + US.A2.ToString());
				WL(Indent + "\tEND RS485SELECTOR");
			}
			WL(Indent + "END RS485SELECTORS");
		}

		/// <summary>
		/// The list is wrapped in a TextDataBase together with the shared _Doc.Texts, so reading
		/// and writing both go through the display unit text helpers.
		/// </summary>
		private void ReadRS485UnitTexts(TextRecordList L)
		{
			ReadDisplayUnitTexts(new TextDataBase(_Doc, L), _Doc.Texts);
		}

		private void WriteRS485Texts(TextRecordList L, string Indent)
		{
			WriteDisplayUnitTexts(new TextDataBase(_Doc, L), _Doc.Texts, Indent);
		}

		#endregion

		#region Complex types

		/// <summary>
		/// The new display unit is owned by _CurrentControlUnit. UI is reused for ID and for both
		/// FAT counts, each copied out straight after Assign. ByteVar is an int despite its name.
		/// </summary>
		private DisplayUnit ReadDisplayUnit()
		{
			DisplayUnit DU = new("", 0, _CurrentControlUnit, 0, false);

			uint UI = 0;
			int ByteVar = 0;
			Boolean BOOL = false;
			string S = string.Empty;

			string[] A = (string[])NextLine();
			while ((A is not null && A.Length != 0 && !(CheckEnd(A, "DISPLAYUNIT"))))
			{
				if (A[0] == "NAME")
				{
					Assign(ref S, A);
					DU.Name = S;
				}
				else if (A[0] == "ID")
				{
					Assign(ref UI, A);
					DU.Id = UI;
				}
				else if (A[0] == "TYPE")
				{
					Assign(ref ByteVar, A);
					DU.Type = ByteVar;
				}
				else if (A[0] == "BUZZERDISABLED")
				{
					Assign(ref BOOL, A);
					DU.BuzzerDisabled = BOOL;
				}
				else if (A[0] == "EXTERNALPS")
				{
					Assign(ref BOOL, A);
					DU.ExternalPowerSupply = BOOL;
				}
				else if (A[0] == "IS5054")
				{
					Assign(ref BOOL, A);
					DU.Is5054 = BOOL;
				}
				else if (A[0] == "FBPPRINTER")
				{
					Assign(ref BOOL, A);
					DU.FBPPrinter = BOOL;
				}
				else if (A[0] == "NUMBEROFFATKY")
				{
					Assign(ref UI, A);
					DU.NoOfGermanFATKY = UI;
				}
				else if (A[0] == "NUMBEROFFATS")
				{
					Assign(ref UI, A);
					DU.NoOfGermanFATS = UI;
				}
				else if (A[0] == "START")
				{
					if (A[1] == "RS485SELECTORS")
					{
						ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
					}
					else if (A[1] == "TEXTS")
					{
						ReadRS485UnitTexts(DU.Texts);
					}
				}
				A = NextLine();
			}
			return DU;
		}
		#endregion
		#endregion
	}
}
