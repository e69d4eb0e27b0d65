/*
 * Writes a document's loop units out as tagged text blocks and reads single loop-unit blocks back
 * into objects. WriteLoopUnits wraps the collection in START/END LOOPUNITS lines and passes each
 * unit, indented one tab deeper, to WriteLoopUnit, which tests the runtime type and calls the
 * matching type-specific overload. Each reader creates a fresh unit and pulls token arrays from
 * NextLine until input ends, an empty array arrives, or CheckEnd sees the block's closing tag.
 * Along the way it copies NAME, ID and any keys for that type, and hands nested START sections to
 * shared readers for alarm points, outputs or algorithm data. The readers share the serializer's
 * line source, so the order of lines in the file decides what each one sees.
 */
using System;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Types;

using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV1_1 : IDocumentSerializer
    {
        #region Private functions

        #region write Functions

        /// <summary>
        /// Dispatches on the runtime type through an if/else chain, and the first test that matches
        /// wins. Each cast makes the compiler choose the overload for that concrete type. A unit
        /// whose type matches none of the tests produces no output at all, so a new unit type needs
        /// its own branch here as well as its own overload.
        /// </summary>
        private void WriteLoopUnit(LoopUnit LU, string Indent)
        {
            // The order of the tests matters when one listed type derives from another, because
            // the earlier test catches the derived type too.
            if (LU is OPT4301)
            {
                WriteLoopUnit((OPT4301)LU, Indent);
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
            else if (LU is ASB3378)
            {
                WriteLoopUnit((ASB3378)LU, Indent);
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
        /// Frames the units between START LOOPUNITS and END LOOPUNITS at the caller's indent. An
        /// empty collection still writes both marker lines, so a reader always finds a closed
        /// section.
        /// </summary>
        private void WriteLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, string Indent)
        {
            _SW.WriteLine(Indent + "START LOOPUNITS");

            foreach (LoopUnit LU in LoopUnits)
            {
                // Each unit is written one tab deeper than the section markers, which nests its
                // lines visually inside the section.
                WriteLoopUnit(LU, Indent + "\t");
            }

            _SW.WriteLine(Indent + "END LOOPUNITS");
        }

        #endregion write Functions

        #region read Functions


        /// <summary>
        /// Reads one 4601 block. Besides the common NAME and ID keys it only understands an
        /// ALARMPOINTS subsection. Any other key is skipped without an error.
        /// </summary>
        private LoopUnit Read4601()
        {
            // Name and Id are read into locals first because C# cannot pass a property by ref to
            // Assign. If a block has no NAME or ID line, the unit keeps whatever its constructor
            // set.
            string n = string.Empty;
            uint Id = 0;

            WirelessPhotoelectricSmokeDetector4601 LU = new WirelessPhotoelectricSmokeDetector4601();
            string[] s = NextLine();

            // The loop stops on end of input (null), on an empty token array, or on the END line
            // for this unit's tag. Keys are matched case-sensitively against s[0], and on a START
            // line s[1] names the subsection.
            while (s != null && s.Length > 0 && !CheckEnd(s, "4601"))
            {
                if (s[0] == "NAME")
                {
                    Assign(ref n, s);
                    LU.Name = n;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref Id, s);
                    LU.Id = Id;
                }
                else if (s[0] == "START" && s[1] == "ALARMPOINTS")
                {
                    // ReadAlarmPoints fills the unit's own alarm point collection from the
                    // following lines. Reading continues with NextLine once it returns.
                    ReadAlarmPoints(LU.GetAlarmPoints());

                    // The link-back runs after the read, so every point in the collection,
                    // including any that were already there, ends up with this unit as its Parent.
                    foreach (AlarmPoint AP in LU.GetAlarmPoints())
                    {
                        AP.Parent = LU;
                    }
                }
                // Advancing at the bottom of the loop means every branch, including the subsection
                // readers, resumes on the line after whatever it consumed.
                s = NextLine();
            }
            return LU;
        }
        /// <summary>
        /// Reads a 4610 block, where only NAME and ID are recognised. Lines of any nested section
        /// would be skipped one by one by this loop.
        /// </summary>
        private LoopUnit Read4610()
        {
            string n = string.Empty;
            uint Id = 0;

            AddressableBaseStationForWirelessUnits4610 LU = new AddressableBaseStationForWirelessUnits4610();
            string[] s = NextLine();

            while (s != null && s.Length > 0 && !CheckEnd(s, "4610"))
            {
                if (s[0] == "NAME")
                {
                    Assign(ref n, s);
                    LU.Name = n;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref Id, s);
                    LU.Id = Id;
                }
                s = NextLine();
            }
            return LU;
        }
        /// <summary>
        /// Reads an OPT4301 block, which has NAME, ID, an alarm point subsection and an algorithm
        /// data subsection.
        /// </summary>
        private LoopUnit ReadOPT4301()
        {
            string n = string.Empty;
            uint Id = 0;

            OPT4301 LU = new OPT4301();
            string[] s = NextLine();

            while (s != null && s.Length > 0 && !CheckEnd(s, "OPT4301"))
            {
                if (s[0] == "NAME")
                {
                    Assign(ref n, s);
                    LU.Name = n;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref Id, s);
                    LU.Id = Id;
                }
                else if (s[0] == "START")
                {
                    if (s[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach (AlarmPoint AP in LU.GetAlarmPoints())
                        {
                            AP.Parent = LU;
                        }
                    }
                    else if (s[1] == "ALGORITHMDATALIST")
                    {
                        // The unit's single AlgorithmData is wrapped in a one-element array to fit
                        // the list reader's array parameter. The two numeric arguments are passed
                        // through unchanged and differ from one unit type to another (0 and 2
                        // here, 3 and 75 for ION2300, 3 and 76 for OPT2304, 1 and 3 for AHD3308).
                        ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 0, 2);
                    }
                }

                s = NextLine();
            }
            return LU;
        }
        /// <summary>
        /// Reads an ION2300 block with the same structure as OPT4301, using its own arguments for
        /// the algorithm data reader.
        /// </summary>
        private LoopUnit ReadION2300()
        {
            string n = string.Empty;
            uint Id = 0;

            ION2300 LU = new ION2300();
            string[] s = NextLine();

            while (s != null && s.Length > 0 && !CheckEnd(s, "ION2300"))
            {
                if (s[0] == "NAME")
                {
                    Assign(ref n, s);
                    LU.Name = n;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref Id, s);
                    LU.Id = Id;
                }
                else if (s[0] == "START")
                {
                    if (s[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach (AlarmPoint AP in LU.GetAlarmPoints())
                        {
                            AP.Parent = LU;
                        }
                    }
                    else if (s[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 3, 75);
                    }
                }

                s = NextLine();
            }
            return LU;
        }
        /// <summary>
        /// Reads an OPT2304 block with the same structure as OPT4301, using its own arguments for
        /// the algorithm data reader.
        /// </summary>
        private LoopUnit ReadOPT2304()
        {
            string n = string.Empty;
            uint Id = 0;

            OPT2304 LU = new OPT2304();
            string[] s = NextLine();

            while (s != null && s.Length > 0 && !CheckEnd(s, "OPT2304"))
            {
                if (s[0] == "NAME")
                {
                    Assign(ref n, s);
                    LU.Name = n;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref Id, s);
                    LU.Id = Id;
                }
                else if (s[0] == "START")
                {
                    if (s[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach (AlarmPoint AP in LU.GetAlarmPoints())
                        {
                            AP.Parent = LU;
                        }
                    }
                    else if (s[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 3, 76);
                    }
                }

                s = NextLine();
            }
            return LU;
        }
        /// <summary>
        /// Reads an AHD3308 block with the same structure as OPT4301, using its own arguments for
        /// the algorithm data reader.
        /// </summary>
        private LoopUnit ReadAHD3308()
        {
            string n = string.Empty;
            uint Id = 0;

            AHD3308 LU = new AHD3308();
            string[] s = NextLine();

            while (s != null && s.Length > 0 && !CheckEnd(s, "AHD3308"))
            {
                if (s[0] == "NAME")
                {
                    Assign(ref n, s);
                    LU.Name = n;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref Id, s);
                    LU.Id = Id;
                }
                else if (s[0] == "START")
                {
                    if (s[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach (AlarmPoint AP in LU.GetAlarmPoints())
                        {
                            AP.Parent = LU;
                        }
                    }
                    else if (s[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 1, 3);
                    }
                }

                s = NextLine();
            }
            return LU;
        }
        /// <summary>
        /// Reads an AHD2340_2341 block, which has NAME, ID and alarm points but no algorithm data
        /// subsection.
        /// </summary>
        private LoopUnit ReadAHD2340_2341()
        {
            string n = string.Empty;
            uint Id = 0;

            AHD2340_2341 LU = new AHD2340_2341();
            string[] s = NextLine();

            while (s != null && s.Length > 0 && !CheckEnd(s, "AHD2340_2341"))
            {
                if (s[0] == "NAME")
                {
                    Assign(ref n, s);
                    LU.Name = n;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref Id, s);
                    LU.Id = Id;                    
                }
                else if (s[0] == "START" && s[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(LU.GetAlarmPoints());

                    foreach (AlarmPoint AP in LU.GetAlarmPoints())
                    {
                        AP.Parent = LU;
                    }
                }
                s = NextLine();
            }
            return LU;
        }
        /// <summary>
        /// Reads an AAFC block into an AlarmAcknowledgeFacilityControl, with a zone number and a
        /// fixed table of zone/address pairs besides NAME and ID.
        /// </summary>
        private LoopUnit ReadAAFC()
        {
            string n = string.Empty;
            uint Id = 0;

            AlarmAcknowledgeFacilityControl LU = new AlarmAcknowledgeFacilityControl();
            string[] s = NextLine();

            while (s != null && s.Length > 0 && !CheckEnd(s, "AAFC"))
            {
                if (s[0] == "NAME")
                {
                    Assign(ref n, s);
                    LU.Name = n;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref Id, s);
                    LU.Id = Id;
                }
                else if (s[0] == "AAFZONE")
                {
                    // The Id local is reused as a scratch value. LU.Id was already copied when ID
                    // was read, so this does not change it, unless an ID line comes later and
                    // takes the new value.
                    Assign(ref Id, s);
                    LU.AAFCZone = Id;
                }
                else if (s[0] == "START" && s[1] == "ZONEADDRESSES")
                {
                    for (int i = 0; i < 5; i++)
                    {
                        s = NextLine();
                        // uint.Parse throws on text that is not numeric, on a negative number, or
                        // on a value above uint.MaxValue. If input ends inside the table, NextLine
                        // gives null and s[0] throws.
                        LU.ZoneAddresses[i].Zone = uint.Parse(s[0]);
                        s = NextLine();
                        LU.ZoneAddresses[i].Address = uint.Parse(s[0]);
                    }
                }
                // No END line for the zone address table is consumed explicitly. Whatever line
                // follows the tenth value goes through the main loop, and unknown keys are ignored
                // there.
                s = NextLine();
            }
            return LU;
        }
        /// <summary>
        /// Reads an AMD4300 block. Its algorithm data is split into smoke and heat parts, and its
        /// FUNCTIONALITY value is passed to the multi-sensor reader.
        /// </summary>
        private LoopUnit ReadAMD4300()
        {
            string n = string.Empty;
            uint Id = 0;

            AMD4300 LU = new AMD4300();
            string[] s = NextLine();

            while (s != null && s.Length > 0   && !CheckEnd(s, "AMD4300"))
            {
                if (s[0] == "NAME")
                {
                    Assign(ref n, s);
                    LU.Name = n;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref Id, s);
                    LU.Id = Id;
                }
                else if (s[0] == "FUNCTIONALITY")
                {
                    // Functionality is passed by ref directly, unlike Name and Id, which go
                    // through locals.
                    Assign(ref LU.Functionality, s);
                }
                else if (s[0] == "START")
                {
                    if (s[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach (AlarmPoint AP in LU.GetAlarmPoints())
                        {
                            AP.Parent = LU;
                        }
                    }
                    else if (s[1] == "ALGORITHMDATALIST")
                    {
                        // FUNCTIONALITY must come before ALGORITHMDATALIST in the block. Otherwise
                        // the multi-sensor reader gets the value from the constructor. The array
                        // order is smoke first, then heat.
                        ReadAlgorithmDataListForMultiSensor(new AlgorithmData[] { LU.SmokeAlgorithmData, LU.HeatAlgorithmData }, LU.Functionality);
                    }
                }

                s = NextLine();
            }
            return LU;
        }
        /// <summary>
        /// Reads an MCP3333 block with NAME, ID and alarm points.
        /// </summary>
        private LoopUnit ReadMCP3333()
        {
            string n = string.Empty;
            uint Id = 0;

            MCP3333 LU = new MCP3333();
            string[] s = NextLine();

            while (s != null && s.Length > 0 && !CheckEnd(s, "MCP3333"))
            {
                if (s[0] == "NAME")
                {
                    Assign(ref n, s);
                    LU.Name = n;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref Id, s);
                    LU.Id = Id;
                }
                else if (s[0] == "START" && s[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(LU.GetAlarmPoints());

                    foreach (AlarmPoint AP in LU.GetAlarmPoints())
                    {
                        AP.Parent = LU;
                        // Every alarm point of this unit is given the document's first internal
                        // time channel, replacing whatever the alarm point reader set.
                        // _Doc.InternalTimeChannels must therefore hold at least one entry before
                        // this block is read.
                        AP.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
                s = NextLine();
            }
            return LU;
        }
        /// <summary>
        /// Reads an MCP2333 block. Like MCP3333, it ties each alarm point to the first internal
        /// time channel of the document.
        /// </summary>
        private LoopUnit ReadMCP2333()
        {
            string n = string.Empty;
            uint Id = 0;

            MCP2333 LU = new MCP2333();
            string[] s = NextLine();

            while (s != null && s.Length > 0 && !CheckEnd(s, "MCP2333"))
            {
                if (s[0] == "NAME")
                {
                    Assign(ref n, s);
                    LU.Name = n;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref Id, s);
                    LU.Id = Id;
                }
                else if (s[0] == "START" && s[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(LU.GetAlarmPoints());

                    foreach (AlarmPoint AP in LU.GetAlarmPoints())
                    {
                        AP.Parent = LU;
                        AP.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
                s = NextLine();
            }
            return LU;
        }
        /// <summary>
        /// Builds an MCP4433 unit, reading NAME, ID, SEQUENCENUMBER and alarm points, and ties each
        /// alarm point to the document's first internal time channel.
        /// </summary>
        private LoopUnit ReadMCP4333()
        {
            string n = string.Empty;
            uint Id = 0;

            MCP4433 LU = new MCP4433();
            string[] s = NextLine();

            while (s != null && s.Length > 0 && !CheckEnd(s, "MCP4333"))
            {
                if (s[0] == "NAME")
                {
                    Assign(ref n, s);
                    LU.Name = n;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref Id, s);
                    LU.Id = Id;
                }
                else if (s[0] == "SEQUENCENUMBER")
                {
                    // SEQUENCENUMBER reuses the Id scratch local and only writes it to
                    // SequenceNumber. LU.Id is left untouched here.
                    Assign(ref Id, s);
                    LU.SequenceNumber = Id;
                }
                else if (s[0] == "START" && s[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(LU.GetAlarmPoints());

                    foreach (AlarmPoint AP in LU.GetAlarmPoints())
                    {
                        AP.Parent = LU;
                        AP.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
                s = NextLine();
            }
            return LU;
        }
        /// <summary>
        /// Reads a ZI12821 block with NAME, ID and alarm points.
        /// </summary>
        private LoopUnit ReadZI12821()
        {
            string n = string.Empty;
            uint Id = 0;

            ZI12821 LU = new ZI12821();
            string[] s = NextLine();

            while (s != null && s.Length > 0 && !CheckEnd(s, "ZI12821"))
            {
                if (s[0] == "NAME")
                {
                    Assign(ref n, s);
                    LU.Name = n;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref Id, s);
                    LU.Id = Id;
                }
                else if (s[0] == "START" && s[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(LU.GetAlarmPoints());

                    foreach (AlarmPoint AP in LU.GetAlarmPoints())
                    {
                        AP.Parent = LU;
                    }
                }
                s = NextLine();
            }
            return LU;
        }
        /// <summary>
        /// Reads an SCI4370 block with NAME, ID and SEQUENCENUMBER. It has no subsections.
        /// </summary>
        private LoopUnit ReadSCI4370()
        {
            string n = string.Empty;
            uint Id = 0;

            SCI4370 LU = new SCI4370();
            string[] s = NextLine();

            while (s != null && s.Length > 0 && !CheckEnd(s, "SCI4370"))
            {
                if (s[0] == "NAME")
                {
                    Assign(ref n, s);
                    LU.Name = n;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref Id, s);
                    LU.Id = Id;
                }
                else if (s[0] == "SEQUENCENUMBER")
                {
                    Assign(ref Id, s);
                    LU.SequenceNumber = Id;
                }
                s = NextLine();
            }
            return LU;
        }
        /// <summary>
        /// Reads an EPS3366 block, where only NAME and ID are recognised.
        /// </summary>
        private LoopUnit ReadEPS3366()
        {
            string n = string.Empty;
            uint Id = 0;

            EPS3366 LU = new EPS3366();
            string[] s = NextLine();

            while (s != null && s.Length > 0 && !CheckEnd(s, "EPS3366"))
            {
                if (s[0] == "NAME")
                {
                    Assign(ref n, s);
                    LU.Name = n;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref Id, s);
                    LU.Id = Id;
                }
                s = NextLine();
            }
            return LU;
        }
        /// <summary>
        /// Reads an SU23364 block with NAME, ID, an FDC value and an outputs subsection.
        /// </summary>
        private LoopUnit ReadSU23364()
        {
            string n = string.Empty;
            uint Id = 0;

            SU23364 LU = new SU23364();
            string[] s = NextLine();

            while (s != null && s.Length > 0 && !CheckEnd(s, "SU23364"))
            {
                if (s[0] == "NAME")
                {
                    Assign(ref n, s);
                    LU.Name = n;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref Id, s);
                    LU.Id = Id;
                }
                else if (s[0] == "FDC")
                {
                    // FireDoorClosing is filled directly through the Assign overload for its type.
                    Assign(ref LU.FireDoorClosing, s);
                }
                else if (s[0] == "START" && s[1] == "OUTPUTS")
                {
                    // ReadOutputs fills the unit's own output collection. Unlike the alarm point
                    // readers, no Parent link is set here.
                    ReadOutputs(LU.GetOutputs());
                }
                s = NextLine();
            }
            return LU;
        }
        /// <summary>
        /// Reads an ASI3377 block with three sound types, one per priority, and an outputs
        /// subsection.
        /// </summary>
        private LoopUnit ReadASI3377()
        {
            string n = string.Empty;
            uint Id = 0;

            ASI3377 LU = new ASI3377();
            string[] s = NextLine();

            while (s != null && s.Length > 0 && !CheckEnd(s, "ASI3377"))
            {
                if (s[0] == "NAME")
                {
                    Assign(ref n, s);
                    LU.Name = n;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref Id, s);
                    LU.Id = Id;
                }
                else if (s[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse matches s[1] against the eSoundType member names case-sensitively
                    // and also accepts a numeric string. An unknown name throws ArgumentException,
                    // which aborts the read.
                    LU.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), s[1]);
                }
                else if (s[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    LU.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), s[1]);
                }
                else if (s[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    LU.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), s[1]);
                }
                else if (s[0] == "START" && s[1] == "OUTPUTS")
                {
                    ReadOutputs(LU.GetOutputs());
                }
                s = NextLine();
            }
            return LU;
        }
        /// <summary>
        /// Reads an ASB3378 block with the same keys as ASI3377: three priority sound types and
        /// outputs.
        /// </summary>
        private LoopUnit ReadASB3378()
        {
            string n = string.Empty;
            uint Id = 0;

            ASB3378 LU = new ASB3378();
            string[] s = NextLine();

            while (s != null && s.Length > 0 && !CheckEnd(s, "ASB3378"))
            {
                if (s[0] == "NAME")
                {
                    Assign(ref n, s);
                    LU.Name = n;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref Id, s);
                    LU.Id = Id;
                }
                else if (s[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    LU.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), s[1]);
                }
                else if (s[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    LU.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), s[1]);
                }
                else if (s[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    LU.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), s[1]);
                }
                else if (s[0] == "START" && s[1] == "OUTPUTS")
                {
                    ReadOutputs(LU.GetOutputs());
                }
                // Keys may come in any order, and a repeated key simply overwrites the earlier
                // value.
                s = NextLine();
            }
            return LU;
        }
        #endregion read Functions

        #endregion Private functions
    }
}
