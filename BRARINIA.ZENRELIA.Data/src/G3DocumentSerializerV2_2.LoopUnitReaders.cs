/*
 * Builds loop units from a line-based text stream, with one private reader per unit type, each
 * returning its populated unit as a LoopUnit. Every reader creates a new unit and pulls token
 * arrays with NextLine, branching on the first token until input ends, a line has no tokens, or
 * CheckEnd matches that type's end tag. Scalar keywords go through the overloaded Assign helpers
 * and are copied into the unit. A START line passes a nested block to a shared reader (alarm
 * points, algorithm data, outputs, inputs) that fills collections the unit already owns.
 * Unrecognised keywords are skipped without error.
 */
using BRARINIA.ZENRELIA.Data.Units;
using System;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Tasks;
using Types = BRARINIA.ZENRELIA.Types;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_2 : IDocumentSerializer
    {
        /// <summary>
        /// Reads a <see cref="ADB2330"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadADB2330()
        {
            // Assign writes into these locals by ref, and each branch copies the result into the
            // unit at once, so a keyword absent from the block leaves that unit property as the
            // constructor set it, not as these initial values.
            string newName = string.Empty;
            uint newId = 0;
            bool newUseExternalLine = false;

            ADB2330 Unit = new ADB2330();
            // Reading stops at the first of three cases: NextLine returns null, a line has no
            // tokens, or CheckEnd matches the tag "ADB2330". The matching end line is taken from
            // the stream here and not dispatched, so the caller's next NextLine sees the line
            // after the block.
            for (string[] existingArgument = NextLine(); existingArgument != null && existingArgument.Length > 0 && !CheckEnd(existingArgument, "ADB2330"); existingArgument = NextLine())
            {
                // C# string equality is ordinal and case-sensitive, so a line starting with "name"
                // or " NAME" matches no branch and is silently ignored.
                if (existingArgument[0] == "NAME")
                {
                    Assign(ref newName, existingArgument);
                    Unit.Name = newName;
                }
                else if (existingArgument[0] == "ID")
                {
                    Assign(ref newId, existingArgument);
                    Unit.Id = newId;
                }
                else if (existingArgument[0] == "START")
                {
                    // Only ALARMPOINTS counts as a nested block for this type; a START line naming
                    // anything else is ignored, and that block's lines then reach this loop one at
                    // a time, where a NAME or ID among them would overwrite the unit's values.
                    if (existingArgument[1] == "ALARMPOINTS")
                    {
                        // ReadAlarmPoints gets only the collection, not the unit, so the owner
                        // link is set afterwards by walking the same collection and assigning
                        // Parent to each point.
                        ReadAlarmPoints(Unit.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in Unit.GetAlarmPoints())
                            alarmPoint.Parent = Unit;
                    }
                }
                else if (existingArgument[0] == "EXTLED")
                {
                    // The EXTLED flag is the only extra setting this type reads; its bool local
                    // starts false but only reaches the unit when the keyword appears.
                    Assign(ref newUseExternalLine, existingArgument);
                    Unit.UseExternalLine = newUseExternalLine;
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads a <see cref="ION2300"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadION2300()
        {
            string newName = string.Empty;
            uint newId = 0;


            // ION2300 follows the ADB2330 pattern but also accepts an ALGORITHMDATALIST block; it
            // has no EXTLED keyword.
            ION2300 Unit = new ION2300();
            // The loop ends on the tag "ION2300"; the same null and empty-line exits apply.
            for (string[] existingArgument = NextLine(); existingArgument != null && existingArgument.Length > 0 && !CheckEnd(existingArgument, "ION2300"); existingArgument = NextLine())
            {
                if (existingArgument[0] == "NAME")
                {
                    Assign(ref newName, existingArgument);
                    Unit.Name = newName;
                }
                else if (existingArgument[0] == "ID")
                {
                    Assign(ref newId, existingArgument);
                    Unit.Id = newId;
                }
                else if (existingArgument[0] == "START")
                {
                    if (existingArgument[1] == "ALARMPOINTS")
                    {
                        // Points are filled first and parented second, so every point added by
                        // ReadAlarmPoints, including any the collection held before, ends up with
                        // this unit as Parent.
                        ReadAlarmPoints(Unit.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in Unit.GetAlarmPoints())
                            alarmPoint.Parent = Unit;
                    }
                    else if (existingArgument[1] == "ALGORITHMDATALIST")
                    {
                        // The unit's existing AlgorithmData object is wrapped in a one-element
                        // array because ReadAlgorithmDataList takes an array, so the nested reader
                        // fills that object in place. The two numbers are passed through unchanged
                        // and differ per type: 3 and 75 here, 3 and 76 for OPT2304, 1 and 3 for
                        // AHD3308.
                        ReadAlgorithmDataList(new[] { Unit.AlgorithmData }, 3, 75);
                    }
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads a <see cref="OPT2304"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadOPT2304()
        {
            string newName = string.Empty;
            uint newId = 0;


            OPT2304 Unit = new OPT2304();
            // OPT2304 blocks end on the tag "OPT2304" and accept the same keywords and nested
            // blocks as ION2300.
            for (string[] existingArgument = NextLine(); existingArgument != null && existingArgument.Length > 0 && !CheckEnd(existingArgument, "OPT2304"); existingArgument = NextLine())
            {
                if (existingArgument[0] == "NAME")
                {
                    Assign(ref newName, existingArgument);
                    Unit.Name = newName;
                }
                else if (existingArgument[0] == "ID")
                {
                    Assign(ref newId, existingArgument);
                    Unit.Id = newId;
                }
                else if (existingArgument[0] == "START")
                {
                    if (existingArgument[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(Unit.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in Unit.GetAlarmPoints())
                            alarmPoint.Parent = Unit;
                    }
                    else if (existingArgument[1] == "ALGORITHMDATALIST")
                    {
                        // Only the second numeric argument differs from the ION2300 call: 76
                        // instead of 75.
                        ReadAlgorithmDataList(new[] { Unit.AlgorithmData }, 3, 76);
                    }
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads a <see cref="AHD3308"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadAHD3308()
        {
            string newName = string.Empty;
            uint newId = 0;


            AHD3308 Unit = new AHD3308();
            // AHD3308 blocks end on the tag "AHD3308" and accept NAME, ID and the two nested
            // blocks.
            for (string[] existingArgument = NextLine(); existingArgument != null && existingArgument.Length > 0 && !CheckEnd(existingArgument, "AHD3308"); existingArgument = NextLine())
            {
                if (existingArgument[0] == "NAME")
                {
                    Assign(ref newName, existingArgument);
                    Unit.Name = newName;
                }
                else if (existingArgument[0] == "ID")
                {
                    Assign(ref newId, existingArgument);
                    Unit.Id = newId;
                }
                else if (existingArgument[0] == "START")
                {
                    if (existingArgument[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(Unit.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in Unit.GetAlarmPoints())
                            alarmPoint.Parent = Unit;
                    }
                    else if (existingArgument[1] == "ALGORITHMDATALIST")
                    {
                        // This type passes 1 and 3 to ReadAlgorithmDataList, and the data object
                        // is again filled in place through a one-element array.
                        ReadAlgorithmDataList(new[] { Unit.AlgorithmData }, 1, 3);
                    }
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads a <see cref="AHD2340_2341"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadAHD2340_2341()
        {
            string newName = string.Empty;
            uint newId = 0;

            AHD2340_2341 Unit = new AHD2340_2341();
            // The end tag includes the underscore, "AHD2340_2341", exactly as the class name is
            // written; only alarm points are read as a nested block.
            for (string[] existingArgument = NextLine(); existingArgument != null && existingArgument.Length > 0 && !CheckEnd(existingArgument, "AHD2340_2341"); existingArgument = NextLine())
            {
                if (existingArgument[0] == "NAME")
                {
                    Assign(ref newName, existingArgument);
                    Unit.Name = newName;
                }
                else if (existingArgument[0] == "ID")
                {
                    Assign(ref newId, existingArgument);
                    Unit.Id = newId;
                }
                else if (existingArgument[0] == "START")
                {
                    if (existingArgument[1] == "ALARMPOINTS")
                    {
                        // As in the other detector readers, parenting happens after the whole
                        // block is read, so it does not matter in which order points appear in the
                        // file.
                        ReadAlarmPoints(Unit.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in Unit.GetAlarmPoints())
                            alarmPoint.Parent = Unit;
                    }
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads a <see cref="AlarmAcknowledgeFacilityControl"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadAAFC()
        {
            string newName = string.Empty;
            uint newId = 0;


            AlarmAcknowledgeFacilityControl Unit = new AlarmAcknowledgeFacilityControl();
            // The end tag here is "AAFC", shorter than the class name, so a block closed with the
            // full class name would not end this loop.
            for (string[] existingArgument = NextLine(); existingArgument != null && existingArgument.Length > 0 && !CheckEnd(existingArgument, "AAFC"); existingArgument = NextLine())
            {
                if (existingArgument[0] == "NAME")
                {
                    Assign(ref newName, existingArgument);
                    Unit.Name = newName;
                }
                else if (existingArgument[0] == "ID")
                {
                    Assign(ref newId, existingArgument);
                    Unit.Id = newId;
                }
                else if (existingArgument[0] == "TYPE")
                {
                    // Enum.Parse without an ignoreCase argument needs the name to match case
                    // exactly. An unknown name throws ArgumentException out of this reader. A
                    // numeric string such as "2" is accepted as the underlying value.
                    Unit.AAFCType = (Types.eAAFCType)Enum.Parse(typeof(Types.eAAFCType), existingArgument[1]);
                }
                else if (existingArgument[0] == "AAFZONE")
                {
                    // The ID local is reused for the zone number. Because ID is copied into
                    // Unit.Id as soon as it is read, a later AAFZONE line changes only AAFCZone
                    // and not the stored Id.
                    Assign(ref newId, existingArgument);
                    Unit.AAFCZone = newId;
                }
                else if (existingArgument[0] == "START")
                {
                    if (existingArgument[1] == "ZONEADDRESSES")
                    {
                        // The zone address block has a fixed size and no end-tag check: exactly
                        // ten lines are read as five pairs, zone first and then address, using
                        // only the first token of each line. For i = 2, the fifth and sixth lines
                        // of the block fill ZoneAddresses[2]. ZoneAddresses must already hold at
                        // least five entries.
                        for (int i = 0; i < 5; i++)
                        {
                            existingArgument = NextLine();
                            // uint.Parse throws FormatException for "abc" and OverflowException
                            // for "-1" or "4294967296", so one bad value aborts the whole read.
                            Unit.ZoneAddresses[i].Zone = uint.Parse(existingArgument[0]);

                            existingArgument = NextLine();
                            // After the tenth line, control returns to the outer loop. Whatever
                            // line closes the block then goes through the ordinary keyword
                            // dispatch rather than being consumed here.
                            Unit.ZoneAddresses[i].Address = uint.Parse(existingArgument[0]);
                        }
                    }
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads a <see cref="AMD4300"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadAMD4300()
        {
            string newName = string.Empty;
            uint newId = 0;


            AMD4300 Unit = new AMD4300();
            // AMD4300 blocks end on the tag "AMD4300"; besides alarm points, the unit carries two
            // algorithm data objects that are chosen by its Functionality.
            for (string[] existingArgument = NextLine(); existingArgument != null && existingArgument.Length > 0 && !CheckEnd(existingArgument, "AMD4300"); existingArgument = NextLine())
            {
                if (existingArgument[0] == "NAME")
                {
                    Assign(ref newName, existingArgument);
                    Unit.Name = newName;
                }
                else if (existingArgument[0] == "ID")
                {
                    Assign(ref newId, existingArgument);
                    Unit.Id = newId;
                }
                else if (existingArgument[0] == "FUNCTIONALITY")
                {
                    // Functionality is passed by ref, which C# allows only for fields and not
                    // properties, so Assign writes straight into the unit without a local.
                    Assign(ref Unit.Functionality, existingArgument);
                }
                else if (existingArgument[0] == "START")
                {
                    if (existingArgument[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(Unit.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in Unit.GetAlarmPoints())
                            alarmPoint.Parent = Unit;
                    }
                    else if (existingArgument[1] == "ALGORITHMDATALIST")
                    {
                        // The smoke and heat data are passed in that order, together with the
                        // Functionality value already read. That value is only what the file set
                        // if the FUNCTIONALITY line came before this START block; otherwise the
                        // value the unit was constructed with is used.
                        ReadAlgorithmDataListForMultiSensor(new[] { Unit.SmokeAlgorithmData, Unit.HeatAlgorithmData }
                            , Unit.Functionality);
                    }
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads a <see cref="MCP3333"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadMCP3333()
        {
            string newName = string.Empty;
            uint newId = 0;


            MCP3333 Unit = new MCP3333();
            // MCP3333 blocks end on the tag "MCP3333"; this reader differs from the plain detector
            // readers by also giving each alarm point a time channel.
            for (string[] existingArgument = NextLine(); existingArgument != null && existingArgument.Length > 0 && !CheckEnd(existingArgument, "MCP3333"); existingArgument = NextLine())
            {
                if (existingArgument[0] == "NAME")
                {
                    Assign(ref newName, existingArgument);
                    Unit.Name = newName;
                }
                else if (existingArgument[0] == "ID")
                {
                    Assign(ref newId, existingArgument);
                    Unit.Id = newId;
                }
                else if (existingArgument[0] == "START")
                {
                    if (existingArgument[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(Unit.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in Unit.GetAlarmPoints())
                        {
                            alarmPoint.Parent = Unit;
                            // Each alarm point gets the first internal time channel of the
                            // document being loaded in _Doc. _Doc.InternalTimeChannels must
                            // therefore already hold at least one entry before this block is read,
                            // and all points share that single channel object.
                            alarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                        }

                    }
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads a <see cref="MCP2333"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadMCP2333()
        {
            string newName = string.Empty;
            uint newId = 0;


            MCP2333 Unit = new MCP2333();
            // MCP2333 blocks end on the tag "MCP2333" and are handled the same way as MCP3333.
            for (string[] existingArgument = NextLine(); existingArgument != null && existingArgument.Length > 0 && !CheckEnd(existingArgument, "MCP2333"); existingArgument = NextLine())
            {
                if (existingArgument[0] == "NAME")
                {
                    Assign(ref newName, existingArgument);
                    Unit.Name = newName;
                }
                else if (existingArgument[0] == "ID")
                {
                    Assign(ref newId, existingArgument);
                    Unit.Id = newId;
                }
                else if (existingArgument[0] == "START")
                {
                    if (existingArgument[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(Unit.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in Unit.GetAlarmPoints())
                        {
                            alarmPoint.Parent = Unit;
                            // The same time channel entry is assigned here, so MCP2333 points also
                            // depend on _Doc being set up before loop units are read.
                            alarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                        }
                    }
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads a <see cref="MCP4433"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadMCP4333()
        {
            string newName = string.Empty;
            uint newId = 0;


            // The unit created is an MCP4433, while both the method name and the end tag below use
            // the spelling "MCP4333".
            MCP4433 Unit = new MCP4433();
            // The loop ends only on the tag "MCP4333", so the file must close this unit's block
            // with that exact spelling.
            for (string[] existingArgument = NextLine(); existingArgument != null && existingArgument.Length > 0 && !CheckEnd(existingArgument, "MCP4333"); existingArgument = NextLine())
            {
                if (existingArgument[0] == "NAME")
                {
                    Assign(ref newName, existingArgument);
                    Unit.Name = newName;
                }
                else if (existingArgument[0] == "ID")
                {
                    Assign(ref newId, existingArgument);
                    Unit.Id = newId;
                }
                else if (existingArgument[0] == "SEQUENCENUMBER")
                {
                    // SEQUENCENUMBER reuses the ID local. Each value is copied into its own
                    // property immediately, so ID and SEQUENCENUMBER lines may come in either
                    // order.
                    Assign(ref newId, existingArgument);
                    Unit.SequenceNumber = newId;
                }
                else if (existingArgument[0] == "START")
                {
                    if (existingArgument[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(Unit.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in Unit.GetAlarmPoints())
                        {
                            alarmPoint.Parent = Unit;
                            // Points read into this unit also get the document's first internal
                            // time channel, with the same precondition on _Doc as the other MCP
                            // readers.
                            alarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                        }
                    }
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads a <see cref="ZI12821"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadZI12821()
        {
            string newName = string.Empty;
            uint newId = 0;


            ZI12821 Unit = new ZI12821();
            // ZI12821 blocks end on the tag "ZI12821" and support NAME, ID and an ALARMPOINTS
            // block only.
            for (string[] existingArgument = NextLine(); existingArgument != null && existingArgument.Length > 0 && !CheckEnd(existingArgument, "ZI12821"); existingArgument = NextLine())
            {
                if (existingArgument[0] == "NAME")
                {
                    Assign(ref newName, existingArgument);
                    Unit.Name = newName;
                }
                else if (existingArgument[0] == "ID")
                {
                    Assign(ref newId, existingArgument);
                    Unit.Id = newId;
                }
                else if (existingArgument[0] == "START")
                {
                    if (existingArgument[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(Unit.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in Unit.GetAlarmPoints())
                            alarmPoint.Parent = Unit;
                    }
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads a <see cref="SCI4370"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadSCI4370()
        {
            string newName = string.Empty;
            uint newId = 0;


            SCI4370 Unit = new SCI4370();
            // SCI4370 has no nested blocks: a START line is simply ignored, and the lines inside
            // that block are dispatched like top-level keywords until the "SCI4370" end tag
            // appears.
            for (string[] existingArgument = NextLine(); existingArgument != null && existingArgument.Length > 0 && !CheckEnd(existingArgument, "SCI4370"); existingArgument = NextLine())
            {
                if (existingArgument[0] == "NAME")
                {
                    Assign(ref newName, existingArgument);
                    Unit.Name = newName;
                }
                else if (existingArgument[0] == "ID")
                {
                    Assign(ref newId, existingArgument);
                    Unit.Id = newId;
                }
                else if (existingArgument[0] == "SEQUENCENUMBER")
                {
                    // The sequence number goes through the same uint local as ID and is copied
                    // immediately into SequenceNumber.
                    Assign(ref newId, existingArgument);
                    Unit.SequenceNumber = newId;
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads a <see cref="SCI4415"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadSCI4415()
        {
            string newName = string.Empty;
            uint newId = 0;


            SCI4415 Unit = new SCI4415();
            // SCI4415 blocks end on the tag "SCI4415" and accept the same three keywords as
            // SCI4370.
            for (string[] existingArgument = NextLine(); existingArgument != null && existingArgument.Length > 0 && !CheckEnd(existingArgument, "SCI4415"); existingArgument = NextLine())
            {
                if (existingArgument[0] == "NAME")
                {
                    Assign(ref newName, existingArgument);
                    Unit.Name = newName;
                }
                else if (existingArgument[0] == "ID")
                {
                    Assign(ref newId, existingArgument);
                    Unit.Id = newId;
                }
                else if (existingArgument[0] == "SEQUENCENUMBER")
                {
                    Assign(ref newId, existingArgument);
                    Unit.SequenceNumber = newId;
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads a <see cref="EPS3366"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadEPS3366()
        {
            string newName = string.Empty;
            uint newId = 0;


            EPS3366 Unit = new EPS3366();
            // EPS3366 reads only NAME and ID before its "EPS3366" end tag; every other line in the
            // block is skipped.
            for (string[] existingArgument = NextLine(); existingArgument != null && existingArgument.Length > 0 && !CheckEnd(existingArgument, "EPS3366"); existingArgument = NextLine())
            {
                if (existingArgument[0] == "NAME")
                {
                    Assign(ref newName, existingArgument);
                    Unit.Name = newName;
                }
                else if (existingArgument[0] == "ID")
                {
                    Assign(ref newId, existingArgument);
                    Unit.Id = newId;
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads a <see cref="SU1WithSCI4471"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadSU14471()
        {
            string newName = string.Empty;
            uint newId = 0;


            SU1WithSCI4471 Unit = new SU1WithSCI4471();
            // The end tag is "SU14471", which differs from the class name SU1WithSCI4471.
            for (string[] existingArgument = NextLine(); existingArgument != null && existingArgument.Length > 0 && !CheckEnd(existingArgument, "SU14471"); existingArgument = NextLine())
            {
                if (existingArgument[0] == "NAME")
                {
                    Assign(ref newName, existingArgument);
                    Unit.Name = newName;
                }
                else if (existingArgument[0] == "ID")
                {
                    Assign(ref newId, existingArgument);
                    Unit.Id = newId;
                }
                else if (existingArgument[0] == "SEQUENCENUMBER")
                {
                    Assign(ref newId, existingArgument);
                    Unit.SequenceNumber = newId;
                }
                else if (existingArgument[0] == "START")
                {
                    if (existingArgument[1] == "OUTPUTS")
                    {
                        // ReadOutputs fills the collection returned by GetOutputs. Unlike alarm
                        // points, no Parent link is set on outputs here.
                        ReadOutputs(Unit.GetOutputs());
                    }
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads a <see cref="SU23364"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadSU23364()
        {
            string newName = string.Empty;
            uint newId = 0;


            SU23364 Unit = new SU23364();
            // SU23364 blocks end on the tag "SU23364" and add the FDC keyword to the output-unit
            // pattern.
            for (string[] existingArgument = NextLine(); existingArgument != null && existingArgument.Length > 0 && !CheckEnd(existingArgument, "SU23364"); existingArgument = NextLine())
            {
                if (existingArgument[0] == "NAME")
                {
                    Assign(ref newName, existingArgument);
                    Unit.Name = newName;
                }
                else if (existingArgument[0] == "ID")
                {
                    Assign(ref newId, existingArgument);
                    Unit.Id = newId;
                }
                else if (existingArgument[0] == "FDC")
                {
                    // FireDoorClosing is passed by ref, so it is a field and receives the value
                    // directly from Assign.
                    Assign(ref Unit.FireDoorClosing, existingArgument);
                }
                else if (existingArgument[0] == "START")
                {
                    if (existingArgument[1] == "OUTPUTS")
                    {
                        ReadOutputs(Unit.GetOutputs());
                    }
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads a <see cref="ASI3377"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadASI3377()
        {
            string newName = string.Empty;
            uint newId = 0;

            ASI3377 Unit = new ASI3377();

            // The sounder readers share one pattern: three sound types parsed by name, plus an
            // OUTPUTS block.
            for (string[] existingArgument = NextLine(); existingArgument != null && existingArgument.Length > 0 && !CheckEnd(existingArgument, "ASI3377"); existingArgument = NextLine())
            {
                if (existingArgument[0] == "NAME")
                {
                    Assign(ref newName, existingArgument);
                    Unit.Name = newName;
                }
                else if (existingArgument[0] == "ID")
                {
                    Assign(ref newId, existingArgument);
                    Unit.Id = newId;
                }
                else if (existingArgument[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse needs a second token that exactly matches an eSoundType name in
                    // case; an unknown name throws ArgumentException and stops the read of the
                    // whole unit.
                    Unit.HighPrioritySoundType = (Types.eSoundType)Enum.Parse(typeof(Types.eSoundType), existingArgument[1]);
                }
                else if (existingArgument[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Unit.LowPrioritySoundType = (Types.eSoundType)Enum.Parse(typeof(Types.eSoundType), existingArgument[1]);
                }
                else if (existingArgument[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Unit.MediumPrioritySoundType = (Types.eSoundType)Enum.Parse(typeof(Types.eSoundType), existingArgument[1]);
                }
                else if (existingArgument[0] == "START")
                {
                    if (existingArgument[1] == "OUTPUTS")
                    {
                        ReadOutputs(Unit.GetOutputs());
                    }
                }

            }
            return Unit;
        }

        /// <summary>
        /// Reads a <see cref="ASI4477"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadASI4477()
        {
            string newName = string.Empty;
            uint newId = 0;

            ASI4477 Unit = new ASI4477();

            // ASI4477 adds SEQUENCENUMBER to the ASI3377 keywords and ends on the tag "ASI4477";
            // the branches test distinct keywords, so their order has no effect.
            for (string[] fline = NextLine(); fline != null && fline.Length > 0 && !CheckEnd(fline, "ASI4477"); fline = NextLine())
            {
                if (fline[0] == "NAME")
                {
                    Assign(ref newName, fline);
                    Unit.Name = newName;
                }
                else if (fline[0] == "ID")
                {
                    Assign(ref newId, fline);
                    Unit.Id = newId;
                }
                else if (fline[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    Unit.HighPrioritySoundType = (Types.eSoundType)Enum.Parse(typeof(Types.eSoundType), fline[1]);
                }
                else if (fline[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Unit.LowPrioritySoundType = (Types.eSoundType)Enum.Parse(typeof(Types.eSoundType), fline[1]);
                }
                else if (fline[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Unit.MediumPrioritySoundType = (Types.eSoundType)Enum.Parse(typeof(Types.eSoundType), fline[1]);
                }
                else if (fline[0] == "START")
                {
                    if (fline[1] == "OUTPUTS")
                    {
                        ReadOutputs(Unit.GetOutputs());
                    }
                }
                else if (fline[0] == "SEQUENCENUMBER")
                {
                    // The ID local is reused for the sequence number, which is copied into the
                    // unit before the next line is read.
                    Assign(ref newId, fline);
                    Unit.SequenceNumber = newId;
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads a <see cref="ASB3378"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadASB3378()
        {
            string newName = string.Empty;
            uint newId = 0;

            ASB3378 Unit = new ASB3378();

            // ASB3378 blocks end on the tag "ASB3378" and accept exactly the ASI3377 keyword set.
            for (string[] existingArgument = NextLine(); existingArgument != null && existingArgument.Length > 0 && !CheckEnd(existingArgument, "ASB3378"); existingArgument = NextLine())
            {
                if (existingArgument[0] == "NAME")
                {
                    Assign(ref newName, existingArgument);
                    Unit.Name = newName;
                }
                else if (existingArgument[0] == "ID")
                {
                    Assign(ref newId, existingArgument);
                    Unit.Id = newId;
                }
                else if (existingArgument[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    Unit.HighPrioritySoundType = (Types.eSoundType)Enum.Parse(typeof(Types.eSoundType), existingArgument[1]);
                }
                else if (existingArgument[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Unit.LowPrioritySoundType = (Types.eSoundType)Enum.Parse(typeof(Types.eSoundType), existingArgument[1]);
                }
                else if (existingArgument[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Unit.MediumPrioritySoundType = (Types.eSoundType)Enum.Parse(typeof(Types.eSoundType), existingArgument[1]);
                }
                else if (existingArgument[0] == "START")
                {
                    if (existingArgument[1] == "OUTPUTS")
                    {
                        ReadOutputs(Unit.GetOutputs());
                    }
                }
            }
            return Unit;
        }
        /// <summary>
        /// Reads a <see cref="ASB3379"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadASB3379()
        {
            string newName = string.Empty;
            uint newId = 0;
            bool newHighSound = false;

            ASB3379 Unit = new ASB3379();

            // ASB3379 matches ASB3378 except for the extra HIGHSOUND flag, and ends on the tag
            // "ASB3379".
            for (string[] existingArgument = NextLine(); existingArgument != null && existingArgument.Length > 0 && !CheckEnd(existingArgument, "ASB3379"); existingArgument = NextLine())
            {
                if (existingArgument[0] == "NAME")
                {
                    Assign(ref newName, existingArgument);
                    Unit.Name = newName;
                }
                else if (existingArgument[0] == "ID")
                {
                    Assign(ref newId, existingArgument);
                    Unit.Id = newId;
                }
                else if (existingArgument[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    Unit.HighPrioritySoundType = (Types.eSoundType)Enum.Parse(typeof(Types.eSoundType), existingArgument[1]);
                }
                else if (existingArgument[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Unit.LowPrioritySoundType = (Types.eSoundType)Enum.Parse(typeof(Types.eSoundType), existingArgument[1]);
                }
                else if (existingArgument[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Unit.MediumPrioritySoundType = (Types.eSoundType)Enum.Parse(typeof(Types.eSoundType), existingArgument[1]);
                }
                else if (existingArgument[0] == "START")
                {
                    if (existingArgument[1] == "OUTPUTS")
                    {
                        ReadOutputs(Unit.GetOutputs());
                    }
                }
                else if (existingArgument[0] == "HIGHSOUND")
                {
                    // The bool local starts false, so HighSoundOutput is only touched when a
                    // HIGHSOUND line is present.
                    Assign(ref newHighSound, existingArgument);
                    Unit.HighSoundOutput = newHighSound;
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads a <see cref="MIO3361"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadMIO3361()
        {
            string newName = string.Empty;
            uint newId = 0;
            bool newAlarmAtShortCircuit = false;

            MIO3361 Unit = new MIO3361();

            // MIO3361 blocks end on the tag "MIO3361" and may hold both an OUTPUTS and an INPUTS
            // block.
            for (string[] existingArgument = NextLine(); existingArgument != null && existingArgument.Length > 0 && !CheckEnd(existingArgument, "MIO3361"); existingArgument = NextLine())
            {
                if (existingArgument[0] == "NAME")
                {
                    Assign(ref newName, existingArgument);
                    Unit.Name = newName;
                }
                else if (existingArgument[0] == "ID")
                {
                    Assign(ref newId, existingArgument);
                    Unit.Id = newId;
                }
                else if (existingArgument[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    // Both short-circuit keywords share one bool local; each result is stored at
                    // once, so ALARMWHENSHORTCIRCUIT1 goes to index 0 and ALARMWHENSHORTCIRCUIT2
                    // to index 1, whatever order they appear in. AlarmAtShortCircuit must already
                    // have at least two slots.
                    Assign(ref newAlarmAtShortCircuit, existingArgument);
                    Unit.AlarmAtShortCircuit[0] = newAlarmAtShortCircuit;
                }
                else if (existingArgument[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref newAlarmAtShortCircuit, existingArgument);
                    Unit.AlarmAtShortCircuit[1] = newAlarmAtShortCircuit;
                }
                else if (existingArgument[0] == "START")
                {
                    if (existingArgument[1] == "OUTPUTS")
                    {
                        ReadOutputs(Unit.GetOutputs());
                    }
                    else if (existingArgument[1] == "INPUTS")
                    {
                        // ReadInputs fills the unit's own input collection; false is passed as its
                        // second argument, the same value the ExitLight reader uses.
                        ReadInputs(Unit.GetInputs(), false);
                    }
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads a <see cref="ExitLight"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadExitLight()
        {
            string newName = string.Empty;
            uint newId = 0;

            ExitLight Unit = new ExitLight();

            // The end tag is the upper-case "EXITLIGHT", not the class name spelling.
            for (string[] existingArgument = NextLine(); existingArgument != null && existingArgument.Length > 0 && !CheckEnd(existingArgument, "EXITLIGHT"); existingArgument = NextLine())
            {
                if (existingArgument[0] == "NAME")
                {
                    Assign(ref newName, existingArgument);
                    Unit.Name = newName;
                }
                else if (existingArgument[0] == "ID")
                {
                    Assign(ref newId, existingArgument);
                    Unit.Id = newId;
                }
                else if (existingArgument[0] == "START")
                {
                    if (existingArgument[1] == "OUTPUTS")
                    {
                        ReadOutputs(Unit.GetOutputs());
                    }
                    else if (existingArgument[1] == "INPUTS")
                    {
                        // Inputs and outputs are read as for MIO3361, using the same shared
                        // readers and the same false argument for inputs.
                        ReadInputs(Unit.GetInputs(), false);
                    }
                }
            }
            return Unit;
        }

        /// <summary>
        /// Reads a <see cref="MIO3361ForFanControl"/>.
        /// </summary>
        /// <returns>Created unit</returns>
        private LoopUnit ReadMIO3361ForFanControl()
        {
            string newName = string.Empty;
            // The single bool local serves SUPERVISED, LATCHOUTPUT, LATCHOUTPUTSTOPRELAY, ENHANCED
            // and ACTIVATION, and the uint local serves ID, FANCONTROL and FAULTDETECTIONTIME.
            // This works because each branch copies the value out before the next line is read.
            bool newBool = false;
            uint newId = 0;


            MIO3361ForFanControl Unit = new MIO3361ForFanControl();
            // The end tag is "MIO3361FORFANCONTROL", all upper case.
            for (string[] existingArgument = NextLine(); existingArgument != null && existingArgument.Length > 0 && !CheckEnd(existingArgument, "MIO3361FORFANCONTROL"); existingArgument = NextLine())
            {
                if (existingArgument[0] == "NAME")
                {
                    Assign(ref newName, existingArgument);
                    Unit.Name = newName;
                }
                else if (existingArgument[0] == "ID")
                {
                    Assign(ref newId, existingArgument);
                    Unit.Id = newId;
                }
                else if (existingArgument[0] == "SUPERVISED")
                {
                    Assign(ref newBool, existingArgument);
                    Unit.InputSupervised = newBool;
                }
                else if (existingArgument[0] == "FANCONTROL")
                {
                    Assign(ref newId, existingArgument);
                    // The uint is narrowed to ushort with a plain cast, which in C#'s default
                    // unchecked context keeps the low 16 bits: 70000 becomes 70000 − 65536 = 4464,
                    // while values up to 65535 pass through unchanged.
                    Unit.FanControlSystemGlobalId = (ushort)newId;
                }
                else if (existingArgument[0] == "LATCHOUTPUT")
                {
                    Assign(ref newBool, existingArgument);
                    Unit.OutputLatched = newBool;
                }
                else if (existingArgument[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref newBool, existingArgument);
                    Unit.OutputStopRelayLatched = newBool;
                }
                else if (existingArgument[0] == "ENHANCED")
                {
                    Assign(ref newBool, existingArgument);
                    Unit.EnhancedFanControl = newBool;
                }
                else if (existingArgument[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref newId, existingArgument);
                    // FaultDetectionTime is stored as the uint read by Assign, with no range check
                    // in this method.
                    Unit.FaultDetectionTime = newId;
                }
                else if (existingArgument[0] == "ACTIVATION")
                {
                    Assign(ref newBool, existingArgument);
                    Unit.Activation = newBool;
                }
                else if (existingArgument[0] == "START")
                {
                    // Only OUTPUTS and INPUTS are handled; any other START name hits no case, and
                    // its lines go through the outer dispatch.
                    switch (existingArgument[1])
                    {
                        case "OUTPUTS":
                            ReadOutputs(Unit.GetOutputs());
                            break;
                        case "INPUTS":
                            // The INPUTS block is skipped rather than read. The loop checks the
                            // START line itself first, then advances with NextLine until CheckEnd
                            // matches "INPUTS", leaving the unit's inputs as the constructor
                            // created them. The outer loop then resumes with the line after that
                            // end line.
                            while (!CheckEnd(existingArgument, "INPUTS"))
                                existingArgument = NextLine();
                            break;
                    }
                }
            }
            return Unit;
        }
    }
}
