/*
 * Reads and writes the text blocks for loop units, loops, IO matrix groupings and the DET4580 and
 * RE4581 units. Each reader pulls tokenized lines with NextLine and branches on the first token.
 * It copies NAME and ID into the object it is building and passes nested START blocks to
 * sub-readers, stopping when CheckEnd reports the matching END tag or the lines run out. Writers
 * emit the same START/END framing through _SW, with one extra tab per nesting level. ReadLoopUnits
 * chooses a reader from the tag after START, links the unit to its loop and registers it with
 * _Doc, while ReadLoops and ReadIOMS fill an existing loop collection by position.
 */
using System;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Tasks;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV1_1 : IDocumentSerializer
    {
        #region Reader Private Methods

        /// <summary>
        /// Builds an MIO3361 from the lines after its START line up to END MIO3361, skipping any
        /// key it does not recognise. Like every unit reader here, it returns the unit as built so
        /// far when NextLine yields null or an empty line before the END tag.
        /// </summary>
        private LoopUnit ReadMIO3361()
        {
            string Name = string.Empty;
            uint Id = 0;
            bool Supervised = false;
            MIO3361 U = new MIO3361();

            // The START MIO3361 line was already consumed by ReadLoopUnits, so the first line read
            // here is the first line inside the block.
            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "MIO3361"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    U.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref Id, Parts);
                    U.Id = Id;
                }
                else if (Parts[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    // The numeric suffixes 1 and 2 in the key map to AlarmAtShortCircuit slots 0
                    // and 1. The Supervised local is reused as scratch for both flags, and each
                    // Assign overwrites it before it is copied.
                    Assign(ref Supervised, Parts);
                    U.AlarmAtShortCircuit[0] = Supervised;
                }
                else if (Parts[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref Supervised, Parts);
                    U.AlarmAtShortCircuit[1] = Supervised;
                }
                else if (Parts[0] == "START")
                {
                    // The sub-readers get the unit's own collections. The outer loop then
                    // continues with the line that NextLine returns after the last line the
                    // sub-reader consumed.
                    if (Parts[1] == "OUTPUTS")
                    {
                        ReadOutputs(U.GetOutputs());
                    }
                    else if (Parts[1] == "INPUTS")
                    {
                        ReadInputs(U.GetInputs(), false);
                    }
                }
                Parts = NextLine();
            }

            return U;
        }

        /// <summary>
        /// Builds an MIO3361ForFanControl. Its settings arrive as flat keys rather than nested
        /// blocks, and an INPUTS block is read past without being stored.
        /// </summary>
        private LoopUnit ReadMIO3361ForFanControl()
        {
            string Name = string.Empty;
            bool Supervised = false;
            uint Id = 0;
            MIO3361ForFanControl U = new MIO3361ForFanControl();

            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "MIO3361FORFANCONTROL"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    U.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref Id, Parts);
                    U.Id = Id;
                }
                else if (Parts[0] == "SUPERVISED")
                {
                    Assign(ref Supervised, Parts);
                    U.InputSupervised = Supervised;
                }
                else if (Parts[0] == "FANCONTROL")
                {
                    // The Id local is reused as scratch for the fan-control number. U.Id already
                    // holds its own copy of the earlier ID value, so this does not change it.
                    Assign(ref Id, Parts);
                    // The byte cast keeps only the low eight bits, so 300 becomes 44. The lookup
                    // runs against _CurrentControlUnit, which must be set before this reader is
                    // called.
                    U.FanControl = _CurrentControlUnit.FindFanControlWithGlobalId((byte)Id);
                }
                else if (Parts[0] == "LATCHOUTPUT")
                {
                    Assign(ref Supervised, Parts);
                    U.OutputLatched = Supervised;
                }
                else if (Parts[0] == "ENHANCED")
                {
                    Assign(ref Supervised, Parts);
                    U.EnhancedFanControl = Supervised;
                }
                else if (Parts[0] == "FAULTDETECTIONTIME")
                {
                    // FAULTDETECTIONTIME also goes through the Id local, and because Id is already
                    // a uint the cast below changes nothing.
                    Assign(ref Id, Parts);
                    U.FaultDetectionTime = (uint)Id;
                }
                else if (Parts[0] == "ACTIVATION")
                {
                    Assign(ref Supervised, Parts);
                    U.Activation = Supervised;
                }
                else if (Parts[0] == "START")
                {
                    if (Parts[1] == "OUTPUTS")
                    {
                        ReadOutputs(U.GetOutputs());
                    }
                    else if (Parts[1] == "INPUTS")
                    {
                        // The INPUTS block is skipped line by line until END INPUTS. The unit's
                        // inputs collection is not touched by this reader.
                        while (!CheckEnd(Parts, "INPUTS"))
                        {
                            Parts = NextLine();
                        }
                    }
                }
                Parts = NextLine();
            }

            return U;
        }

        /// <summary>
        /// Reads an AB4380 block and keeps only NAME, ID and the OUTPUTS block. The lines of any
        /// other nested block are scanned by this same loop as ordinary keys and ignored.
        /// </summary>
        private LoopUnit ReadAddressableBeacon4380()
        {
            string Name = string.Empty;
            uint Id = 0;
            AddressableBeacon4380 U = new AddressableBeacon4380();

            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "AB4380"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    U.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref Id, Parts);
                    U.Id = Id;
                }
                else if (Parts[0] == "START" && Parts[1] == "OUTPUTS") ReadOutputs(U.GetOutputs());
                Parts = NextLine();
            }

            return U;
        }

        /// <summary>
        /// Reads a 9901 block with the same pattern, storing NAME, ID and the OUTPUTS block.
        /// </summary>
        private LoopUnit Read9901()
        {
            string Name = string.Empty;
            uint Id = 0;
            TwoOutputs9901 U = new TwoOutputs9901();

            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "9901"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    U.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref Id, Parts);
                    U.Id = Id;
                }
                else if (Parts[0] == "START" && Parts[1] == "OUTPUTS") ReadOutputs(U.GetOutputs());
                Parts = NextLine();
            }

            return U;
        }

        /// <summary>
        /// Reads a 9902 block, storing NAME, ID and the INPUTS block only.
        /// </summary>
        private LoopUnit Read9902()
        {
            string Name = string.Empty;
            uint Id = 0;
            TwoInputs9902 U = new TwoInputs9902();

            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "9902"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    U.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref Id, Parts);
                    U.Id = Id;
                }
                else if (Parts[0] == "START" && Parts[1] == "INPUTS") ReadInputs(U.GetInputs(), false);
                Parts = NextLine();
            }

            return U;
        }

        /// <summary>
        /// Reads a 9903 block, whose only nested content is an ALARMPOINTS block.
        /// </summary>
        private LoopUnit Read9903()
        {
            string Name = string.Empty;
            uint Id = 0;
            ZoneInterface9903 U = new ZoneInterface9903();

            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "9903"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    U.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref Id, Parts);
                    U.Id = Id;
                }
                else if (Parts[0] == "START" && Parts[1] == "ALARMPOINTS")
                {
                    // Parent can only be set after ReadAlarmPoints, because that call is what
                    // fills the collection. Each point then refers back to this unit.
                    ReadAlarmPoints(U.GetAlarmPoints());
                    foreach (AlarmPoint D in U.GetAlarmPoints())
                    {
                        D.Parent = U;
                    }
                }
                Parts = NextLine();
            }

            return U;
        }

        /// <summary>
        /// Reads a 9904 block that may contain both an OUTPUTS and an INPUTS block, in either
        /// order.
        /// </summary>
        private LoopUnit Read9904()
        {
            string Name = string.Empty;
            uint Id = 0;
            TwoOutputsTwoInputs9904 U = new TwoOutputsTwoInputs9904();

            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "9904"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    U.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref Id, Parts);
                    U.Id = Id;
                }
                else if (Parts[0] == "START")
                {
                    if (Parts[1] == "OUTPUTS") ReadOutputs(U.GetOutputs());
                    else if (Parts[1] == "INPUTS") ReadInputs(U.GetInputs(), false);
                }
                Parts = NextLine();
            }

            return U;
        }

        /// <summary>
        /// Reads a 9905 block that holds four USED flags and a ZONELINEALARMPOINTS block.
        /// </summary>
        private LoopUnit Read9905()
        {
            string Name = string.Empty;
            uint Id = 0;
            bool b = false;
            ZoneInterfaceFor4Zones9905 U = new ZoneInterfaceFor4Zones9905();

            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "9905"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    U.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref Id, Parts);
                    U.Id = Id;
                }
                else if (Parts[0] == "USED0")
                {
                    Assign(ref b, Parts);
                    // USED0 to USED3 set ZoneIsUsed slots 0 to 3, and b is overwritten for each
                    // key before it is stored.
                    U.ZoneIsUsed[0] = b;
                }
                else if (Parts[0] == "USED1")
                {
                    Assign(ref b, Parts);
                    U.ZoneIsUsed[1] = b;
                }
                else if (Parts[0] == "USED2")
                {
                    Assign(ref b, Parts);
                    U.ZoneIsUsed[2] = b;
                }
                else if (Parts[0] == "USED3")
                {
                    Assign(ref b, Parts);
                    U.ZoneIsUsed[3] = b;
                }
                else if (Parts[0] == "START" && Parts[1] == "ZONELINEALARMPOINTS")
                {
                    // Every slot gets a fresh ZoneLineAlarmPoint with Parent already set before
                    // reading. This gives ReadZoneLineAlarmPoints a non-null target in each
                    // position.
                    for (int i = 0; i < U.ZoneLineAlarmPoints.Length; i++)
                    {
                        U.ZoneLineAlarmPoints[i] = new ZoneLineAlarmPoint();
                        U.ZoneLineAlarmPoints[i].Parent = U;
                    }
                    ReadZoneLineAlarmPoints(U.ZoneLineAlarmPoints);
                    // Slots whose zone is flagged unused are dropped after reading. ZoneIsUsed is
                    // checked at this point, so the USED lines must come before the
                    // ZONELINEALARMPOINTS block. For example, with USED2 False earlier in the
                    // block, slot 2 is read and then set to null, but a USED2 line after the block
                    // leaves the slots as they are.
                    for (int i = 0; i < U.ZoneLineAlarmPoints.Length; i++)
                    {
                        if (!U.ZoneIsUsed[i]) U.ZoneLineAlarmPoints[i] = null;
                    }
                }
                Parts = NextLine();
            }

            return U;
        }

        /// <summary>
        /// Reads a 9906 block, storing NAME, ID and the OUTPUTS block.
        /// </summary>
        private LoopUnit Read9906()
        {
            string Name = string.Empty;
            uint Id = 0;
            AlarmDeviceUnit9906 U = new AlarmDeviceUnit9906();

            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "9906"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    U.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref Id, Parts);
                    U.Id = Id;
                }
                else if (Parts[0] == "START" && Parts[1] == "OUTPUTS") ReadOutputs(U.GetOutputs());
                Parts = NextLine();
            }

            return U;
        }

        /// <summary>
        /// Reads a 9907 block, which carries only NAME and ID. The lines of any nested block pass
        /// through this loop as unmatched keys.
        /// </summary>
        private LoopUnit Read9907()
        {
            string Name = string.Empty;
            uint Id = 0;
            IsolatorForPowerSupply9907 U = new IsolatorForPowerSupply9907();

            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "9907"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    U.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref Id, Parts);
                    U.Id = Id;
                }
                Parts = NextLine();
            }

            return U;
        }

        /// <summary>
        /// Reads a 9909 block, which may hold an ALARMPOINTS block and an ALGORITHMDATALIST block.
        /// </summary>
        private LoopUnit Read9909()
        {
            string Name = string.Empty;
            uint Id = 0;
            OpticalSmokeDetector9909 U = new OpticalSmokeDetector9909();

            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "9909"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    U.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref Id, Parts);
                    U.Id = Id;
                }
                else if (Parts[0] == "START")
                {
                    if (Parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(U.GetAlarmPoints());
                        foreach (AlarmPoint D in U.GetAlarmPoints())
                        {
                            D.Parent = U;
                        }
                    }
                    else if (Parts[1] == "ALGORITHMDATALIST")
                    {
                        // The single AlgorithmData is wrapped in a one-element array that is
                        // thrown away afterwards. The result therefore reaches U only through
                        // changes ReadAlgorithmDataList makes to that existing object, and
                        // replacing the array element would not change U.AlgorithmData.
                        ReadAlgorithmDataList(new AlgorithmData[] { U.AlgorithmData }, 0, 21);
                    }
                }
                Parts = NextLine();
            }

            return U;
        }

        /// <summary>
        /// Reads a 9910 block with the same structure as Read9909.
        /// </summary>
        private LoopUnit Read9910()
        {
            string Name = string.Empty;
            uint Id = 0;
            AHD9910 U = new AHD9910();

            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "9910"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    U.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref Id, Parts);
                    U.Id = Id;
                }
                else if (Parts[0] == "START")
                {
                    if (Parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(U.GetAlarmPoints());
                        foreach (AlarmPoint D in U.GetAlarmPoints())
                        {
                            D.Parent = U;
                        }
                    }
                    else if (Parts[1] == "ALGORITHMDATALIST")
                    {
                        // Uses the same wrapping as Read9909, but for HeatAlgorithmData and with
                        // different numeric arguments. Only changes made to the existing
                        // HeatAlgorithmData object reach U.
                        ReadAlgorithmDataList(new AlgorithmData[] { U.HeatAlgorithmData }, 1, 22);
                    }
                }
                Parts = NextLine();
            }

            return U;
        }

        /// <summary>
        /// Reads a 9911 block, whose nested content is an ALARMPOINTS block. Each point is linked
        /// back to the unit once it has been read.
        /// </summary>
        private LoopUnit Read9911()
        {
            string Name = string.Empty;
            uint Id = 0;
            MCP9911 U = new MCP9911();

            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "9911"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    U.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref Id, Parts);
                    U.Id = Id;
                }
                else if (Parts[0] == "START" && Parts[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(U.GetAlarmPoints());
                    foreach (AlarmPoint D in U.GetAlarmPoints())
                    {
                        D.Parent = U;
                    }
                }
                Parts = NextLine();
            }

            return U;
        }

        /// <summary>
        /// Reads a 9912 block, storing NAME, ID and the OUTPUTS block.
        /// </summary>
        private LoopUnit Read9912()
        {
            string Name = string.Empty;
            uint Id = 0;
            FourOutputs9912 U = new FourOutputs9912();

            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "9912"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    U.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref Id, Parts);
                    U.Id = Id;
                }
                else if (Parts[0] == "START" && Parts[1] == "OUTPUTS") ReadOutputs(U.GetOutputs());
                Parts = NextLine();
            }

            return U;
        }

        /// <summary>
        /// Reads a 9913 block, storing NAME, ID and the INPUTS block.
        /// </summary>
        private LoopUnit Read9913()
        {
            string Name = string.Empty;
            uint Id = 0;
            EightInputs9913 U = new EightInputs9913();

            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "9913"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    U.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref Id, Parts);
                    U.Id = Id;
                }
                else if (Parts[0] == "START" && Parts[1] == "INPUTS") ReadInputs(U.GetInputs(), false);
                Parts = NextLine();
            }

            return U;
        }

        /// <summary>
        /// Reads a 9915 block, which accepts an OUTPUTS block and an INPUTS block in either order.
        /// </summary>
        private LoopUnit Read9915()
        {
            string Name = string.Empty;
            uint Id = 0;
            TwoOutputsTwoInputs9915 U = new TwoOutputsTwoInputs9915();

            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "9915"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    U.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref Id, Parts);
                    U.Id = Id;
                }
                else if (Parts[0] == "START")
                {
                    if (Parts[1] == "OUTPUTS") ReadOutputs(U.GetOutputs());
                    else if (Parts[1] == "INPUTS") ReadInputs(U.GetInputs(), false);
                }
                Parts = NextLine();
            }

            return U;
        }


        /// <summary>
        /// Reads the LOOPUNITS block of one loop. Each START line chooses a reader from the tag in
        /// its second token, and that reader consumes the unit's lines through its END tag. A tag
        /// not in this chain leaves U null, so no unit is added and the loop moves on to the next
        /// line.
        /// </summary>
        private void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, Loop theLoop)
        {
            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "LOOPUNITS"))
            {
                if (Parts[0] == "START")
                {
                    LoopUnit U = null;
                    if (Parts[1] == "AAFC") U = ReadAAFC();
                    else if (Parts[1] == "OPT4301") U = ReadOPT4301();
                    else if (Parts[1] == "ION2300") U = ReadION2300();
                    else if (Parts[1] == "OPT2304") U = ReadOPT2304();
                    else if (Parts[1] == "AHD3308") U = ReadAHD3308();
                    else if (Parts[1] == "AHD2340_2341") U = ReadAHD2340_2341();
                    else if (Parts[1] == "AMD4300") U = ReadAMD4300();
                    else if (Parts[1] == "MCP3333") U = ReadMCP3333();
                    else if (Parts[1] == "MCP2333") U = ReadMCP2333();
                    else if (Parts[1] == "MCP4333") U = ReadMCP4333();
                    else if (Parts[1] == "ZI12821") U = ReadZI12821();
                    else if (Parts[1] == "SCI4370") U = ReadSCI4370();
                    else if (Parts[1] == "EPS3366") U = ReadEPS3366();                        
                    else if (Parts[1] == "SU23364") U = ReadSU23364();
                    else if (Parts[1] == "ASI3377") U = ReadASI3377();
                    else if (Parts[1] == "ASB3378") U = ReadASB3378();
                    else if (Parts[1] == "MIO3361") U = ReadMIO3361();
                    else if (Parts[1] == "MIO3361FORFANCONTROL") U = ReadMIO3361ForFanControl();
                    else if (Parts[1] == "AB4380") U = ReadAddressableBeacon4380();
                    else if (Parts[1] == "9901") U = Read9901();
                    else if (Parts[1] == "9902") U = Read9902();
                    else if (Parts[1] == "9903") U = Read9903();
                    else if (Parts[1] == "9904") U = Read9904();
                    else if (Parts[1] == "9905") U = Read9905();
                    else if (Parts[1] == "9906") U = Read9906();
                    else if (Parts[1] == "9907") U = Read9907();
                    else if (Parts[1] == "9909") U = Read9909();
                    else if (Parts[1] == "9910") U = Read9910();
                    else if (Parts[1] == "9911") U = Read9911();
                    else if (Parts[1] == "9912") U = Read9912();
                    else if (Parts[1] == "9913") U = Read9913();
                    else if (Parts[1] == "9915") U = Read9915();
                    else if (Parts[1] == "4601") U = Read4601();
                    else if (Parts[1] == "4610") U = Read4610();
                    // Parent is set before AddSerializing, so the unit is already attached to
                    // theLoop when _Doc receives it. In this method, units reach the document only
                    // through _Doc.AddSerializing.
                    if (U != null)
                    {
                        U.Parent = theLoop;
                        _Doc.AddSerializing(this, U);
                    }
                }
                Parts = NextLine();
            }
        }

        /// <summary>
        /// Writes one loop as NAME, ID and its units, in the layout that ReadLoop reads back. Inner
        /// lines get one more tab than the START/END pair.
        /// </summary>
        private void WriteLoop(Loop L, string Indent)
        {
            _SW.WriteLine(Indent + "START LOOP");
            _SW.WriteLine(Indent + "\tNAME " + L.Name);
            _SW.WriteLine(Indent + "\tID " + L.Id.ToString());
            WriteLoopUnits(L.LoopUnits, Indent + "\t");
            _SW.WriteLine(Indent + "END LOOP");
        }

        /// <summary>
        /// Loops are written in collection order. ReadLoops depends on that order because it
        /// matches each block to a loop by position, not by ID.
        /// </summary>
        private void WriteLoops(EBLObjectCollection<Loop> Loops, string Indent)
        {
            _SW.WriteLine(Indent + "START LOOPS");
            foreach (Loop L in Loops)
            {
                WriteLoop(L, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END LOOPS");
        }

        /// <summary>
        /// Writes the same loop again inside an IOM block, this time with its IOMatrixBoards
        /// instead of its units. NAME and ID are repeated, so ReadIOM sets them a second time.
        /// </summary>
        private void WriteIOM(Loop L, string Indent)
        {
            _SW.WriteLine(Indent + "START IOM");
            _SW.WriteLine(Indent + "\tNAME " + L.Name);
            _SW.WriteLine(Indent + "\tID " + L.Id.ToString());
            WriteIOMatrixBoards(((Loop)L).IOMatrixBoards, Indent + "\t");
            _SW.WriteLine(Indent + "END IOM");
        }

        /// <summary>
        /// Writes one IOM block per loop in collection order, so the IOMS section lines up with the
        /// LOOPS section loop by loop.
        /// </summary>
        private void WriteIOMS(EBLObjectCollection<Loop> Loops, string Indent)
        {
            _SW.WriteLine(Indent + "START IOMS");
            foreach (Loop L in Loops)
            {             
                this.WriteIOM(L, Indent + "\t");               
            }
            _SW.WriteLine(Indent + "END IOMS");
        }

        /// <summary>
        /// Fills an existing Loop rather than creating one. Only the NAME, ID and LOOPUNITS entries
        /// are acted on.
        /// </summary>
        private void ReadLoop(Loop L)
        {
            string Name = string.Empty;
            uint Id = 0;
            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "LOOP"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    L.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref Id, Parts);
                    L.Id = Id;
                }
                else if (Parts[0] == "START" && Parts[1] == "LOOPUNITS")
                {
                    ReadLoopUnits(L.LoopUnits, L);
                }
                Parts = NextLine();
            }
        }

        /// <summary>
        /// Each line read here is treated as a START LOOP line without being checked, and the i-th
        /// block is read into Loops[i]. For example, the third block updates Loops[2]. The
        /// collection must already hold at least as many loops as the section has blocks.
        /// </summary>
        private void ReadLoops(EBLObjectCollection<Loop> Loops)
        {
            int i = 0;
            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "LOOPS"))
            {
                // ReadLoop reads up to and including END LOOP. The next NextLine therefore returns
                // the following START LOOP or the END LOOPS line.
                ReadLoop(Loops[i++]);
                Parts = NextLine();
            }
        }

        /// <summary>
        /// Reads an IOM block into an existing loop. It overwrites Name and Id with the stored
        /// values and fills IOMatrixBoards, passing L as their owner.
        /// </summary>
        private void ReadIOM(Loop L)
        {
            string Name = string.Empty;
            uint Id = 0;
            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "IOM"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    L.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref Id, Parts);
                    L.Id = Id;
                }
                else if (Parts[0] == "START" && Parts[1] == "IOMATRIXBOARDS") ReadIOMatrixBoards(((Loop)L).IOMatrixBoards, L);  
                Parts = NextLine();
            }
        }

        /// <summary>
        /// Matches blocks by position like ReadLoops, so the i-th IOM block goes to Loops[i]. The
        /// IOMS section must therefore list loops in the same order as the LOOPS section.
        /// </summary>
        private void ReadIOMS(EBLObjectCollection<Loop> Loops)
        {
            int i = 0;
            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "IOMS"))
            {
                ReadIOM(Loops[i++]);
                Parts = NextLine();
            }
        }

        /// <summary>
        /// Builds a DETLine from a DETLINE block. Its alarm point is created only when a
        /// ZONELINEALARMPOINT block is present.
        /// </summary>
        private DETLine ReadDETLine()
        {
            DETLine U = new DETLine();
            bool Supervised = false;
            string[] Parts = NextLine();

            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "DETLINE"))
            {
                if (Parts[0] == "TYPE")
                {
                    // Enum.Parse is case-sensitive and throws on a name that eDETLineType does not
                    // define, which ends the whole read. The writer stores LineType.ToString(), so
                    // a value it wrote parses back.
                    U.LineType = (eDETLineType)Enum.Parse(typeof(eDETLineType), Parts[1]);
                }
                else if (Parts[0] == "ALARMWHENSHORTCIRCUIT")
                {
                    Assign(ref Supervised, Parts);
                    U.AlarmWhenShortCircuit = Supervised;
                }
                else if (Parts[0] == "START" && Parts[1] == "ZONELINEALARMPOINT")
                {
                    // The alarm point gets the DETLine as its Parent before it is read.
                    // ReadDET4580 later replaces that Parent with the DET4580 unit.
                    U.DETAlarmPoint = new ZoneLineAlarmPoint();
                    U.DETAlarmPoint.Parent = U;
                    ReadZoneLineAlarmPoint(U.DETAlarmPoint);
                }
                Parts = NextLine();
            }
            return U;
        }

        /// <summary>
        /// Writes TYPE and ALARMWHENSHORTCIRCUIT first. A line of type NONE is written without its
        /// alarm point, so reading it back does not assign DETAlarmPoint.
        /// </summary>
        private void WriteDETLine(DETLine D, string Indent)
        {
            _SW.WriteLine(Indent + "START DETLINE");
            _SW.WriteLine(Indent + "\tTYPE " + D.LineType.ToString());
            _SW.WriteLine(Indent + "\tALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit.ToString());
            if (D.LineType != eDETLineType.NONE)
            {
                WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END DETLINE");
        }

        /// <summary>
        /// Builds a DET4580 whose DETLINE blocks fill its DETLines array in order. The constructor
        /// receives an empty name, zero ID and _CurrentControlUnit, and the NAME and ID lines then
        /// overwrite the first two.
        /// </summary>
        private DET4580 ReadDET4580()
        {
            DET4580 U = new DET4580("", 0, _CurrentControlUnit);
            string Name = string.Empty;
            uint Id = 0;
            int i = 0;
            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "DET4580"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    U.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref Id, Parts);
                    U.Id = Id;
                }
                else if (Parts[0] == "START" && Parts[1] == "DETLINE")
                {
                    // DETLINE blocks fill DETLines in file order, and each one gets its position
                    // as Id. For example, the third block becomes DETLines[2] with Id 2. The array
                    // size comes from the constructor, so the file must not contain more DETLINE
                    // blocks than the array has slots.
                    U.DETLines[i] = ReadDETLine();
                    U.DETLines[i].Id = (uint)i;
                    // The alarm point is re-parented from its DETLine to the DET4580 unit. The
                    // null check skips any line whose DETAlarmPoint is null.
                    if (U.DETLines[i].DETAlarmPoint != null) U.DETLines[i].DETAlarmPoint.Parent = U;
                    i++;
                }
                Parts = NextLine();
            }
            return U;
        }

        /// <summary>
        /// Writes every DETLine in array order, which ReadDET4580 relies on when it assigns Ids by
        /// position.
        /// </summary>
        private void WriteDET4580(DET4580 D, string Indent)
        {
            _SW.WriteLine(Indent + "START DET4580");
            _SW.WriteLine(Indent + "\tNAME " + D.Name);
            _SW.WriteLine(Indent + "\tID " + D.Id.ToString());
            foreach (DETLine DL in D.DETLines)
            {
                WriteDETLine(DL, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END DET4580");
        }

        /// <summary>
        /// Builds an RE4581, which holds NAME, ID and one OUTPUTS block. The constructor receives
        /// an empty name, zero ID and _CurrentControlUnit before the stored values overwrite the
        /// first two.
        /// </summary>
        private RE4581 ReadRE4581()
        {
            RE4581 U = new RE4581("", 0, _CurrentControlUnit);
            string Name = string.Empty;
            uint Id = 0;
            string[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "RE4581"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    U.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref Id, Parts);
                    U.Id = Id;
                }
                else if (Parts[0] == "START" && Parts[1] == "OUTPUTS")
                {
                    // CreateOutputs runs first so that U.Outputs exists for ReadOutputs to fill.
                    U.CreateOutputs();
                    ReadOutputs(U.Outputs);
                }
                Parts = NextLine();
            }
            return U;
        }

        /// <summary>
        /// Writes NAME, ID and the outputs in the layout that ReadRE4581 expects.
        /// </summary>
        private void WriteRE4581(RE4581 R, string Indent)
        {
            _SW.WriteLine(Indent + "START RE4581");
            _SW.WriteLine(Indent + "\tNAME " + R.Name);
            _SW.WriteLine(Indent + "\tID " + R.Id.ToString());
            WriteOutputs(R.Outputs, Indent + "\t");
            _SW.WriteLine(Indent + "END RE4581");
        }

        #endregion
    }
}
