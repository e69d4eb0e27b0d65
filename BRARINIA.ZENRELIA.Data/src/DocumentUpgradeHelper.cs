/*
 * Migrates a loaded fire-alarm configuration document in place, from an older file version to the
 * current one. Upgrade is the entry point. It first renumbers some area algorithms, then jumps
 * into a switch at the document's old version and falls through with goto case, so each step from
 * that version onward runs in ascending order. Each UpgradeToNNN step either appends default
 * algorithms to doc.Algorithms or walks control units, loops, loop units, boards and outputs to
 * reset or fill in settings. Steps change the document directly, and a later step can overwrite
 * what an earlier one set, so their order is part of the result.
 */
using System;


using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.DotNetResources;
using System.Linq;

namespace BRARINIA.ZENRELIA.Data
{
    public class DocumentUpgradeHelper
    {
        /// <summary>
        /// Appends two ClassicAlgorithm entries with ids 19 and 20. Both use the same display names
        /// but differ in one numeric argument and in which set of doc.Constants thresholds
        /// (prewarning, alarm, heavy alarm, sample interval) they take.
        /// </summary>
        public static void AddClassicAlgorithms_110(IDocument doc)
        {
            doc.Algorithms.Add(new ClassicAlgorithm(ResManager.DefaultNameAlgorithmClassic, ResManager.DefaultNameAlgorithmClassicShort,
                19, doc.FireAlarmSystem, 75, doc.Constants.DefaultAlgorithmValue_ION_2300_Prewarning, doc.Constants.DefaultAlgorithmValue_ION_2300_Alarm,
                doc.Constants.DefaultAlgorithmValue_ION_2300_HeavyAlarm, doc.Constants.DefaultAlgorithmValue_ION_2300_SampleInterval));
            doc.Algorithms.Add(new ClassicAlgorithm(ResManager.DefaultNameAlgorithmClassic, ResManager.DefaultNameAlgorithmClassicShort,
                20, doc.FireAlarmSystem, 76, doc.Constants.DefaultAlgorithmValue_OPT_2304_Prewarning, doc.Constants.DefaultAlgorithmValue_OPT_2304_Alarm,
                doc.Constants.DefaultAlgorithmValue_OPT_2304_HeavyAlarm, doc.Constants.DefaultAlgorithmValue_OPT_2304_SampleInterval));
        }

        /// <summary>
        /// Gives every control unit one selection entry for each control unit in the document,
        /// itself included. With 3 control units this creates 9 entries, 3 under each unit.
        /// </summary>
        public static void AddSelectiveAlarmPresentation_110(IDocument doc)
        {
            foreach (ControlUnit ctrlUnit in doc.ControlUnits)
            {
                foreach (ControlUnit ctrlUnit2 in doc.ControlUnits)
                {
                    AlarmPresentationSelectedControlUnit sctrlUnit = new AlarmPresentationSelectedControlUnit(ctrlUnit2);
                    // Parent is set to the owning collection before the entry is added, so the
                    // entry already points at its container when Add runs.
                    sctrlUnit.Parent = ctrlUnit.SelectiveAlarmPresentationControlUnits;
                    ctrlUnit.SelectiveAlarmPresentationControlUnits.Add(sctrlUnit);
                }
            }
        }

        /// <summary>
        /// Assigns a freshly generated Guid, so each upgraded document gets its own site
        /// identifier.
        /// </summary>
        public static void AddGuid_110(IDocument doc)
        {
            doc.SiteIdentifier = Guid.NewGuid();
        }

