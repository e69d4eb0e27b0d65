/*
 * Writes loop units as indented text blocks and reads several unit types back from that text.
 * Writing starts at WriteLoopUnits, which passes each unit to the WriteLoopUnit(LoopUnit) type
 * switch. The switch hands the unit to a typed overload, which writes a START line with the unit's
 * tag, then ID and NAME lines, then any nested sections through the shared input, output, alarm
 * point and algorithm helpers, and finally the matching END line. Each reader builds a new unit
 * and pulls tokenised lines from NextLine until its END line or the end of the input. It fills
 * fields from keyed lines, then links each alarm point back to its unit.
 */
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_0 : IDocumentSerializer
    {
        #region Write
        /// <summary>
        /// Each block opens and closes with the same tag, one tab shallower than its ID and NAME
        /// lines. The inputs section is nested at the same depth as those lines.
        /// </summary>
        private void WriteLoopUnit(TwoInputs9902 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9902");
            _SW.WriteLine(Indent + "\t" + @"ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + @"NAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            _SW.WriteLine(Indent + @"END 9902");
        }

        private void WriteLoopUnit(ZoneInterface9903 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9903");
            _SW.WriteLine(Indent + "\t" + @"ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + @"NAME " + LU.Name);
            // When Indent holds only tabs, "\t" + Indent gives the same string as Indent + "\t",
            // so this alarm point section lines up with the ID and NAME lines.
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + @"END 9903");
        }

        private void WriteLoopUnit(TwoOutputsTwoInputs9904 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9904");
            _SW.WriteLine(Indent + "\t" + @"ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + @"NAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + @"END 9904");
        }

        /// <summary>
        /// Writes the four zone-used flags first, then one zone line alarm point section covering
        /// every slot, used or not.
        /// </summary>
        private void WriteLoopUnit(ZoneInterfaceFor4Zones9905 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9905");
            _SW.WriteLine(Indent + "\t" + @"ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + @"NAME " + LU.Name);
            // The flags are written from fixed indices 0 to 3, so ZoneIsUsed needs at least four
            // entries or this throws IndexOutOfRangeException. The loops below walk its full
            // length instead.
            _SW.WriteLine(Indent + "\t" + @"USED0 " + LU.ZoneIsUsed[0].ToString());
            _SW.WriteLine(Indent + "\t" + @"USED1 " + LU.ZoneIsUsed[1].ToString());
            _SW.WriteLine(Indent + "\t" + @"USED2 " + LU.ZoneIsUsed[2].ToString());
            _SW.WriteLine(Indent + "\t" + @"USED3 " + LU.ZoneIsUsed[3].ToString());
            // Before writing, each unused slot gets a fresh default ZoneLineAlarmPoint, so the
            // helper is handed an object in every slot. An unused zone is therefore written with
            // default values rather than with what it held. For example, flags true, false, true,
            // true replace only slot 1.
            for (int i = 0; i < LU.ZoneIsUsed.Length; i++)
            {
                if (!LU.ZoneIsUsed[i])
                {
                    LU.ZoneLineAlarmPoints[i] = new ZoneLineAlarmPoint();
                }
            }
            WriteZoneLineAlarmPoints(LU.ZoneLineAlarmPoints, "\t" + Indent);
            // After writing, every unused slot is set to null, whatever it held before the call.
            // Writing therefore changes the in-memory unit, and ZoneLineAlarmPoints must be at
            // least as long as ZoneIsUsed.
            for (int i = 0; i < LU.ZoneIsUsed.Length; i++)
            {
                if (!LU.ZoneIsUsed[i])
                {
                    LU.ZoneLineAlarmPoints[i] = null;
                }
            }
            _SW.WriteLine(Indent + @"END 9905");
        }

        /// <summary>
        /// This unit has only an outputs section after ID and NAME.
        /// </summary>
        private void WriteLoopUnit(AlarmDeviceUnit9906 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9906");
            _SW.WriteLine(Indent + "\t" + @"ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + @"NAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + @"END 9906");
        }

        /// <summary>
        /// This block is header-only, with just ID and NAME between START and END.
        /// </summary>
        private void WriteLoopUnit(IsolatorForPowerSupply9907 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9907");
            _SW.WriteLine(Indent + "\t" + @"ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + @"NAME " + LU.Name);
            _SW.WriteLine(Indent + @"END 9907");
        }

        /// <summary>
        /// The single AlgorithmData is wrapped in a one-element array so the list writer can be
        /// reused. It is written after the alarm points.
        /// </summary>
        private void WriteLoopUnit(OpticalSmokeDetector9909 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9909");
            _SW.WriteLine(Indent + "\t" + @"ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + @"NAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + @"END 9909");
        }

        /// <summary>
        /// This unit passes HeatAlgorithmData to the same one-element list writer that the 9909
        /// block uses for AlgorithmData.
        /// </summary>
        private void WriteLoopUnit(AHD9910 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9910");
            _SW.WriteLine(Indent + "\t" + @"ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + @"NAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.HeatAlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + @"END 9910");
        }

        /// <summary>
        /// This unit has only an alarm points section.
        /// </summary>
        private void WriteLoopUnit(MCP9911 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9911");
            _SW.WriteLine(Indent + "\t" + @"ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + @"NAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + @"END 9911");
        }

        private void WriteLoopUnit(FourOutputs9912 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9912");
            _SW.WriteLine(Indent + "\t" + @"ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + @"NAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + @"END 9912");
        }

        private void WriteLoopUnit(EightInputs9913 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9913");
            _SW.WriteLine(Indent + "\t" + @"ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + @"NAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            _SW.WriteLine(Indent + @"END 9913");
        }

        /// <summary>
        /// The layout matches the 9904 block line for line, so only the tag on the START and END
        /// lines tells the two apart.
        /// </summary>
        private void WriteLoopUnit(TwoOutputsTwoInputs9915 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9915");
            _SW.WriteLine(Indent + "\t" + @"ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + @"NAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + @"END 9915");
        }

        /// <summary>
        /// This block is header-only. The lines go through SW rather than _SW.
        /// </summary>
        private void WriteLoopUnit(AddressableBaseStationForWirelessUnits4610 LU, string Indent)
        {
            this.SW.WriteLine(Indent + @"START 4610");
            this.SW.WriteLine(Indent + "\t" + @"ID " + LU.Id.ToString());
            this.SW.WriteLine(Indent + "\t" + @"NAME " + LU.Name);
            this.SW.WriteLine(Indent + @"END 4610");
        }

        /// <summary>
        /// Unlike the 99xx writers, this one builds the alarm point indent as Indent + "\t".
        /// </summary>
        private void WriteLoopUnit(WirelessPhotoelectricSmokeDetector4601 LU, string Indent)
        {
            this.SW.WriteLine(Indent + @"START 4601");
            this.SW.WriteLine(Indent + "\t" + @"ID " + LU.Id.ToString());
            this.SW.WriteLine(Indent + "\t" + @"NAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
            this.SW.WriteLine(Indent + @"END 4601");
        }

        /// <summary>
        /// A null unit writes nothing at all. The block tag is the word AAFC, not a number.
        /// </summary>
        private void WriteLoopUnit(AlarmAcknowledgeFacilityControl LU, string Indent)
        {
            if (LU!=null)
            {
                this.SW.WriteLine(Indent + @"START AAFC");
                this.SW.WriteLine(Indent + "\t" + @"ID " + LU.Id.ToString());
                this.SW.WriteLine(Indent + "\t" + @"NAME " + LU.Name);
                this.SW.WriteLine(Indent + "\t" + @"AAFZONE " + LU.AAFCZone.ToString());
                this.SW.WriteLine(Indent + "\t" + @"START ZONEADDRESSES");
                // Exactly five zone and address pairs are always written, whatever ZoneAddresses
                // holds, so it needs at least five entries. Each value sits on its own line with
                // no key word. A reader must rely on position: ten value lines between START
                // ZONEADDRESSES and END ZONEADDRESSES, alternating zone then address.
                for (int i =0;i<5;i++)
                {
                    this.SW.WriteLine(Indent + "\t\t" + LU.ZoneAddresses[i].Zone.ToString());
                    this.SW.WriteLine(Indent + "\t\t" + LU.ZoneAddresses[i].Address.ToString());
                }
                this.SW.WriteLine(Indent + "\t" + @"END ZONEADDRESSES");
                this.SW.WriteLine(Indent + @"END AAFC");
            }
        }

        /// <summary>
        /// The first matching is test wins. Where one listed type derives from another, the order
        /// of the tests decides which overload writes the unit. A null unit, or a type not listed,
        /// falls through every test and writes nothing.
        /// </summary>
        private void WriteLoopUnit(LoopUnit LU, string Indent)
        {
            if (LU is OPT4301)
            {
                WriteLoopUnit((OPT4301)LU, Indent);
            }
            else if (LU is AMD4400)
            {
                WriteLoopUnit((AMD4400)LU, Indent);
            }
            else if (LU is OPT4401)
            {
                WriteLoopUnit((OPT4401)LU, Indent);
            }
            else if (LU is ADB2330)
            {
                WriteLoopUnit((ADB2330)LU, Indent);
            }
            else if (LU is ION2300)
            {
                WriteLoopUnit((ION2300)LU, Indent);
            }
            else if (LU is OPT2304)
            {
                WriteLoopUnit((OPT2304)LU, Indent);
            }
            else if (LU is AHD3308)
            {
                WriteLoopUnit((AHD3308)LU, Indent);
            }
            else if (LU is AHD2340_2341)
            {
                WriteLoopUnit((AHD2340_2341)LU, Indent);
            }
            else if (LU is AMD4300)
            {
                WriteLoopUnit((AMD4300)LU, Indent);
            }
            else if (LU is MCP3333)
            {
                WriteLoopUnit((MCP3333)LU, Indent);
            }
            else if (LU is MCP2333)
            {
                WriteLoopUnit((MCP2333)LU, Indent);
            }
            else if (LU is MCP4433)
            {
                WriteLoopUnit((MCP4433)LU, Indent);
            }
            else if (LU is ZI12821)
            {
                WriteLoopUnit((ZI12821)LU, Indent);
            }
            else if (LU is SCI4370)
            {
                WriteLoopUnit((SCI4370)LU, Indent);
            }
            else if (LU is EPS3366)
            {
                WriteLoopUnit((EPS3366)LU, Indent);
            }
            else if (LU is SU23364)
            {
                WriteLoopUnit((SU23364)LU, Indent);
            }
            else if (LU is ASI3377)
            {
                WriteLoopUnit((ASI3377)LU, Indent);
            }
            else if (LU is ASI4477)
            {
                WriteLoopUnit((ASI4477)LU, Indent);
            }
            else if (LU is ASB3378)
            {
                WriteLoopUnit((ASB3378)LU, Indent);
            }
            else if (LU is ASB3379)
            {
                WriteLoopUnit((ASB3379)LU, Indent);
            }
            else if (LU is MIO3361)
            {
                WriteLoopUnit((MIO3361)LU, Indent);
            }
            else if (LU is MIO3361ForFanControl)
            {
                WriteLoopUnit((MIO3361ForFanControl)LU, Indent);
            }
            else if (LU is AddressableBeacon4380)
            {
                WriteLoopUnit((AddressableBeacon4380)LU, Indent);
            }
            else if (LU is EnhancedLightIndicator4383)
            {
                WriteLoopUnit((EnhancedLightIndicator4383)LU, Indent);
            }
            else if (LU is TwoOutputs9901)
            {
                WriteLoopUnit((TwoOutputs9901)LU, Indent);
            }
            else if (LU is TwoInputs9902)
            {
                WriteLoopUnit((TwoInputs9902)LU, Indent);
            }
            else if (LU is ZoneInterface9903)
            {
                WriteLoopUnit((ZoneInterface9903)LU, Indent);
            }
            else if (LU is TwoOutputsTwoInputs9904)
            {
                WriteLoopUnit((TwoOutputsTwoInputs9904)LU, Indent);
            }
            else if (LU is ZoneInterfaceFor4Zones9905)
            {
                WriteLoopUnit((ZoneInterfaceFor4Zones9905)LU, Indent);
            }
            else if (LU is AlarmDeviceUnit9906)
            {
                WriteLoopUnit((AlarmDeviceUnit9906)LU, Indent);
            }
            else if (LU is IsolatorForPowerSupply9907)
            {
                WriteLoopUnit((IsolatorForPowerSupply9907)LU, Indent);
            }
            else if (LU is OpticalSmokeDetector9909)
            {
                WriteLoopUnit((OpticalSmokeDetector9909)LU, Indent);
            }
            else if (LU is AHD9910)
            {
                WriteLoopUnit((AHD9910)LU, Indent);
            }
            else if (LU is MCP9911)
            {
                WriteLoopUnit((MCP9911)LU, Indent);
            }
            else if (LU is FourOutputs9912)
            {
                WriteLoopUnit((FourOutputs9912)LU, Indent);
            }
            else if (LU is EightInputs9913)
            {
                WriteLoopUnit((EightInputs9913)LU, Indent);
            }
            else if (LU is TwoOutputsTwoInputs9915)
            {
                WriteLoopUnit((TwoOutputsTwoInputs9915)LU, Indent);
            }
            else if (LU is AddressableBaseStationForWirelessUnits4610)
            {
                WriteLoopUnit((AddressableBaseStationForWirelessUnits4610)LU, Indent);
            }
            else if (LU is WirelessPhotoelectricSmokeDetector4601)
            {
                WriteLoopUnit((WirelessPhotoelectricSmokeDetector4601)LU, Indent);
            }
            else if (LU is AlarmAcknowledgeFacilityControl)
            {
                WriteLoopUnit((AlarmAcknowledgeFacilityControl)LU, Indent);
            }
        }

        /// <summary>
        /// Units are written one tab deeper than the START LOOPUNITS and END LOOPUNITS lines, in
        /// collection order. An empty collection yields just those two lines.
        /// </summary>
        private void WriteLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, string Indent)
        {
            _SW.WriteLine(Indent + @"START LOOPUNITS");
            foreach (LoopUnit LU in LoopUnits)
            {
                WriteLoopUnit(LU, Indent + "\t");
            }
            _SW.WriteLine(Indent + @"END LOOPUNITS");
        }
        #endregion

        #region Read
        /// <summary>
        /// The loop reads from the line after the unit's header. It stops on a null result, an
        /// empty token array, or the END line for tag 4601. Lines with unrecognised keys are
        /// skipped, and the unit is returned as a LoopUnit.
        /// </summary>
        private LoopUnit Read4601()
        {
            string sName = string.Empty;
            uint nId = 0;
            WirelessPhotoelectricSmokeDetector4601 oWPSD = new WirelessPhotoelectricSmokeDetector4601();
            string[] oData = NextLine();
            for (; ((oData != null) && (oData.Length != 0) && (!CheckEnd(oData, "4601"))); oData = NextLine())
            {
                // Each value goes through Assign into a local and is then copied to the unit. A
                // repeated key overwrites the earlier value, and a missing key leaves the
                // constructor's value in place.
                if (oData[0] == "NAME")
                {
                    Assign(ref sName, oData);
                    oWPSD.Name = sName;
                }
                else if (oData[0] == "ID")
                {
                    Assign(ref nId, oData);
                    oWPSD.Id = nId;
                }
                else if ((oData[0] == "START") && (oData[1] == "ALARMPOINTS"))
                {
                    // ReadAlarmPoints fills the unit's own collection in place. Afterwards every
                    // point in it, including any present before reading, gets this unit as Parent.
                    ReadAlarmPoints(oWPSD.GetAlarmPoints());
                    foreach (AlarmPoint oAlarmPoint in oWPSD.GetAlarmPoints())
                    {
                        oAlarmPoint.Parent = oWPSD;
                    }
                }
            }
            return oWPSD;
        }

        /// <summary>
        /// Only ID and NAME are recognised for this unit; every other line up to the end condition
        /// is skipped.
        /// </summary>
        private LoopUnit Read4610()
        {
            string sName = string.Empty;
            uint nId = 0;
            AddressableBaseStationForWirelessUnits4610 oABSFWU = new AddressableBaseStationForWirelessUnits4610();
            string[] oData = NextLine();
            for (; ((oData != null) && (oData.Length != 0) && (!CheckEnd(oData, "4610"))); oData = NextLine())
            {
                if (oData[0] == "NAME")
                {
                    Assign(ref sName, oData);
                    oABSFWU.Name = sName;
                }
                else if (oData[0] == "ID")
                {
                    Assign(ref nId, oData);
                    oABSFWU.Id = nId;
                }
            }
            return oABSFWU;
        }

        /// <summary>
        /// Unlike the numeric tags used by the writers above, this reader expects the block to end
        /// on the tag OPT4301.
        /// </summary>
        private LoopUnit ReadOPT4301()
        {
            string sName = string.Empty;
            uint nId = 0;
            OPT4301 oOPT4301 = new OPT4301();
            string[] oData = NextLine();
            for (; ((oData != null) && (oData.Length != 0) && (!CheckEnd(oData, "OPT4301"))); oData = NextLine())
            {
                if (oData[0] == "NAME")
                {
                    Assign(ref sName, oData);
                    oOPT4301.Name = sName;
                }
                else if (oData[0] == "ID")
                {
                    Assign(ref nId, oData);
                    oOPT4301.Id = nId;
                }
                else if (oData[0] == "START")
                {
                    // oData[1] is read for every START line, so such a line must carry a second
                    // token. Any section name other than the two handled here is ignored.
                    if (oData[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(oOPT4301.GetAlarmPoints());
                        foreach (AlarmPoint oAlarmPoint in oOPT4301.GetAlarmPoints())
                        {
                            oAlarmPoint.Parent = oOPT4301;
                        }
                    }
                    else if (oData[1] == "ALGORITHMDATALIST")
                    {
                        // The unit's AlgorithmData is wrapped in a one-element array to fit the
                        // list reader. Each detector reader passes its own pair of numeric
                        // arguments through unchanged.
                        ReadAlgorithmDataList(new AlgorithmData[] { oOPT4301.AlgorithmData }, 0, 2);
                    }
                }
            }
            return oOPT4301;
        }

        private LoopUnit ReadAMD4400()
        {
            string sName = string.Empty;
            uint nId = 0;
            AMD4400 oAMD4400 = new AMD4400();
            string[] oData = NextLine();
            for (; ((oData != null) && (oData.Length != 0) && (!CheckEnd(oData, "AMD4400"))); oData = NextLine())
            {
                if (oData[0] == "NAME")
                {
                    Assign(ref sName, oData);
                    oAMD4400.Name = sName;
                }
                else if (oData[0] == "ID")
                {
                    Assign(ref nId, oData);
                    oAMD4400.Id = nId;
                }
                else if (oData[0] == "SDDISTC")
                {
                    // AssignTimeChannel writes straight into the unit's
                    // SmokeDetectorDisableTimeChannel through the ref argument. No local copy is
                    // involved.
                    AssignTimeChannel(ref oAMD4400.SmokeDetectorDisableTimeChannel, oData);
                }
                else if (oData[0] == "START")
                {
                    if (oData[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(oAMD4400.GetAlarmPoints());
                        foreach (AlarmPoint oAlarmPoint in oAMD4400.GetAlarmPoints())
                        {
                            oAlarmPoint.Parent = oAMD4400;
                        }
                    }
                    else if (oData[1] == "ALGORITHMDATALIST")
                    {
                        // Same one-element wrapping as the OPT4301 reader, with this type's own
                        // numeric arguments.
                        ReadAlgorithmDataList(new AlgorithmData[] { oAMD4400.AlgorithmData }, 4, 78);
                    }
                }
            }
            return oAMD4400;
        }

        /// <summary>
        /// Same structure as ReadOPT4301. Only the end tag, the unit type and the algorithm data
        /// arguments differ.
        /// </summary>
        private LoopUnit ReadOPT4401()
        {
            string sName = string.Empty;
            uint nId = 0;
            OPT4401 oOPT4401 = new OPT4401();
            string[] oData = NextLine();
            for (; ((oData != null) && (oData.Length != 0) && (!CheckEnd(oData, "OPT4401"))); oData = NextLine())
            {
                if (oData[0] == "NAME")
                {
                    Assign(ref sName, oData);
                    oOPT4401.Name = sName;
                }
                else if (oData[0] == "ID")
                {
                    Assign(ref nId, oData);
                    oOPT4401.Id = nId;
                }
                else if (oData[0] == "START")
                {
                    if (oData[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(oOPT4401.GetAlarmPoints());
                        foreach (AlarmPoint oAlarmPoint in oOPT4401.GetAlarmPoints())
                        {
                            oAlarmPoint.Parent = oOPT4401;
                        }
                    }
                    else if (oData[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { oOPT4401.AlgorithmData }, 4, 79);
                    }
                }
            }
            return oOPT4401;
        }

        /// <summary>
        /// This unit has no algorithm data section. Its extra setting is the EXTLED flag.
        /// </summary>
        private LoopUnit ReadADB2330()
        {
            string sName = string.Empty;
            uint nId = 0;
            bool Ext = false;
            ADB2330 oADB2330 = new ADB2330();
            string[] oData = NextLine();
            for (; ((oData != null) && (oData.Length != 0) && (!CheckEnd(oData, "ADB2330"))); oData = NextLine())
            {
                if (oData[0] == "NAME")
                {
                    Assign(ref sName, oData);
                    oADB2330.Name = sName;
                }
                else if (oData[0] == "ID")
                {
                    Assign(ref nId, oData);
                    oADB2330.Id = nId;
                }
                else if (oData[0] == "START")
                {
                    if (oData[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(oADB2330.GetAlarmPoints());
                        foreach (AlarmPoint oAlarmPoint in oADB2330.GetAlarmPoints())
                        {
                            oAlarmPoint.Parent = oADB2330;
                        }
                    }
                }
                else if (oData[0] == "EXTLED")
                {
                    // Ext starts false, and each EXTLED line overwrites it before it is copied to
                    // UseExternalLine. A block without that line leaves the constructor's value in
                    // place.
                    Assign(ref Ext, oData);
                    oADB2330.UseExternalLine = Ext;
                }
            }
            return oADB2330;
        }

        /// <summary>
        /// Same structure as the other detector readers, with end tag ION2300 and its own algorithm
        /// data arguments.
        /// </summary>
        private LoopUnit ReadION2300()
        {
            string sName = string.Empty;
            uint nId = 0;
            ION2300 oION2300 = new ION2300();
            string[] oData = NextLine();
            for (; ((oData != null) && (oData.Length != 0) && (!CheckEnd(oData, "ION2300"))); oData = NextLine())
            {
                if (oData[0] == "NAME")
                {
                    Assign(ref sName, oData);
                    oION2300.Name = sName;
                }
                else if (oData[0] == "ID")
                {
                    Assign(ref nId, oData);
                    oION2300.Id = nId;
                }
                else if (oData[0] == "START")
                {
                    if (oData[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(oION2300.GetAlarmPoints());
                        foreach (AlarmPoint oAlarmPoint in oION2300.GetAlarmPoints())
                        {
                            oAlarmPoint.Parent = oION2300;
                        }
                    }
                    else if (oData[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { oION2300.AlgorithmData }, 3, 75);
                    }
                }
            }
            return oION2300;
        }

        /// <summary>
        /// Same structure as the other detector readers, with end tag OPT2304 and its own algorithm
        /// data arguments.
        /// </summary>
        private LoopUnit ReadOPT2304()
        {
            string sName = string.Empty;
            uint nId = 0;
            OPT2304 oOPT2304 = new OPT2304();
            string[] oData = NextLine();
            for (; ((oData != null) && (oData.Length != 0) && (!CheckEnd(oData, "OPT2304"))); oData = NextLine())
            {
                if (oData[0] == "NAME")
                {
                    Assign(ref sName, oData);
                    oOPT2304.Name = sName;
                }
                else if (oData[0] == "ID")
                {
                    Assign(ref nId, oData);
                    oOPT2304.Id = nId;
                }
                else if (oData[0] == "START")
                {
                    if (oData[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(oOPT2304.GetAlarmPoints());
                        foreach (AlarmPoint oAlarmPoint in oOPT2304.GetAlarmPoints())
                        {
                            oAlarmPoint.Parent = oOPT2304;
                        }
                    }
                    else if (oData[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { oOPT2304.AlgorithmData }, 3, 76);
                    }
                }
            }
            return oOPT2304;
        }
        #endregion
    }
}
