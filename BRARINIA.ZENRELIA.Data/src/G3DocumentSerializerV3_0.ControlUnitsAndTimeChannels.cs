/*
 * Reads and writes several sections of a line-based text document format. The sections are the
 * SYSTEM settings, each control unit block, time channels with per-day intervals, external time
 * channels, external faults, fan phase faults and technical warnings. Each writer emits a START
 * tag, tab-indented key/value lines and a matching END tag through WL. The matching reader pulls
 * token arrays from NextLine until CheckEnd sees that END tag. Readers write into shared
 * serializer state (_System, _Doc, _CurrentControlUnit), so the caller must set that state before
 * each read. Several readers depend on the order in which the writers emit repeated blocks, so a
 * writer and its reader must change together.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Units;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.Data
{
	/// <summary>
	/// The G3 DocumentSerializer. (File format version number: 3.0)
	/// </summary>
	public partial class G3DocumentSerializerV3_0 : IDocumentSerializer
	{
		#region [CONTENT SPECIFIC METHODS] 
		/// <summary>
		/// Fills _System from the lines of a SYSTEM block, matching the first token against known
		/// keys and parsing the second. Unknown keys are ignored. A bool.Parse, ushort/uint.Parse
		/// or Enum.Parse failure propagates to the caller, except for the DOORCLOSINGTIME and PASS
		/// keys, which catch it.
		/// </summary>
		private void ReadSystem()
		{
			// One scratch string shared by the NAME, DUDEFAULTIMAGE and NETWORKRINGORDER keys,
			// each copying it out right after Assign fills it.
			string Description = string.Empty;

			string[] line = this.NextLine();

			// Reading stops at a null or empty token array, or at the SYSTEM end marker checked
			// first in the loop body.
			while (null != line && line.Length > 0)
			{
				if (CheckEnd(line, "SYSTEM"))
				{
					break;
				}

				if (line[0] == "SPECMENU")
				{
					_System.UseEN54_2MenuDuringFireAlarm = bool.Parse(line[1]);
				}
				else
					if (line[0] == Network)
					{
						// The key is compared against the Network member, not a string literal. An
						// enum name that NetworkType does not define makes Enum.Parse throw.
						_System.Network = (NetworkType)Enum.Parse(typeof(NetworkType), line[1]);
					}
					else
						if (line[0] == "MAINPOWERLOSSFAULTDELAYTIME")
						{
							_System.MainPowerLossFaultDelayTime = ushort.Parse(line[1]);
						}
						else
							if (line[0] == "DOORCLOSINGBYTIMEACTIVE")
							{
								_System.DoorClosingByTimeActive = bool.Parse(line[1]);
							}
							else
								if (line[0] == "DOORCLOSINGTIME")
								{
									// The time is tried as "HH:mm" first; if that throws, "HH.mm"
									// is tried. For example, "07:30" and "07.30" both give 07:30
									// on the current date, because neither format has a date part.
									// If both formats fail, the second exception propagates.
									try
									{
										_System.DoorClosingTime = DateTime.ParseExact(line[1], "HH:mm", null);
									}
									catch
									{
										_System.DoorClosingTime = DateTime.ParseExact(line[1], "HH.mm", null);
									}
								}
								else
									if (line[0] == "DISABLEROUTINGEQUIPMENTBYDOORSWITCH")
									{
										// Enum.Parse accepts the enum member name (case-sensitive)
										// or its numeric value as text.
										_System.DisableRoutingEquipmentByDoorSwitch = (eRoutingEquipmentDoorBehaviour)Enum.Parse(typeof(eRoutingEquipmentDoorBehaviour), line[1]);
									}
									else
										if (line[0] == "FLASHLEDON3333")
										{
											_System.FlashLEDOn3333 = bool.Parse(line[1]);
										}
										else
											if (line[0] == "ALERTANNUNCIATIONACKTIME")
											{
												_System.AlertAnnunciationAcknowledgementTime = uint.Parse(line[1]);
											}
											else
												if (line[0] == "ALERTANNUNCIATIONINVTIME")
												{
													_System.AlertAnnunciationInvestigationTime = uint.Parse(line[1]);
												}
												else
													if (line[0] == "NUMAAZONES")
													{
														_System.NumberOfAlertAnnunciationZones = uint.Parse(line[1]);
													}
													else
														if (line[0] == "MULTIPLEAA")
														{
															_System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = bool.Parse(line[1]);
														}
														else
															if (line[0] == "SILENCEBUZZERBYDOORSWITCH")
															{
																_System.SilenceBuzzerWithDoorSwitch = bool.Parse(line[1]);
															}
															else
																if (line[0] == "ZONELINEINPUTDELAYTIME")
																{
																	_System.ZoneLineInputDelayTime = (eZoneLineDelayTime)Enum.Parse(typeof(eZoneLineDelayTime), line[1]);
																}
																else
																	if (line[0] == "ALARMDELAYTIME")
																	{
																		_System.AlarmPointDelayTime = ushort.Parse(line[1]);
																	}
																	else
																		if (line[0] == "AAFACKTIME")
																		{
																			_System.AAFAcknowledgeTime = ushort.Parse(line[1]);
																		}
																		else
																			if (line[0] == "AAFINVTIME")
																			{
																				_System.AAFInvestigationTime = ushort.Parse(line[1]);
																			}
																			else
																				if (line[0] == "RESETMETHOD")
																				{
																					_System.AlarmResetMethod = (eAlarmResetMethod)Enum.Parse(typeof(eAlarmResetMethod), line[1]);
																				}
																				else
																					if (line[0] == "GLOBALRESETFC")
																					{
																						_System.GlobalResetOfFanControlOutputs = bool.Parse(line[1]);
																					}
																					else
																						if (line[0] == "LATCHFAULTS")
																						{
																							_System.LatchFaults = bool.Parse(line[1]);
																						}
																						else
																							if (line[0] == "REDUNDANT")
																							{
																								_System.RedundantTLON = bool.Parse(line[1]);
																							}
																							else
																								if (line[0] == "DAYLIGHT")
																								{
																									_System.UseDayLightSaving = bool.Parse(line[1]);
																								}
																								else
																									if (line[0] == "PREWARNING")
																									{
																										_System.UsePreWarning = bool.Parse(line[1]);
																									}
																									else
																									{
																										if (line[0] == "ENHDIS")
																										{
																											_System.UseEnhancedDisablement = bool.Parse(line[1]);
																										}
																										else
																											if (line[0] == "DISZONENOTMCP")
																											{
																												_System.DisableZoneDoNotDisableMCP = bool.Parse(line[1]);
																											}
																											else
																												if (line[0] == "SILENCESWITCHDISABLESALARMDEVICES")
																												{
																													_System.SilenceSwitchDisablesAlarmDevices = bool.Parse(line[1]);
																												}
																												else
																													if (line[0] == "POLLINGLED")
																													{
																														_System.GreenPollingLED = (eGreenPollingLED)Enum.Parse(typeof(eGreenPollingLED), line[1]);
																													}
																													else
																														if (line[0] == "PASS")
																														{
																															try
																															{
																																// The stored value is decrypted with
																																// Tools.DecryptString and must then parse as an
																																// unsigned integer.
																																string tmp = Tools.DecryptString(line[1], "PASSWORD_KEY_PLACEHOLDER");
																																_System.WindowsPassword = uint.Parse(tmp);
																															}
																															catch
																															{
																																// Any failure in decrypting or parsing replaces the
																																// password with a fixed default instead of aborting
																																// the whole SYSTEM read.
																																_System.WindowsPassword = 999999;
																															}
																														}
																														else
																															if (line[0] == "NAME")
																															{
																																// The NAME value goes through Assign rather than
																																// line[1]. The NAME branch has no Length check,
																																// unlike the UD1/UD2 branches below.
																																Assign(ref Description, line);
																																_System.Name = Description;
																															}
																															else
																																if (line[0] == "UD1" && line.Length > 1)
																																{
																																	// UD1 replaces the whole user text and UD2 appends a
																																	// new line to it. UD2 must therefore follow UD1 in
																																	// the file, or the later UD1 overwrites it. A line
																																	// with no value token is skipped and leaves the text
																																	// unchanged.
																																	_System.UserDefinableText = line[1];
																																}
																																else
																																	if (line[0] == "UD2" && line.Length > 1)
																																	{
																																		_System.UserDefinableText += Environment.NewLine + line[1];
																																	}
																																	else
																																		if (line[0] == "START")
																																		{
																																			// A nested block inside SYSTEM is handed to its own
																																			// reader, which consumes lines up to that block's
																																			// end. The loop then resumes after it.
																																			if (line[1] == "2ZDEP")
																																			{
																																				_System.TwoZoneDependencies = this.ReadTwoZoneDependencies();
																																			}
																																			else
																																				if (line[1] == "ZONEGROUPS")
																																				{
																																					this.ReadZoneGroups();
																																				}
																																				else if (line[1] == "UDATA")
																																				{
																																					_System.UserDataList = ReadUserData();
																																				}
																																		}
																																		else
																																			if (line[0] == "DUDEFAULTIMAGE")
																																			{
																																				Assign(ref Description, line);
																																				_System.DisplayUnitDefaultImage = Description;
																																			}
																																			else
																																				if (line[0] == "NETWORKRINGORDER")
																																				{
																																					Assign(ref Description, line);
																																					_System.NetworkRingOrder = Description;
																																				}
																									}
				// The next line is fetched only after one key has been handled, so a nested
				// reader's lines are never re-read here.
				line = this.NextLine();
			} // End while
		} // End ReadSystem

		/// <summary>
		/// Writes one control unit as a START/END block whose tag suffix depends on the unit's
		/// runtime type. ReadControlUnit chooses its end tag by the same type tests. With
		/// fForBackup set, the texts belonging to this unit's alarm points are written first.
		/// </summary>
		private void WriteControlUnit(ControlUnit CU, bool fForBackup = false)
		{
			string Suffix = "";
			// In backup mode, a separate TextDataBase is filled with only the text records of
			// alarm points whose ParentControlUnit is this unit. It is then written ahead of the
			// unit block.
			if (fForBackup)
			{
				TextDataBase dataBase = new TextDataBase(this._Doc);
				foreach (AlarmPoint AP in this._Doc.AlarmPoints)
				{
					if (AP.ParentControlUnit != CU)
						continue;

					// Texts are looked up by zone and address. An alarm point with no matching
					// text adds nothing.
					TextRecord foundText = this._Doc.Texts.Find(AP.Zone, AP.Address);
					if (foundText != null)
						dataBase.AddSerializing(foundText);
				}

				// The empty string passes no indent, so the text section is written at top level,
				// before the control unit block.
				WriteTexts(dataBase, string.Empty);
			}

			// The type tests run in the same order as in ReadControlUnit. A unit matching neither
			// type gets the plain "EBLG3CONTROLUNIT" tag.
			if (CU is G3ControlUnitWithMB5012)
				Suffix = "_V25";
			else if (CU is EBLOneControlUnit)
				Suffix = "_EBLONE";

			this.WL("START EBLG3CONTROLUNIT" + Suffix);
			this.WL("\tID {0}", CU.Id);
			this.WL("\tNAME {0}", CU.Name);
			this.WL("\tNUMDOWNLOADS {0}", CU.NumberOfDownloads);
			// The timestamp is written in a fixed "yyyy-MM-dd HH:mm:ss" layout. ReadControlUnit
			// reads it back through ParseDownloadedTime.
			this.WL("\tDOWNLOADED {0}", CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
			this.WL("\tWINDOWSUSER {0}", CU.WindowsUser);
			this.WL("\tWINDOWSDOMAIN {0}", CU.WindowsDomain);
			this.WL("\tWINDOWSCOMPUTER {0}", CU.WindowsComputer);
			this.WL("\tHASPID {0}", CU.HaspId);
			this.WL("\tPRINTER {0}", CU.Printer);
			this.WL("\tMMI {0}", CU.MMI);
			this.WL("\tDATACONVERTER {0}", CU.DataConverter);
			this.WL("\tUSESELECTIVEALARMRESET {0}", CU.UseSelectiveAlarmReset);
            this.WL("\tSUPPRESSBUZZERDURINGFAULT {0}", CU.SuppressBuzzerDuringFault);
            this.WL("\tPREWARNING {0}", CU.UsePreWarning);
			this.WL("\tDUREDUNDANCY {0}", CU.DisplayUnitRedundancy);
			this.WL("\tDOWNLOADREQUIRED {0}", CU.DownloadRequired);
			this.WL("\tNLU {0}", CU.NumberOfProgrammedLoopUnits);
			this.WL("\tREQBATTERYBACKUPNORMAL {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal);
			this.WL("\tREQBATTERYBACKUPALARM {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm);
			this.WL("\tCONSUMPTIONEXTPS0NAME {0}", CU.Consumption.ExternalPS0.Name);
			this.WL("\tCONSUMPTIONEXTPS0NORMAL {0}", CU.Consumption.ExternalPS0.QuiescentValue);
			this.WL("\tCONSUMPTIONEXTPS0ALARM {0}", CU.Consumption.ExternalPS0.ActiveValue);
			this.WL("\tCONSUMPTIONEXTPS1NAME {0}", CU.Consumption.ExternalPS1.Name);
			this.WL("\tCONSUMPTIONEXTPS1NORMAL {0}", CU.Consumption.ExternalPS1.QuiescentValue);
			this.WL("\tCONSUMPTIONEXTPS1ALARM {0}", CU.Consumption.ExternalPS1.ActiveValue);
			this.WL("\tCONSUMPTIONEXTPS2NAME {0}", CU.Consumption.ExternalPS2.Name);
			this.WL("\tCONSUMPTIONEXTPS2NORMAL {0}", CU.Consumption.ExternalPS2.QuiescentValue);
			this.WL("\tCONSUMPTIONEXTPS2ALARM {0}", CU.Consumption.ExternalPS2.ActiveValue);
			this.WL("\tCONSUMPTIONEXTPS3NAME {0}", CU.Consumption.ExternalPS3.Name);
			this.WL("\tCONSUMPTIONEXTPS3NORMAL {0}", CU.Consumption.ExternalPS3.QuiescentValue);
			this.WL("\tCONSUMPTIONEXTPS3ALARM {0}", CU.Consumption.ExternalPS3.ActiveValue);
			this.WL("\tCONSUMPTIONEXTPS4NAME {0}", CU.Consumption.ExternalPS4.Name);
			this.WL("\tCONSUMPTIONEXTPS4NORMAL {0}", CU.Consumption.ExternalPS4.QuiescentValue);
			this.WL("\tCONSUMPTIONEXTPS4ALARM {0}", CU.Consumption.ExternalPS4.ActiveValue);
			this.WL("\tCONSUMPTIONATRNAME {0}", CU.Consumption.ATR.Name);
			this.WL("\tCONSUMPTIONFTRNAME {0}", CU.Consumption.FTR.Name);
			// The nested blocks follow in a fixed order. ReadControlUnit tells the two output
			// lists apart only by their order.
			this.WriteInputs(CU.Inputs, "\t");
			// Relay outputs must be written before voltage outputs. The reader routes the first
			// OUTPUTS block to RelayOutputs and every later one to VoltageOutputs.
			this.WriteOutputs(CU.RelayOutputs, "\t");
			this.WriteOutputs(CU.VoltageOutputs, "\t");
			this.WriteIOMS(CU.Loops, "\t");
			this.WriteLoops(CU.Loops, "\t");
			// The two display unit lists are written back to back. The reader fills both from a
			// single START DISPLAYUNITS line by calling ReadDisplayUnits twice in a row.
			this.WriteDisplayUnits(CU.DisplayUnits, "\t");
			this.WriteDisplayUnits(CU.DisplayUnits2, "\t");
			this.WriteExpansionBoards(CU.ExpansionBoards, "\t");
			this.WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");
			this.WriteSelectedAlarmPresentationControlUnits(CU, "\t");
			// No webserver block is written when the unit has none, so a read-back unit keeps
			// whatever WebserverUnit it had.
			if (null != CU.WebserverUnit)
			{
				// A Gateway5088-type unit is written with its own writer, which the reader matches
				// under the GATEWAY5088 tag.
				if (CU.WebserverUnit.Type == WebserverUnit.UnitType.Gateway5088)
				{
					this.WriteGateway5088(CU.WebserverUnit, "\t");
				}
				else
				{
					this.WriteWebserverUnit(CU.WebserverUnit, "\t");
				}
			}

			this.WL("END EBLG3CONTROLUNIT" + Suffix);
		} // WriteControlUnit

		/// <summary>
		/// Fills _CurrentControlUnit from the lines of one control unit block, after the START line
		/// has been consumed. The caller must first set _CurrentControlUnit to the right subtype,
		/// because that type decides which END tag closes the block.
		/// </summary>
		private void ReadControlUnit()
		{
			// The end key must match the suffix that WriteControlUnit appends for the same type.
			// Otherwise the loop misses the block's END line.
			string keyEBLG3CONTROLUNIT = "EBLG3CONTROLUNIT";

			string[] line;
            if (_CurrentControlUnit is G3ControlUnitWithMB5012)
            {
                keyEBLG3CONTROLUNIT = "EBLG3CONTROLUNIT_V25";
            }
            else if (_CurrentControlUnit is EBLOneControlUnit)
            {
                keyEBLG3CONTROLUNIT = "EBLG3CONTROLUNIT_EBLONE";
            }
            // Tracks whether the first OUTPUTS block has been read. The first one fills
            // RelayOutputs and every later one fills VoltageOutputs, which mirrors the writer's
            // order.
            bool outputsReaded = false; //this is relay outputs

            line = this.NextLine();

			string tmp = "";

			while (line != null && line.Length > 0)
			{

				// The end tag is tested before any key, so the END line itself is never treated as
				// data.
				if (CheckEnd(line, keyEBLG3CONTROLUNIT))
				{
					break;
				}

				if (line[0] == "ID")
				{
					_CurrentControlUnit.Id = uint.Parse(line[1]);
				}
				else
					if (line[0] == "NAME")
					{
						Assign(ref tmp, line);
						_CurrentControlUnit.Name = tmp;
					}
					else
						if (line[0] == "NUMDOWNLOADS")
						{
							this._CurrentControlUnit.NumberOfDownloads = int.Parse(line[1]);
						}
						else
							if (line[0] == "DOWNLOADED")
							{
								// DOWNLOADED goes through ParseDownloadedTime instead of a direct
								// parse, and gets the whole token array.
								this._CurrentControlUnit.LatestDownload = this.ParseDownloadedTime(line);
							}
							else
								if (line[0] == "WINDOWSUSER" && line.Length > 1)
								{
									// The Windows and HASP fields are taken only when a value
									// token is present. A key written with an empty value leaves
									// the property as it was.
									this._CurrentControlUnit.WindowsUser = line[1];
								}
								else
									if (line[0] == "WINDOWSDOMAIN" && line.Length > 1)
									{
										this._CurrentControlUnit.WindowsDomain = line[1];
									}
									else
										if (line[0] == "WINDOWSCOMPUTER" && line.Length > 1)
										{
											this._CurrentControlUnit.WindowsComputer = line[1];
										}
										else
											if (line[0] == "HASPID" && line.Length > 1)
											{
												this._CurrentControlUnit.HaspId = line[1];
											}
											else
												if (line[0] == "PRINTER")
												{
													this._CurrentControlUnit.Printer = bool.Parse(line[1]);
												}
												else
													if (line[0] == "MMI")
													{
														this._CurrentControlUnit.MMI = bool.Parse(line[1]);
													}
													else
														if (line[0] == "DATACONVERTER")
														{
															this._CurrentControlUnit.DataConverter = bool.Parse(line[1]);
														}
														else
															if (line[0] == "USESELECTIVEALARMRESET")
															{
																this._CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(line[1]);
															}
															else
																if (line[0] == "SUPPRESSBUZZERDURINGFAULT")
																{
																	this._CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(line[1]);
																}
																else
																	if (line[0] == "PREWARNING")
																	{
																		this._CurrentControlUnit.UsePreWarning = bool.Parse(line[1]);
																	}
																	else
																		if (line[0] == "DUREDUNDANCY")
																		{
																			this._CurrentControlUnit.DisplayUnitRedundancy = bool.Parse(line[1]);
																		}
																		else
																			if (line[0] == "DOWNLOADREQUIRED")
																			{
																				this._CurrentControlUnit.DownloadRequired = bool.Parse(line[1]);
																			}
																			else
																				if (line[0] == "NLU")
																				{
																					this._CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(line[1]);
																				}
																				else
																					if (line[0] == "REQBATTERYBACKUPNORMAL")
																					{
																						// float.Parse uses the current culture, so a decimal
																						// separator that culture does not accept makes it
																						// throw.
																						this._CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = float.Parse(line[1]);
																					}
																					else
																						if (line[0] == "REQBATTERYBACKUPALARM")
																						{
																							this._CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = float.Parse(line[1]);
																						}
																						else
																							if (line[0] == "CONSUMPTIONEXTPS0NAME")
																							{
																								Assign(ref tmp, line);
																								this._CurrentControlUnit.Consumption.ExternalPS0.Name = tmp;
																							}
																							else
																								if (line[0] == "CONSUMPTIONEXTPS0NORMAL")
																								{
																									this._CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = float.Parse(line[1]);
																								}
																								else
																									if (line[0] == "CONSUMPTIONEXTPS0ALARM")
																									{
																										this._CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = float.Parse(line[1]);
																									}
																									else
																										if (line[0] == "CONSUMPTIONEXTPS1NAME")
																										{
																											Assign(ref tmp, line);
																											this._CurrentControlUnit.Consumption.ExternalPS1.Name = tmp;
																										}
																										else
																											if (line[0] == "CONSUMPTIONEXTPS1NORMAL")
																											{
																												this._CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = float.Parse(line[1]);
																											}
																											else
																												if (line[0] == "CONSUMPTIONEXTPS1ALARM")
																												{
																													this._CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = float.Parse(line[1]);
																												}
																												else
																													if (line[0] == "CONSUMPTIONEXTPS2NAME")
																													{
																														Assign(ref tmp, line);
																														this._CurrentControlUnit.Consumption.ExternalPS2.Name = tmp;
																													}
																													else
																														if (line[0] == "CONSUMPTIONEXTPS2NORMAL")
																														{
																															this._CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = float.Parse(line[1]);
																														}
																														else
																															if (line[0] == "CONSUMPTIONEXTPS2ALARM")
																															{
																																this._CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = float.Parse(line[1]);
																															}
																															else
																																if (line[0] == "CONSUMPTIONEXTPS3NAME")
																																{
																																	Assign(ref tmp, line);
																																	this._CurrentControlUnit.Consumption.ExternalPS3.Name = tmp;
																																}
																																else
																																	if (line[0] == "CONSUMPTIONEXTPS3NORMAL")
																																	{
																																		this._CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = float.Parse(line[1]);
																																	}
																																	else
																																		if (line[0] == "CONSUMPTIONEXTPS3ALARM")
																																		{
																																			this._CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = float.Parse(line[1]);
																																		}
																																		else
																																			if (line[0] == "CONSUMPTIONEXTPS4NAME")
																																			{
																																				Assign(ref tmp, line);
																																				this._CurrentControlUnit.Consumption.ExternalPS4.Name = tmp;
																																			}
																																			else
																																				if (line[0] == "CONSUMPTIONEXTPS4NORMAL")
																																				{
																																					this._CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = float.Parse(line[1]);
																																				}
																																				else
																																					if (line[0] == "CONSUMPTIONEXTPS4ALARM")
																																					{
																																						this._CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = float.Parse(line[1]);
																																					}
																																					else
																																						if (line[0] == "CONSUMPTIONATRNAME")
																																						{
																																							Assign(ref tmp, line);
																																							this._CurrentControlUnit.Consumption.ATR.Name = tmp;
																																						}
																																						else
																																							if (line[0] == "CONSUMPTIONFTRNAME")
																																							{
																																								Assign(ref tmp, line);
																																								this._CurrentControlUnit.Consumption.FTR.Name = tmp;
																																							}
																																							else
																																								if (line[0] == "START")
																																								{
																																									if (line[1] == "LOOPS")
																																									{
																																										this.ReadLoops(this._CurrentControlUnit.Loops);
																																									}
																																									else
																																										if (line[1] == "IOMS")
																																										{
																																											this.ReadIOMS(this._CurrentControlUnit.Loops);
																																										}
																																										else
																																											if (line[1] == "OUTPUTS")
																																											{
																																												// Example: two START OUTPUTS blocks in a row, as
																																												// WriteControlUnit writes them. The first sees
																																												// outputsReaded false and fills RelayOutputs. The
																																												// second fills VoltageOutputs.
																																												if (!outputsReaded)
																																												{
																																													this.ReadOutputs(this._CurrentControlUnit.RelayOutputs);
																																													outputsReaded = true;
																																												}
																																												else
																																												{
																																													this.ReadOutputs(this._CurrentControlUnit.VoltageOutputs);
																																												}
																																											}
																																											else
																																												if (line[1] == "INPUTS")
																																												{
																																													this.ReadInputs(this._CurrentControlUnit.Inputs, true);
																																												}
																																												else
																																													if (line[1] == "INTERLOCKINGCOMBINATIONS")
																																													{
																																														this.ReadInterlockingCombinations(this._CurrentControlUnit.InterlockingCombinations);
																																													}
																																													else
																																														if (line[1] == "DISPLAYUNITS")
																																														{
																																															// Both calls run on one START DISPLAYUNITS line. The
																																															// second ReadDisplayUnits starts reading wherever
																																															// the first one stopped.
																																															this.ReadDisplayUnits(this._CurrentControlUnit.DisplayUnits);
																																															this.ReadDisplayUnits(this._CurrentControlUnit.DisplayUnits2);
																																														}
																																														else
																																															if (line[1] == "EXPANSIONBOARDS")
																																															{
																																																// Unlike the other branches, ReadExpansionBoards
																																																// receives no collection, so it must work from the
																																																// serializer's own state.
																																																ReadExpansionBoards();
																																															}
                                                                                                                                                                        else
                                                                                                                                                                            if (line[1] == "COLLECTION9904")
                                                                                                                                                                        {
                                                                                                                                                                            }
                                                                                                                                                                        else
																																																if (line[1] == "SELECTIVEALARMPRESENTATION")
																																																{
																																																	this.ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
																																																}
																																																else
																																																	if (line[1] == "WEBSERVERUNIT")
																																																	{
																																																		this._CurrentControlUnit.WebserverUnit = this.ReadWebserverUnit();
																																																	}
																																																	else
																																																		if (line[1] == "GATEWAY5088")
																																																		{
																																																			this._CurrentControlUnit.WebserverUnit = this.ReadGateway5088();
																																                                                                        }
					                                                                                                                                                    else
					                                                                                                                                                    {
					                                                                                                                                                        // A START tag that no branch handles is skipped by
					                                                                                                                                                        // discarding lines until CheckEnd matches that tag.
					                                                                                                                                                        // For example, "START FOO" … "END FOO" is consumed
					                                                                                                                                                        // whole and the END line is not re-read.
					                                                                                                                                                        string tag = line[1];
					                                                                                                                                                        while (!this.CheckEnd(line, tag ?? ""))
					                                                                                                                                                        {
					                                                                                                                                                            line = NextLine();
					                                                                                                                                                        }
                                                                                                                                                                            }
																																}

				// Advances past the last line of a handled key or nested block before the next
				// test.
				line = this.NextLine();
			}
		} // End ReadControlUnit
		#endregion //[CONTENT SPECIFIC METHODS]

		/// <summary>
		/// Writes one day as FROM/TO line pairs, one pair per interval. An empty list still writes
		/// the START/END DAY pair.
		/// </summary>
		private void WriteTimeChannelDay(List<Interval> Day, string Indent)
		{
			this.WL(Indent + "START DAY");
			foreach (Interval I in Day)
			{
				this.WL(Indent + "\tFROM " + I.F.ToString());
				this.WL(Indent + "\tTO " + I.T.ToString());
			}

			this.WL(Indent + "END DAY");
		}

		/// <summary>
		/// Rebuilds a day's interval list from FROM/TO pairs, appending one Interval per TO line.
		/// The loop stops at the DAY end marker or at any line with fewer than two tokens.
		/// </summary>
		private void ReadTimeChannelDay(List<Interval> Day)
		{
			string[] line = this.NextLine();
			int from = 0;
			int to = 0;

			while (line.Length > 1)
			{
				if (CheckEnd(line, "DAY"))
				{
					break;
				}

				// FROM only remembers the start value. Nothing is added until a TO follows.
				if (line[0] == "FROM")
				{
					Assign(ref from, line);
				}
				else
					if (line[0] == "TO")
					{
						// A TO pairs with the latest FROM in this day. A TO with no earlier FROM
						// uses 0. Example: "FROM 480", "TO 1020" adds Interval(480, 1020).
						Assign(ref to, line);
						Day.Add(new Interval(from, to));
					}

				line = this.NextLine();
			}
		}

		/// <summary>
		/// Writes one internal time channel: its header fields, then exactly eight DAY blocks in
		/// fixed order, Monday through Sunday, then the NH list. ReadTimeChannel assigns DAY blocks
		/// to lists only by that position.
		/// </summary>
		private void WriteTimeChannel(InternalTimeChannel TC, string Indent)
		{
			this.WL(Indent + "START TIMECHANNEL");
			this.WL(Indent + "\tID " + TC.Id.ToString());
			this.WL(Indent + "\tNAME " + TC.Name);
			this.WL(Indent + "\tMANUALACTIVATIONONLY " + TC.ManualActivationOnly.ToString());
			this.WL(Indent + "\tREADONLY " + TC.ReadOnly.ToString());
			this.WriteTimeChannelDay(TC.MondayIntervals, Indent + "\t");
			this.WriteTimeChannelDay(TC.TuesdayIntervals, Indent + "\t");
			this.WriteTimeChannelDay(TC.WednesdayIntervals, Indent + "\t");
			this.WriteTimeChannelDay(TC.ThursdayIntervals, Indent + "\t");
			this.WriteTimeChannelDay(TC.FridayIntervals, Indent + "\t");
			this.WriteTimeChannelDay(TC.SaturdayIntervals, Indent + "\t");
			this.WriteTimeChannelDay(TC.SundayIntervals, Indent + "\t");
			this.WriteTimeChannelDay(TC.NHIntervals, Indent + "\t");
			this.WL(Indent + "END TIMECHANNEL");
		} // WriteTimeChannel

		/// <summary>
		/// Fills a time channel from its block. Header keys are matched by name, while DAY blocks
		/// are mapped to lists by the order they arrive in. The loop ends at the TIMECHANNEL end
		/// marker or at an empty token array.
		/// </summary>
		private void ReadTimeChannel(InternalTimeChannel TC)
		{
			uint id = 0;
			bool flag = false;
			string name = string.Empty;

			var line = this.NextLine();
			int DayNo = 0;

			while (line.Length > 0)
			{
				if (CheckEnd(line, "TIMECHANNEL"))
				{
					break;
				}

				if (line[0] == "ID")
				{
					Assign(ref id, line);
					TC.Id = id;
				}
				else
					if (line[0] == "NAME")
					{
						Assign(ref name, line);
						TC.Name = name;
					}
					else
						if (line[0] == "MANUALACTIVATIONONLY")
						{
							Assign(ref flag, line);
							TC.ManualActivationOnly = flag;
						}
						else
							if (line[0] == "READONLY")
							{
								// ReadOnly is passed by ref, which C# allows only for a field, not
								// a property, so it is set directly on the channel.
								Assign(ref TC.ReadOnly, line);
							}
							else
								if (line[0] == "START" && line[1] == "DAY")
								{
									// DayNo counts the DAY blocks seen so far: the first goes to
									// Monday, the seventh to Sunday and the eighth to NH. A ninth
									// or later block matches no case and is not read into any
									// list. Its FROM/TO/END lines then pass through this loop
									// without matching a key.
									switch (DayNo++)
									{
										case 0:
										{
											this.ReadTimeChannelDay(TC.MondayIntervals);
											break;
										}

										case 1:
										{
											this.ReadTimeChannelDay(TC.TuesdayIntervals);
											break;
										}

										case 2:
										{
											this.ReadTimeChannelDay(TC.WednesdayIntervals);
											break;
										}

										case 3:
										{
											this.ReadTimeChannelDay(TC.ThursdayIntervals);
											break;
										}

										case 4:
										{
											this.ReadTimeChannelDay(TC.FridayIntervals);
											break;
										}

										case 5:
										{
											this.ReadTimeChannelDay(TC.SaturdayIntervals);
											break;
										}

										case 6:
										{
											this.ReadTimeChannelDay(TC.SundayIntervals);
											break;
										}

										case 7:
										{
											this.ReadTimeChannelDay(TC.NHIntervals);
											break;
										}
									} // End switch
										} // End Day

				line = this.NextLine();
			}
		}

		/// <summary>
		/// Wraps every internal time channel of the document in one TIMECHANNELS block, each
		/// written with a single tab of indent.
		/// </summary>
		private void WriteTimeChannels()
		{
			this.WL("START TIMECHANNELS");
			foreach (var tmp in this._Doc.InternalTimeChannels)
			{
				this.WriteTimeChannel(tmp as InternalTimeChannel, "\t");
			}

			this.WL("END TIMECHANNELS");
		}

		/// <summary>
		/// Reads TIMECHANNELS blocks, building a new channel for each START TIMECHANNEL line. The
		/// loop stops at the end marker or at a line with fewer than two tokens.
		/// </summary>
		private void ReadTimeChannels()
		{
			var line = this.NextLine();

			while (line.Length > 1)
			{
				if (CheckEnd(line, "TIMECHANNELS"))
				{
					break;
				}

				if (line[0] == "START" && line[1] == "TIMECHANNEL")
				{
					// The channel starts with an empty name and id 0 and gets its real values from
					// ReadTimeChannel.
					var tmp = new InternalTimeChannel("", 0, this._System);
					this.ReadTimeChannel(tmp);
					// The channel is added to the document only after its whole block has been
					// read, so it is added with its final id and name.
					this._Doc.AddSerializing(this, tmp);
				}

				line = this.NextLine();
			}
		}

		/// <summary>
		/// Only the name is written, so an external time channel has no ID line. On reading it
		/// keeps the id 0 that ReadExternalTimeChannels passes to the constructor.
		/// </summary>
		private void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
		{
			this.WL(Indent + "START EXTERNALTIMECHANNEL");
			this.WL(Indent + "\tNAME " + TC.Name);
			this.WL(Indent + "END EXTERNALTIMECHANNEL");
		}

		/// <summary>
		/// Sets the name from a NAME line and ignores any other key. The loop stops at the
		/// EXTERNALTIMECHANNEL end marker or at a line with fewer than two tokens.
		/// </summary>
		private void ReadExternalTimeChannel(ExternalTimeChannel TC)
		{
			var line = this.NextLine();
			while (line.Length > 1)
			{
				if (CheckEnd(line, "EXTERNALTIMECHANNEL"))
				{
					break;
				}

				if (line[0] == "NAME")
				{
					var tmp = string.Empty;
					Assign(ref tmp, line);
					TC.Name = tmp;
				}

				line = this.NextLine();
			}
		}

		/// <summary>
		/// Writes every external time channel of the document inside one block, indented one level
		/// deeper than the given indent.
		/// </summary>
		private void WriteExternalTimeChannels(string Indent)
		{
			this.WL(Indent + "START EXTERNALTIMECHANNELS");
			foreach (ExternalTimeChannel tmp in this._Doc.ExternalTimeChannels)
			{
				this.WriteExternalTimeChannel(tmp, Indent + "\t");
			}

			this.WL(Indent + "END EXTERNALTIMECHANNELS");
		}

		/// <summary>
		/// Builds and adds one ExternalTimeChannel per nested START EXTERNALTIMECHANNEL block. The
		/// loop ends at the EXTERNALTIMECHANNELS end marker or at a null or empty line.
		/// </summary>
		private void ReadExternalTimeChannels()
		{
			var line = this.NextLine();

			while (null != line && line.Length > 0)
			{
				if (CheckEnd(line, "EXTERNALTIMECHANNELS"))
				{
					break;
				}

				// Both tokens are tested together. A lone "START" line makes line[1] throw.
				if (line[0] == "START" && line[1] == "EXTERNALTIMECHANNEL")
				{
					var tmp = new ExternalTimeChannel("", 0, this._System);
					this.ReadExternalTimeChannel(tmp);
					this._Doc.AddSerializing(this, tmp);
				}

				line = this.NextLine();
			}
		}

		/// <summary>
		/// Writes a fault's ID and TEXT. ReadExternalFault accepts them in either order.
		/// </summary>
		private void WriteExternalFault(ExternalFault EF, string Indent)
		{
			WL(Indent + "START EXTERNALFAULT");
			WL(Indent + "\tID " + EF.Id.ToString());
			WL(Indent + "\tTEXT " + EF.Text);
			WL(Indent + "END EXTERNALFAULT");
		}

		/// <summary>
		/// Sets the fault's text and id from TEXT and ID lines and ignores other keys. The loop
		/// stops at the EXTERNALFAULT end marker or at a line with fewer than two tokens.
		/// </summary>
		private void ReadExternalFault(ExternalFault EF)
		{
			var line = this.NextLine();
			while (line.Length > 1)
			{
				if (CheckEnd(line, "EXTERNALFAULT"))
				{
					break;
				}

				if (line[0] == "TEXT")
				{
					var tmp = string.Empty;
					Assign(ref tmp, line);
					EF.Text = tmp;
				}
				else
					if (line[0] == "ID")
					{
						uint id = 0;
						Assign(ref id, line);
						EF.Id = id;
					}

				line = this.NextLine();
			}
		}

		/// <summary>
		/// Writes a flat list with one NAME line per fan phase fault and no nested START/END per
		/// item.
		/// </summary>
		private void WriteFanPhaseFaults(string Indent)
		{
			this.WL(Indent + "START FANPHASEFAULTS");
			foreach (EBLObject fanPhaseFault in this._Doc.FanPhaseFaults)
				{
				this.WL(Indent + "\tNAME " + fanPhaseFault.Name);
			}

			this.WL(Indent + "END FANPHASEFAULTS");
		}

		/// <summary>
		/// Every line before the FANPHASEFAULTS end marker becomes one new fan phase fault,
		/// whatever its first token is. The faults keep their file order.
		/// </summary>
		private void ReadFanPhaseFaults()
		{
			var line = this.NextLine();
			while (null != line && line.Length > 0)
			{
				if (CheckEnd(line, "FANPHASEFAULTS"))
				{
					break;
				}

				// A line with no second token gives an empty name rather than an exception. Each
				// fault is created with id 0 and a null third argument.
				EBLObject tmp = EBLObjectFactory.Instance.CreateFanPhaseFaultInput(line.Length > 1 ? line[1] : string.Empty, 0, null);
				this._Doc.FanPhaseFaults.Add(tmp);

				line = this.NextLine();
			}
		}

		/// <summary>
		/// Writes every external fault of the document inside one EXTERNALFAULTS block, one level
		/// deeper than the given indent.
		/// </summary>
		private void WriteExternalFaults(string Indent)
		{
			this.WL(Indent + "START EXTERNALFAULTS");
			foreach (ExternalFault EF in this._Doc.ExternalFaults)
			{
				this.WriteExternalFault(EF, Indent + "\t");
			}

			this.WL(Indent + "END EXTERNALFAULTS");
		}

		/// <summary>
		/// Creates one ExternalFault per nested START EXTERNALFAULT block and adds it to the
		/// document after it has been read. The loop ends at the end marker or at a null or empty
		/// line.
		/// </summary>
		private void ReadExternalFaults()
		{
			var line = this.NextLine();
			while (null != line && line.Length > 0)
			{
				if (CheckEnd(line, "EXTERNALFAULTS"))
				{
					break;
				}

				if (line[0] == "START" && line[1] == "EXTERNALFAULT")
				{
					var tmp = new ExternalFault("", 0, this._System);
					this.ReadExternalFault(tmp);
					this._Doc.AddSerializing(this, tmp);
				}

				line = this.NextLine();
			}
		}

		/// <summary>
		/// Writes a warning's id, text and three flags. The bools are written with ToString, which
		/// gives "True"/"False".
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

		/// <summary>
		/// Sets the id, text and the DISP, LATCHED and BUZZER flags from their keys, in any order,
		/// and ignores other keys. The loop stops at the TECHNICALWARNING end marker or at a line
		/// with fewer than two tokens.
		/// </summary>
		private void ReadTechnicalWarning(TechnicalWarning TW)
		{
			var line = this.NextLine();

			while (line.Length > 1)
			{
				if (CheckEnd(line, "TECHNICALWARNING"))
				{
					break;
				}

				if (line[0] == "TEXT")
				{
					var tmp = string.Empty;
					Assign(ref tmp, line);
					TW.Text = tmp;
				}
				else
					if (line[0] == "ID")
					{
						uint id = 0;
						Assign(ref id, line);
						TW.Id = id;
					}
					else
						if (line[0] == "DISP")
						{
							bool tmp = false;
							Assign(ref tmp, line);
							TW.DisplayOnMainScreen = tmp;
						}
						else
							if (line[0] == "LATCHED")
							{
								bool tmp = false;
								Assign(ref tmp, line);
								TW.Latched = tmp;
							}
							else
								if (line[0] == "BUZZER")
								{
									bool tmp = false;
									Assign(ref tmp, line);
									TW.Buzzer = tmp;
								}

				line = this.NextLine();
			}
		}
	}
}