        /// <summary>
        /// Visits every loop unit of every loop of every control unit and resets each
        /// MIO3361ForFanControl to the enhanced fan-control defaults.
        /// </summary>
        public static void UpgradeEnhancedFanControl_110(IDocument doc)
        {
            foreach (ControlUnit cu in doc.ControlUnits)
            {
                // find fan control
                foreach (Loop l in cu.Loops)
                {
                    foreach (LoopUnit lu in l.LoopUnits)
                    {
                        if (lu is MIO3361ForFanControl)
                        {
                            MIO3361ForFanControl fc = lu as MIO3361ForFanControl;

                            fc.Activation = true;
                            // Fixed fault detection time of 30, written unconditionally, so any
                            // earlier value is replaced.
                            fc.FaultDetectionTime = 30;

                            // Only Outputs[1], the second output, is reconfigured. It gets the
                            // ventilation type, is activated, and takes the first entry of
                            // doc.OutputSignalPeriods as its signal period.
                            fc.Outputs[1].Name = ResManager.FANCONTROL_OutputNameRe1;
                            fc.Outputs[1].Type = Output.TypeVentilation;
                            fc.Outputs[1].Activation = true;
                            fc.Outputs[1].SignalPeriod = doc.OutputSignalPeriods[0];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the system-wide pre-warning flag onto each control unit, so after this step all
        /// units match the fire alarm system setting.
        /// </summary>
        public static void UpgradePrewarning(IDocument doc)
        {
            foreach (ControlUnit cu in doc.ControlUnits)
            {
                cu.UsePreWarning = doc.FireAlarmSystem.UsePreWarning;
            }
        }

        public static void RemoveEmptyTextRecords(IDocument doc)
        {
        }

        /// <summary>
        /// Works in two passes, and the order is required. The first pass allocates a system-global
        /// id for every FanControl on fan-control IO matrix boards. The second pass copies those
        /// ids onto each MIO3361ForFanControl through its FanControl reference, so it reads values
        /// the first pass has just written.
        /// </summary>
        public static void UpgradeGlobalFanControlId_200(IDocument doc)
        {
            foreach (ControlUnit cu in doc.ControlUnits)
            {
                foreach (Loop l in cu.Loops)
                {
                    foreach (IOMatrixBoard iomb in l.IOMatrixBoards)
                    {
                        if (iomb.BoardType == IOMatrixBoard.eBoardType.FanControl)
                        {
                            // The board's Device is cast to the fan-control board type only after
                            // BoardType confirms it is a fan-control board.
                            IOMatrixBoardFanControl iomfc = iomb.Device as IOMatrixBoardFanControl;
                            foreach (FanControl fc in iomfc.FanControls)
                            {
                                // Ids come from DocumentG3.AllocateSystemGlobalFanControlId, so
                                // each fan control gets the next id in allocation order.
                                fc.SystemGlobalFanControlId = (doc as DocumentG3).AllocateSystemGlobalFanControlId();
                            }
                        }
                    }
                }
            }

            foreach (ControlUnit cu in doc.ControlUnits)
            {
                foreach (Loop l in cu.Loops)
                {
                    foreach (LoopUnit lu in l.LoopUnits)
                    {
                        if (lu is MIO3361ForFanControl)
                        {
                            (lu as MIO3361ForFanControl).FanControlSystemGlobalId =
                                (lu as MIO3361ForFanControl).FanControl.SystemGlobalFanControlId;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends eight area algorithms with ids 21 to 28. Ids 21 to 25 share one numeric argument
        /// and cover the names Normal, Clean, SmokeSteam, CookingWelding and Heater. Ids 26 to 28
        /// share another and reuse the first three names.
        /// </summary>
        public static void AddAreaAlgorithms_200(IDocument doc)
        {
            // Algorithms for in air detecing units
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAreaAlgorithmNormal, "",
                21, doc.FireAlarmSystem, 78, 4));
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAreaAlgorithmClean, "",
                22, doc.FireAlarmSystem, 78, 4));
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAreaAlgorithmSmokeSteam, "",
                23, doc.FireAlarmSystem, 78, 4));
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAreaAlgorithmCookingWelding, "",
                24, doc.FireAlarmSystem, 78, 4));
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAreaAlgorithmHeater, "",
                25, doc.FireAlarmSystem, 78, 4));

            // Algorithms for in-duct detectors
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAreaAlgorithmNormal, "",
                26, doc.FireAlarmSystem, 79, 4));
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAreaAlgorithmClean, "",
                27, doc.FireAlarmSystem, 79, 4));
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAreaAlgorithmSmokeSteam, "",
                28, doc.FireAlarmSystem, 79, 4));
        }

        /// <summary>
        /// For the four siren/beacon unit types ASI3377, ASB3378, ASB3379 and ASI4477, exchanges
        /// the medium- and low-priority outputs.
        /// </summary>
        public static void UpgradePriorityOutputs_200(IDocument doc)
        {
            foreach (ControlUnit cu in doc.ControlUnits)
            {
                // find siren
                foreach (Loop l in cu.Loops)
                {
                    foreach (LoopUnit lu in l.LoopUnits)
                    {
                        // ASI/ASB found?
                        if (lu is ASI3377)
                        {
                            // Classic three-step swap: keep the medium output, move low into
                            // medium, then put the kept value into low. The else-if chain makes
                            // sure each unit is swapped exactly once.
                            var mpo = (lu as ASI3377).MediumPriorityOutput;
                            (lu as ASI3377).MediumPriorityOutput = (lu as ASI3377).LowPriorityOutput;
                            (lu as ASI3377).LowPriorityOutput = mpo;
                        }
                        else if (lu is ASB3378)
                        {
                            var mpo = (lu as ASB3378).MediumPriorityOutput;
                            (lu as ASB3378).MediumPriorityOutput = (lu as ASB3378).LowPriorityOutput;
                            (lu as ASB3378).LowPriorityOutput = mpo;
                        }
                        else if (lu is ASB3379)
                        {
                            var mpo = (lu as ASB3379).MediumPriorityOutput;
                            (lu as ASB3379).MediumPriorityOutput = (lu as ASB3379).LowPriorityOutput;
                            (lu as ASB3379).LowPriorityOutput = mpo;
                        }
                        else if (lu is ASI4477)
                        {
                            var mpo = (lu as ASI4477).MediumPriorityOutput;
                            (lu as ASI4477).MediumPriorityOutput = (lu as ASI4477).LowPriorityOutput;
                            (lu as ASI4477).LowPriorityOutput = mpo;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Step for version 100 documents: only adds the site identifier.
        /// </summary>
        public static void UpgradeTo102(IDocument doc)
        {
            AddGuid_110(doc);
        }

        /// <summary>
        /// Step for version 102 documents. Algorithms are added first, then selective presentation
        /// entries, then fan-control defaults, then pre-warning flags are copied.
        /// </summary>
        public static void UpgradeTo110(IDocument doc)
        {
            AddClassicAlgorithms_110(doc);
            AddSelectiveAlarmPresentation_110(doc);
            UpgradeEnhancedFanControl_110(doc);
            UpgradePrewarning(doc);
        }

        /// <summary>
        /// Renumbers voltage outputs within each control unit from 0 in enumeration order. The
        /// counter restarts for each unit, so a unit with three outputs ends with ids 0, 1 and 2
        /// whatever they were before.
        /// </summary>
        static void FixS0S3Id(IDocument doc)
        {
            foreach (ControlUnit cu in doc.ControlUnits)
            {
                uint i = 0;
                foreach (Output o in cu.VoltageOutputs)
                {
                    o.Id = i;
                    i++;
                }
            }
        }

        /// <summary>
        /// Step for version 110 documents. Fan-control ids are allocated first, then area
        /// algorithms 21 to 28 are appended, then priority outputs are swapped.
        /// </summary>
        public static void UpgradeTo200(IDocument doc)
        {
            UpgradeGlobalFanControlId_200(doc);
            AddAreaAlgorithms_200(doc);
            UpgradePriorityOutputs_200(doc);
        }

        public static void UpgradeTo210(IDocument doc)
        {
        }

        public static void UpgradeTo220(IDocument doc)
        {
        }

        /// <summary>
        /// Migrates user records that can access EBL and whose password is exactly "0" to the
        /// six-character "000000". Any other password is left unchanged.
        /// </summary>
        public static void UpgradeTo230(IDocument doc)
        {
            foreach (UserData ud in doc.FireAlarmSystem.UserDataList)
            {
                if (ud.AccessEBL && ud.Password == "0")
                {
                    ud.Password = "000000";
                }
            }
        }

        /// <summary>
        /// For algorithms whose LoopUnitType is 96, moves ids 21 to 25 up by 8, to 29 to 33.
        /// Example: id 24 becomes 32. This keeps the name order used by AddAreaAlgorithms_200 (21
        /// Normal through 25 Heater) and UpgradeTo240 (29 Normal through 33 Heater). Other ids and
        /// other loop unit types are left alone.
        /// </summary>
        private static void Update4400iAlgorithms(IDocument doc)
        {
            foreach (Algorithm alg in doc.Algorithms)
            {
                if (alg.LoopUnitType == 96)
                {
                    if (alg.Id == 21)
                    {
                        alg.Id = 29;
                    }
                    else if (alg.Id == 24)
                    {
                        alg.Id = 32;
                    }
                    else if (alg.Id == 25)
                    {
                        alg.Id = 33;
                    }
                    else if (alg.Id == 23)
                    {
                        alg.Id = 31;
                    }
                    else if (alg.Id == 22)
                    {
                        alg.Id = 30;
                    }                    
                }
            }
        }
        /// <summary>
        /// Applies all upgrade steps from fromversion onward. Example: fromversion 240 runs
        /// UpgradeTo250, 260, 280, 2110, 300, 310, 340 and 350, in that order. An unlisted version,
        /// including 350, matches default and only gets the algorithm renumbering.
        /// </summary>
        public static void Upgrade(IDocument doc, int fromversion)
        {
            #region Update 4400i Algorithm
            // Runs before the switch and so for every version, including ones that fall to
            // default. The algorithms that UpgradeTo240 adds later in the same call already have
            // ids 29 to 33, so they are not touched.
            Update4400iAlgorithms(doc); 
            #endregion

            switch (fromversion)
            {
                case 100:
                    UpgradeTo102(doc);
                    goto case 102;
                case 102:
                    UpgradeTo110(doc);
                    goto case 110;
                case 110:
                    UpgradeTo200(doc);
                    goto case 200;
                case 200:
                    UpgradeTo210(doc);
                    goto case 210;
                case 210:
                    UpgradeTo220(doc);
                    goto case 220;
                case 220:
                    UpgradeTo230(doc);
                    goto case 230;
                case 230:
                    UpgradeTo240(doc);
                    goto case 240;
                case 240:
                    UpgradeTo250(doc);
                    goto case 250;
                case 250:
                    UpgradeTo260(doc);
                    goto case 260;
                case 260:
                    UpgradeTo280(doc);
                    goto case 280;
                // Versions 280, 290 and 2100 share one entry point and all continue with
                // UpgradeTo2110.
                case 280:
                case 290:
                case 2100:// upgrade 2100 is identical to 290
                    UpgradeTo2110(doc);
                    goto case 2110;
                case 2110:
                    UpgradeTo300(doc);
                    goto case 300;
                case 300:
                    UpgradeTo310(doc);
                    goto case 310;
                // Versions 310, 320 and 330 share one entry point, so none of them runs
                // UpgradeTo310 again.
                case 310:
                case 320:
                case 330:
                    UpgradeTo340(doc);
                    goto case 340;
                case 340:
                    UpgradeTo350(doc);
                    // The final step jumps to default, which just ends the switch.
                    goto default;
                default:
                    break;
            }
        }

        /// <summary>
        /// Appends six algorithms, ids 51 to 53 and 48 to 50, in two groups that differ in one
        /// numeric argument. Then it adjusts the first voltage output of an EBLOneControlUnit.
        /// </summary>
        private static void UpgradeTo350(IDocument doc)
        {
            // Select D3 - Automatic reset algorithm Category 1
            doc.Algorithms.Add(new Algorithm("Category A1(R)", "", 51, 
                doc.FireAlarmSystem, 119, 4));

            // Select E3 - Class A2S alarm verification algorithm
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAlgorithmClassA2S, "", 52,
                doc.FireAlarmSystem, 119, 4));

            // Select E4 - Class B alarm verification algorithm
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAlgorithmClassBS, "", 53,
                doc.FireAlarmSystem, 119, 4));

            // Add algorithms for ZNS17 UL
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAreaAlgorithmNormal, "", 48, 
                doc.FireAlarmSystem, 121, 4));
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAreaAlgorithmClean, "", 49, 
                doc.FireAlarmSystem, 121, 4));
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAreaAlgorithmSmokeSteam, "", 50, 
                doc.FireAlarmSystem, 121, 4));

            // The length check keeps the index from failing on a document with no control units.
            // Only the first control unit is inspected.
            if (doc.ControlUnits.Length > 0)
            {
                if(doc.ControlUnits[0] is EBLOneControlUnit)
                {
                    // Sets the first voltage output's id to 1. Documents coming from 260 or
                    // earlier also pass through FixS0S3Id, which set it to 0, but this step runs
                    // later, so 1 is the final value.
                    doc.ControlUnits[0].VoltageOutputs[0].Id = 1;
                }
            }
        }

        /// <summary>
        /// Appends eight algorithms with ids 40 to 47 that all share one numeric argument: five
        /// area-detection names, then the A1(R), A2S and B class names.
        /// </summary>
        private static void UpgradeTo340(IDocument doc)
        {
            // Add algorithms for LZU-231 AWDs
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAreaAlgorithmNormal, "", 40, 
                doc.FireAlarmSystem, 117, 4));
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAreaAlgorithmClean, "", 41, 
                doc.FireAlarmSystem, 117, 4));
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAreaAlgorithmSmokeSteam, "", 42, 
                doc.FireAlarmSystem, 117, 4));
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAreaAlgorithmCookingWelding, "", 43, 
                doc.FireAlarmSystem, 117, 4));
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAreaAlgorithmHeater, "", 44, 
                doc.FireAlarmSystem, 117, 4));

            doc.Algorithms.Add(new Algorithm("Category A1(R)", "", 45, 
                doc.FireAlarmSystem, 117, 4));
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAlgorithmClassA2S, "", 46, 
                doc.FireAlarmSystem, 117, 4));
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAlgorithmClassBS, "", 47, 
                doc.FireAlarmSystem, 117, 4));
        }

        /// <summary>
        /// Resets the system network setting to NetworkType.None. Whatever value was there before
        /// is discarded.
        /// </summary>
        private static void UpgradeTo300(IDocument doc)
        {
            doc.FireAlarmSystem.Network = NetworkType.None;
        }

        /// <summary>
        /// Null output groups are replaced first. Then, for every DET4580 expansion board, each DET
        /// line that is not switched off and has an alarm point adds that point to doc.Zones.
        /// </summary>
        private static void UpgradeTo310(IDocument doc)
        {
            AssignNullOutputGroups(doc);
            foreach (var ctrl in doc.ControlUnits)
            {
                foreach (var expBoard in ctrl.ExpansionBoards)
                {
                    if (expBoard is DET4580)
                    {
                        foreach (var line in (expBoard as DET4580).DETLines)
                        {
                            if ((line.LineType != Types.eDETLineType.Off) && (line.DETAlarmPoint != null))
                            {
                                doc.Zones.Add(line.DETAlarmPoint);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces null output-group references with OutputGroup.None on outputs and on
        /// output-group sub-panels of 5054 general control panels. It then points every output
        /// group's Parent at the fire alarm system.
        /// </summary>
        public static void AssignNullOutputGroups(IDocument doc)
        {
            foreach (var o in doc.Outputs)
            {
                if (o.Group == null)
                {
                    o.Group = OutputGroup.None;
                }
            }
            foreach (var cu in doc.ControlUnits)
            {
                foreach (var dp in cu.DisplayUnits)
                {
                    if (dp is DisplayUnit5054GeneralControlPanel)
                    {
                        var d5054 = (dp as DisplayUnit5054GeneralControlPanel);
                        foreach (DU5054SubPanel sp in d5054.SubPanels)
                        {
                            if (sp.Type == eSubPanel.OutputGroup)
                            {
                                // The null test reads SubPanelOutputGroup but the fix writes
                                // SubPanelObject. Only sub-panels of type OutputGroup are changed.
                                if (sp.SubPanelOutputGroup == null)
                                {
                                    sp.SubPanelObject = OutputGroup.None;
                                }
                            }
                        }
                    }
                }
                // Same handling as the loop above, applied to the second display-unit collection.
                foreach (var dp in cu.DisplayUnits2)
                {
                    if (dp is DisplayUnit5054GeneralControlPanel)
                    {
                        var d5054 = (dp as DisplayUnit5054GeneralControlPanel);
                        foreach (DU5054SubPanel sp in d5054.SubPanels)
                        {
                            if (sp.Type == eSubPanel.OutputGroup)
                            {
                                if (sp.SubPanelOutputGroup == null)
                                {
                                    sp.SubPanelObject = OutputGroup.None;
                                }
                            }
                        }
                    }
                }
            }

            foreach(var og in doc.OutputGroups)
            {
                og.Parent = doc.FireAlarmSystem;
            }

        }


        /// <summary>
        /// For each control unit, selects its DET4580 expansion boards and adds every alarm point
        /// they return to doc.Zones. A board that returns null adds nothing.
        /// </summary>
        private static void UpgradeTo2110(IDocument doc)
        {
            foreach (var ctrlUnit in doc.ControlUnits)
            {
                var expBoards = from b in ctrlUnit.ExpansionBoards.Items
                                where (b is DET4580)
                                select b;
                foreach (var expBoard in expBoards)
                {
                    var alarmPoints = (expBoard as ExpansionBoard).GetAlarmPoints();
                    if (alarmPoints != null)
                    {
                        foreach (var alarmPoint in alarmPoints)
                        {
                            doc.Zones.Add(alarmPoint);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs only for DocumentG3 documents; for any other document type this step changes
        /// nothing. It adds the algorithms through DocumentG3 and then converts fan phase fault
        /// inputs.
        /// </summary>
        private static void UpgradeTo260(IDocument doc)
        {
            var docG3 = (doc as DocumentG3);
            if (docG3 != null)
            {
                docG3.AddAlgorithms2_6_0();
                UpdateFanPhaseInputFaults(docG3);
            }
        }

        /// <summary>
        /// Step for version 240 documents: only fixes the input ids on MIO4461 units.
        /// </summary>
        private static void UpgradeTo250(IDocument doc)
        {
            AssignIDsOn4461(doc);
        }

        /// <summary>
        /// Voltage outputs are renumbered first, then general fire inputs are reset, then voltage
        /// limits are capped.
        /// </summary>
        private static void UpgradeTo280(IDocument doc)
        {
            FixS0S3Id(doc);
            UpgradeGeneralFireInputs(doc);
            UpgradeMaxOutputVoltage(doc);
        }

        /// <summary>
        /// Caps MinVoltage by parent type: 15000 for both outputs of an SU24464, 19000 for a
        /// G3ControlUnitWithMB5012, and 20000 for another G3ControlUnit. Example: 24000 under an
        /// MB5012 unit becomes 19000, while 18000 stays as it is.
        /// </summary>
        private static void UpgradeMaxOutputVoltage(IDocument doc)
        {
            foreach (var o in doc.Outputs)
            {
                if (o.Parent is SU24464)
                {
                    SU24464 su = o.Parent as SU24464;
                    // Both outputs of the SU24464 are capped, not just the current one. Running
                    // this again for the unit's other output changes nothing more.
                    if (su.Outputs[0].MinVoltage > 15000)
                    {
                        su.Outputs[0].MinVoltage = 15000;
                    }
                    if (su.Outputs[1].MinVoltage > 15000)
                    {
                        su.Outputs[1].MinVoltage = 15000;
                    }
                }
                else if (o.Parent is G3ControlUnitWithMB5012)
                {
                    // Non-supervised outputs give null from the cast and are skipped.
                    SupervisedVoltageOutput suvo = o as SupervisedVoltageOutput;
                    if (suvo != null)
                    {
                        if (suvo.MinVoltage > 19000)
                        {
                            suvo.MinVoltage = 19000;
                        }
                    }
                }
                else if (o.Parent is G3ControlUnit)
                {
                    SupervisedVoltageOutput suvo = o as SupervisedVoltageOutput;
                    if (suvo != null)
                    {
                        if (suvo.MinVoltage > 20000)
                        {
                            suvo.MinVoltage = 20000;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For alarm points whose parent input has type id 7, sets the alert, disable and
        /// two-unit-dependent time channels to doc.AlwaysOff and marks the alarm source as
        /// Internal. Alarm points without a parent input are skipped.
        /// </summary>
        private static void UpgradeGeneralFireInputs(IDocument doc)
        {
            foreach (AlarmPoint ig in doc.AlarmPoints)
            {
                Input Parent = ig.ParentInput;
                if (Parent != null)
                {
                    if (Parent.Type.Id == 7)
                    {
                        ig.AlertAnnunciationTimeChannel = doc.AlwaysOff;
                        ig.DisableTimeChannel = doc.AlwaysOff;
                        ig.TwoUnitDependentTimeChannel = doc.AlwaysOff;
                        ig.AlarmSource = Types.eAlarmSource.Internal;
                    }
                }
            }
        }

        /// <summary>
        /// Each input with type id 33 gets the 2.6 fan-phase-fault type and a new fault object. The
        /// object is named with a running counter, so the first match is "Fan phase fault 0" and
        /// the second is "Fan phase fault 1". The object becomes the input's trigger and is added
        /// to doc.FanPhaseFaults.
        /// </summary>
        private static void UpdateFanPhaseInputFaults(DocumentG3 doc)
        {
            int count = 0;
            foreach (Input i in doc.Inputs)
            {
                if (i.Type.Id == 33)
                {
                    i.Type = Application.Instance.InputTypeFanPhaseFault_2_6;
                    string name = string.Format("Fan phase fault {0}", count++);
                    EBLObject fanPhaseFault = EBLObjectFactory.Instance.CreateFanPhaseFaultInput(name, 0, i);
                    if (i.Trigger != null)
                    {
                        FanControl fc = i.Trigger.Tag as FanControl;
                        MIO4461ForFanControl mfc = doc.FindMIOWithFanControl(i.ParentControlUnit, fc) as MIO4461ForFanControl;
                        if (mfc != null)
                        {
                            mfc.FanPhaseFault = fanPhaseFault;
                        }
                    }
                    i.Trigger = fanPhaseFault;
                    doc.FanPhaseFaults.Add(fanPhaseFault);
                }
            }
        }

        /// <summary>
        /// Sets the ids of the first three inputs on each MIO4461 loop unit to 0, 1 and 2, matching
        /// their positions.
        /// </summary>
        private static void AssignIDsOn4461(IDocument doc)
        {
            foreach (ControlUnit cu in doc.ControlUnits)
            {
                foreach (Loop l in cu.Loops.Items)
                {
                    foreach (LoopUnit lu in l.LoopUnits)
                    {
                        MIO4461 mio = lu as MIO4461;
                        if (mio != null)
                        {
                            mio.Inputs[0].Id = 0;
                            mio.Inputs[1].Id = 1;
                            mio.Inputs[2].Id = 2;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Upgrade to ZENRELIA 2.4.0
        /// </summary>
        /// <param name="doc"></param>
        public static void UpgradeTo240(IDocument doc)
        {
            // Area algorithms with ids 29 to 33 and numeric argument 96. These are the ids that
            // Update4400iAlgorithms moves older 21 to 25 entries to.
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAreaAlgorithmNormal, "", 29, 
                doc.FireAlarmSystem, 96, 4));
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAreaAlgorithmClean, "", 30, 
                doc.FireAlarmSystem, 96, 4));
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAreaAlgorithmSmokeSteam, "", 31, 
                doc.FireAlarmSystem, 96, 4));
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAreaAlgorithmCookingWelding, "", 32, 
                doc.FireAlarmSystem, 96, 4));
            doc.Algorithms.Add(new Algorithm(Resources.DefaultNameAreaAlgorithmHeater, "", 33, 
                doc.FireAlarmSystem, 96, 4));

            // Add the 4300 protection algorithms
            doc.Algorithms.Add(new DiffFixedAlgorithm(Resources.DefaultNameAlgorithmClassA1, Resources.DefaultNameAlgorithmClassA1Short, 34,
                doc.FireAlarmSystem, 96, doc.Constants.DefaultAlgorithmValue_ClassA1_4300_PreWarning, doc.Constants.DefaultAlgorithmValue_ClassA1_4300_Alarm,
                doc.Constants.DefaultAlgorithmValue_ClassA1_4300_HeavyAlarm, 0, doc.Constants.DefaultAlgorithmValue_ClassA1_4300_DeltaValueForStepDown,
                doc.Constants.DefaultAlgorithmValue_ClassA1_4300_StepDown));

            // Ids 34 to 36 hold the class A1, A2S and B algorithms, filled from the 4300 defaults
            // in doc.Constants. Only the A1 entry also gets step-down values.
            doc.Algorithms.Add(new FixedAlgorithm(Resources.DefaultNameAlgorithmClassA2S, Resources.DefaultNameAlgorithmClassA2SShort, 35,
                doc.FireAlarmSystem, 96, doc.Constants.DefaultAlgorithmValue_ClassA2_4300_PreWarning, doc.Constants.DefaultAlgorithmValue_ClassA2_4300_Alarm,
                doc.Constants.DefaultAlgorithmValue_ClassA2_4300_HeavyAlarm));

            doc.Algorithms.Add(new FixedAlgorithm(Resources.DefaultNameAlgorithmClassBS, Resources.DefaultNameAlgorithmClassBSShort, 36,
                doc.FireAlarmSystem, 96, doc.Constants.DefaultAlgorithmValue_ClassB_4300_PreWarning, doc.Constants.DefaultAlgorithmValue_ClassB_4300_Alarm,
                doc.Constants.DefaultAlgorithmValue_ClassB_4300_HeavyAlarm));

            // 4300 requires 64 zone groups
            while (doc.ZoneGroups.Count < 64)
            {
                // Each new group's id is the collection size before it is added, and its name is
                // formatted with id + 1. Example: with 60 existing groups, ids 60 to 63 are added,
                // named with 61 to 64. With 64 or more groups, nothing is added.
                ZoneGroup zoneGroup = new ZoneGroup();
                zoneGroup.Id = (uint)doc.ZoneGroups.Count;
                zoneGroup.Name = String.Format(Resources.ZoneGroupX, zoneGroup.Id + 1);
                doc.ZoneGroups.Add(zoneGroup);
            }
        }
    }
}
