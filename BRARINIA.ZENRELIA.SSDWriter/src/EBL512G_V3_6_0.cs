/*
 * Takes a configuration document's objects for one control unit and copies them into the
 * fixed-layout SSD image structures. The Arrange and Init methods collect objects into the working
 * lists, sort them and give out Ids, SSDIndex values or interlocking indexes. The Put methods then
 * read those numbers to fill expansion boards, IO matrix boards, alarm points, faults, warnings
 * and holidays. Boards store the SSDIndex of their inputs and outputs, so those indexes must be
 * assigned before the boards are written. PutAlarmPoints must run before
 * UpdatePreAlarmPointSSDIndexes, which copies the indexes it assigns. AlarmPointIndex carries the
 * next free alarm slot from one call to the next.
 */
#define DEBUG

using System;
using System.Collections.Generic;
using System.Linq;

using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using System.Diagnostics;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.SSD.V3_6_0;
using BRARINIA.ZENRELIA.Formula;
using OutputSignalPeriod = BRARINIA.ZENRELIA.Data.Units.OutputSignalPeriod;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;
using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
using Algorithm = BRARINIA.ZENRELIA.Data.Units.Algorithm;
using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
using ExpansionBoard = BRARINIA.ZENRELIA.Data.Units.ExpansionBoard;
using ExternalFault = BRARINIA.ZENRELIA.Data.Units.ExternalFault;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;
using NationalHoliday = BRARINIA.ZENRELIA.Data.Units.NationalHoliday;
using TechnicalWarning = BRARINIA.ZENRELIA.Data.Units.TechnicalWarning;

namespace BRARINIA.ZENRELIA.SSDWriter {
    public partial class EBL512G_V3_6_0 : ISSDWriter {

        /// <summary>
        ///  Must be set if the SSD image should be downloaded in the end. One might want to produce just a backup.
        /// </summary>
        public bool DownloadSSDBackup { get => _DownloadSSDBackup; set => _DownloadSSDBackup = value; }

        private EBL512G3SSD _SSD = new BRARINIA.ZENRELIA.SSD.V3_6_0.EBL512G3SSD(0);      // create the ssd image (used for the MMI and the zip files)

        private bool _DownloadSSDBackup = true;           // must be set if the SSD image should be downloaded in the end. One might want to produce just a backup.

        protected ushort[] _AccessCodes = new ushort[] { 0xFE00, 0x0001, 0x0730, 0xFFFF, 0x0601, 0x05F0, 0xFFFF, 0xFFFF, 0x1DFF };

        // Some global arrays for sorting purposes
        protected List<Input> Inputs;
        protected List<Output> Outputs;
        protected List<Algorithm> Algorithms;
        protected List<AlarmPoint> AlarmPoints;
        protected List<AlarmPoint> PreAlarmPoints;
        protected List<ExternalFault> ExternalFaults;
        protected List<TechnicalWarning> TechnicalWarnings;
        protected List<OutputSignalPeriod> OutputSignalPeriods;
        protected List<InternalTimeChannel> InternalTimeChannels;
        protected List<ExternalTimeChannel> ExternalTimeChannels;
        protected List<InterlockingCombination> InterlockingCombinations;
        protected List<EBLObject> FanPhaseFaults;
        protected List<OutputGroup> OutputGroups;
        /// <summary>
        /// These three lists are created at declaration, while the lists above are created in the
        /// constructor.
        /// </summary>
        protected List<EBLObject> _AllTechnicalWarnings = new List<EBLObject>();
        protected List<EBLObject> _AllExternalFaults = new List<EBLObject>();
        protected List<EBLObject> _AllTimeChannels = new List<EBLObject>();

        protected ControlUnit _ControlUnit;
        protected IDocument _Document;

        /// <summary>
        /// This is the running slot number for alarm points. It starts at the default 0 and keeps
        /// growing with each PutAlarmPoints call, because nothing shown resets it.
        /// </summary>
        protected int AlarmPointIndex;

        protected List<DETLine> _AlarmFromCUInputs;

        public EBL512G_V3_6_0() {
            Inputs = new List<Input>();
            Outputs = new List<Output>();
            Algorithms = new List<Algorithm>();
            AlarmPoints = new List<AlarmPoint>();
            PreAlarmPoints = new List<AlarmPoint>();
            ExternalFaults = new List<ExternalFault>();
            TechnicalWarnings = new List<TechnicalWarning>();
            OutputSignalPeriods = new List<OutputSignalPeriod>();
            InternalTimeChannels = new List<InternalTimeChannel>();
            ExternalTimeChannels = new List<ExternalTimeChannel>();
            InterlockingCombinations = new List<InterlockingCombination>();
            FanPhaseFaults = new List<EBLObject>();
            OutputGroups = new List<OutputGroup>();
        }

        /// <summary>
        /// Appends the combinations to the list without clearing it, then sorts them by area and
        /// point. When renumbering is requested, each combination gets a 0-based index in sorted
        /// order, and its selected input and output, where present, get the same index. For
        /// example, three combinations become 0, 1 and 2.
        /// </summary>
        public void ArrangeInterlockingCombinations(IDocument Doc, EBLObjectCollection<InterlockingCombination> ICC, bool fRenumberInterlockingId) {
            InterlockingCombinations.AddRange(ICC.Items);
            InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());

            if (fRenumberInterlockingId) {
                UInt16 interlockingIndex = 0;
                foreach (InterlockingCombination combination in InterlockingCombinations) {
                    combination.InterlockingIndex = interlockingIndex;
                    if (combination.SelectedInput != null)
                        combination.SelectedInput.InterlockingIndex = interlockingIndex;
                    if (combination.SelectedOutput != null)
                        combination.SelectedOutput.InterlockingIndex = interlockingIndex;
                    interlockingIndex++;
                }
            }
        }

        /// <summary>
        /// Keeps only the fan phase faults that belong to this control unit. It sorts them with
        /// their default ordering and then overwrites each Id with 1, 2, 3 and so on in that order.
        /// </summary>
        public void ArrangeFanPhaseFaults(IDocument Doc, ControlUnit cu) {
            foreach (EBLObject o in Doc.FanPhaseFaults)
                if (o.ParentControlUnit == cu)
                    FanPhaseFaults.Add(o);

            FanPhaseFaults.Sort();

            uint FanPhaseFaultId = 1;


            foreach (EBLObject o in FanPhaseFaults) {
                o.Id = FanPhaseFaultId++;
            }

        }

        /// <summary>
        /// Sorts all output groups and renumbers them from 1, then copies timing settings from
        /// general control panel sub-panels onto their groups. The sub-panel lookup compares
        /// against the renumbered Ids, so the renumbering must come first.
        /// </summary>
        public void ArrangeOutputGroups(IDocument doc) {
            OutputGroups.AddRange(doc.OutputGroups);
            OutputGroups.Sort();

            void ArrangeDisplayUnits(DisplayUnitCollection dus) {
                foreach (EBLObject o in dus) {
                    if (o is DisplayUnit5054GeneralControlPanel du) {
                        foreach (DU5054SubPanel sp in du.SubPanels) {
                            // Only sub-panels of the OutputGroup type that point at a real group
                            // are used; NoOutputGroupId marks a sub-panel with no group assigned.
                            if (sp.Type == eSubPanel.OutputGroup && sp.SubPanelOutputGroup.Id != OutputGroup.NoOutputGroupId) {
                                OutputGroup thegroup = doc.OutputGroups.FirstOrDefault(gr => gr.Id == sp.SubPanelOutputGroup.Id);
                                // The sub-panel holds minutes and the group holds seconds, so a
                                // value of 3 becomes 180. AcknowledgeTime on the next line is
                                // copied without conversion.
                                thegroup.InvestigationTime = sp.InvestigationTime * 60; //conver from minutes to seconds
                                thegroup.AcknowledgeTime = sp.AcknowledgeTime;
                            }
                        }
                    }
                }
            }

            UInt32 OutputGroupId = 1;
            foreach (OutputGroup o in OutputGroups)
                o.Id = OutputGroupId++;


            // Both display unit collections of every control unit are scanned, so a group named by
            // panels in either collection gets their times. If several sub-panels name the same
            // group, the last one visited wins.
            foreach (ControlUnit cu in doc.ControlUnits) {
                ArrangeDisplayUnits(cu.DisplayUnits);
                ArrangeDisplayUnits(cu.DisplayUnits2);
            }
        }

        /// <summary>
        /// Replaces the list contents, sorts the channels and numbers them upward from the
        /// document's MinExternalTimeChannelId. For example, a minimum of 5 gives 5, 6 and 7 for
        /// three channels. _Document must already be set, because it is read here.
        /// </summary>
        public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL) {
            UInt32 ETCId = 0;

            ExternalTimeChannels.Clear();
            ExternalTimeChannels.AddRange(TCL);
            ExternalTimeChannels.Sort();

            foreach (ExternalTimeChannel TC in ExternalTimeChannels) {
                TC.Id = _Document.Constants.MinExternalTimeChannelId + ETCId++;
            }

        }

        /// <summary>
        /// Appends the document's external faults that belong to CU, keeping document order. It
        /// then numbers every entry in EFS with a 0-based SSDIndex, including entries that were
        /// already in the list.
        /// </summary>
        public void InitExternalFaults(IDocument Doc, ControlUnit CU, List<ExternalFault> EFS) {
            foreach (ExternalFault EF in Doc.ExternalFaults) {
                if (EF.ParentControlUnit == CU) {
                    EFS.Add(EF);
                }
            }

            int i = 0;

            foreach (ExternalFault EF in EFS) {
                EF.SSDIndex = i++;
            }
        }

        /// <summary>
        /// Works the same way as InitExternalFaults, but for technical warnings: it filters by
        /// parent control unit, appends, and gives 0-based SSDIndex values by list position.
        /// </summary>
        public void InitTechnicalWarnings(IDocument Doc, ControlUnit CU, List<TechnicalWarning> TWS) {
            foreach (TechnicalWarning TW in Doc.TechnicalWarnings) {
                if (TW.ParentControlUnit == CU) {
                    TWS.Add(TW);
                }
            }

            int i = 0;

            foreach (TechnicalWarning TW in TWS) {
                TW.SSDIndex = i++;
            }
        }

        /// <summary>
        /// Numbers MLAR loop units separately within each loop of every control unit, so each
        /// loop's numbering restarts at 1.
        /// </summary>
        public void InitMLAR(IDocument Doc) {

            foreach (ControlUnit cu in Doc.ControlUnits) {
                foreach (Loop lp in cu.Loops) {
                    List<IShortCircuitIsolator> lpUnits = new List<IShortCircuitIsolator>();
                    foreach (LoopUnit lpUnit in lp.LoopUnits) {
                        if (lpUnit.MLAR && lpUnit is IShortCircuitIsolator isolator) {
                            lpUnits.Add(isolator);
                        }
                    }

                    // MLAR ids are 1-based per loop in SequenceNumber order; units that are not
                    // IShortCircuitIsolator are not included here.
                    lpUnits = lpUnits.OrderBy(x => x.SequenceNumber).ToList();

                    // After the ordering above, the isolator with the lowest SequenceNumber gets
                    // MLARId 1 and the next gets 2. The cast back to LoopUnit is valid because
                    // every item came from lp.LoopUnits.
                    int i = 1;
                    foreach (IShortCircuitIsolator lpUnit in lpUnits) {
                        (lpUnit as LoopUnit).MLARId = i++;
                    }

                }
            }


        }

        /// <summary>
        /// Takes no action on its argument, so the diagnostic messages built by callers are
        /// formatted and then dropped.
        /// </summary>
        private void Debug(Object o) {
        }

        /* Compute checksum on arr[] of lenght Length */

        public ushort ComputeChecksum(byte[] D, int StartIndex, int Length) {
            // The CRC covers Length bytes of D starting at StartIndex.
            ushort theChecksum = Tools.CRC16(D, StartIndex, Length);

            // The {0:X4} format writes the checksum as four uppercase hex digits, so 0x00A1 is
            // shown as 00A1.
            Debug(String.Format("Computed checksum: {0:X4}", theChecksum));

            return theChecksum;
        }


        /// <summary>
        /// Month and day are always written. A recurring holiday only sets Recurring and leaves
        /// Year as it was. A one-off holiday keeps only the last two digits of its year (Year %
        /// 100), and its Recurring flag is left as it was.
        /// </summary>
        protected void PutNationalHoliday(NationalHoliday N, ref BRARINIA.ZENRELIA.SSD.V3_6_0.NationalHoliday h) {
            h.Month = (UInt16)N.Date.Month;         // 2 bytes
            h.Day = (UInt16)N.Date.Day;             // 2 bytes

            if (N.Recurring) {
                h.Recurring = true;
            } else {
                h.Year = (UInt16)(N.Date.Year % 100);       // 2 bytes
            }
        }

        /// <summary>
        /// Writes holidays into the array by position, so the array must have at least as many
        /// slots as L has entries. Slots past L.Length are left unchanged.
        /// </summary>
        public void PutNationalHolidays(NationalHoliday[] L, ref BRARINIA.ZENRELIA.SSD.V3_6_0.NationalHoliday[] holidays) {
            UInt32 i = 0;
            foreach (NationalHoliday H in L) {
                PutNationalHoliday(H, ref holidays[i++]);
            }
        }


        /// <summary>
        /// A line of type NONE only gets InputType 0, and its other fields are left as they were.
        /// Any other type writes its alarm point index, so DETAlarmPoint must be set and its
        /// SSDIndex already assigned.
        /// </summary>
        protected void PutDETLine(DETLine D, ref BRARINIA.ZENRELIA.SSD.V3_6_0.ZoneLineInput ssd) {
            if (D.LineType != eDETLineType.NONE) {
                // The four supported line types map to codes 1 to 4. A type that is neither NONE
                // nor one of these four still writes the alarm point fields but leaves InputType
                // unchanged.
                switch (D.LineType) {
                    case eDETLineType.CL_2W: ssd.InputType = 1; break;
                    case eDETLineType.CL_4W: ssd.InputType = 2; break;
                    case eDETLineType.IS_CL_2W: ssd.InputType = 3; break;
                    case eDETLineType.IS_CL_4W: ssd.InputType = 4; break;
                }

                // The alarm point's SSDIndex is stored, not its Id, so PutAlarmPoints must already
                // have run for this alarm point.
                ssd.AlarmPoint = (UInt32)D.DETAlarmPoint.SSDIndex;
                ssd.AlarmWhenShortCircuit = D.AlarmWhenShortCircuit;
                ssd.Delayed = D.DETAlarmPoint.Delayed;
            } else {
                ssd.InputType = 0;
            }
        }



        protected void PutDET4580(DET4580 D, ref BRARINIA.ZENRELIA.SSD.V3_6_0.ExpansionBoard ssd) {
            ssd.Address = (UInt16)D.Id;
            ssd.NMASTLoop = 0;
            ssd.Type = (UInt16)BRARINIA.ZENRELIA.Types.eExpansionBoardType.DPIO;
            PutDETLine(D.DETLines[0], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1);
            PutDETLine(D.DETLines[1], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2);
            PutDETLine(D.DETLines[2], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3);
            PutDETLine(D.DETLines[3], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4);
            PutDETLine(D.DETLines[4], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5);
            PutDETLine(D.DETLines[5], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6);
            PutDETLine(D.DETLines[6], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7);
            PutDETLine(D.DETLines[7], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8);

        }

        /// <summary>
        /// Copies the SSDIndex of exactly eight outputs into board slots 0 to 7, so R.Outputs must
        /// hold at least eight entries.
        /// </summary>
        protected void PutRE4581(RE4581 R, ref BRARINIA.ZENRELIA.SSD.V3_6_0.ExpansionBoard ssd) {
            ssd.Address = (UInt16)R.Id;
            ssd.NMASTLoop = 0;
            ssd.Type = 2;
            for (int i = 0; i < 8; i++) {
                ssd._ExpansionBoard.ExpansionBoard4581.Outputs[i] = (UInt16)R.Outputs[i].SSDIndex;
            }
        }

        /// <summary>
        /// Uses a fixed layout. Inputs 0 to 4 go to Input1 to Input5, outputs 0 and 1 go to the two
        /// voltage outputs, and output 2 goes to the relay output.
        /// </summary>
        protected void PutGFBP4583(GFBP4583 R, ref BRARINIA.ZENRELIA.SSD.V3_6_0.ExpansionBoard ssd) {
            ssd.Address = (UInt16)R.Id;
            ssd.NMASTLoop = 0;
            ssd.Type = (UInt16)BRARINIA.ZENRELIA.Types.eExpansionBoardType.GFBP;
            ssd._ExpansionBoard._ExpansionBoard4583.Input1 = (UInt16)R.Inputs[0].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input2 = (UInt16)R.Inputs[1].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input3 = (UInt16)R.Inputs[2].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input4 = (UInt16)R.Inputs[3].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input5 = (UInt16)R.Inputs[4].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.VoltageOutput1 = (UInt16)R.Outputs[0].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.VoltageOutput2 = (UInt16)R.Outputs[1].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.RelayOutput = (UInt16)R.Outputs[2].SSDIndex;
        }

        /// <summary>
        /// The slot counter only moves forward for the three known board types. Boards of any other
        /// type take no slot, so the written boards stay packed at the start of the array.
        /// </summary>
        public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, ref BRARINIA.ZENRELIA.SSD.V3_6_0.ExpansionBoard[] ssd) {
            int i = 0;
            foreach (ExpansionBoard B in Boards) {
                if (B is DET4580) {
                    PutDET4580(B as DET4580, ref ssd[i++]);
                } else if (B is RE4581) {
                    PutRE4581(B as RE4581, ref ssd[i++]);
                } else if (B is GFBP4583) {
                    PutGFBP4583(B as GFBP4583, ref ssd[i++]);
                }
            }
        }

        public void PutIOMatrixBoards(ControlUnit CU, ref BRARINIA.ZENRELIA.SSD.V3_6_0.ExpansionBoard[] ssd) {
            // IO matrix boards are placed after the control unit's own expansion boards. For
            // example, with 3 expansion boards the first IO matrix board goes into slot 3 and the
            // next into slot 4, following loop order and then board order.
            int i = CU.ExpansionBoards.Count;	// offset in array, where the IOMatrix boards start

            foreach (Loop L in CU.Loops) {
                foreach (IOMatrixBoard B in L.IOMatrixBoards) {
                    PutIOMatrixBoard(B, ref ssd[i++]);
                }
            }
        }

        /// <summary>
        /// Unlike control unit boards, IO matrix boards record the Id of their parent loop in
        /// NMASTLoop. The body is chosen by BoardType; any type other than Generic or FanControl is
        /// handled as zone control.
        /// </summary>
        public void PutIOMatrixBoard(IOMatrixBoard B, ref BRARINIA.ZENRELIA.SSD.V3_6_0.ExpansionBoard ssd) {
            ssd.Type = IOMatrixBoardTypeToSSDType(B);
            ssd.Address = (UInt16)B.Id;
            ssd.NMASTLoop = (UInt16)B.Parent.Id;

            if (B.BoardType == IOMatrixBoard.eBoardType.Generic) {
                IOMatrixBoardGeneric theDevice = (IOMatrixBoardGeneric)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;
                for (int i = 0; i < theDevice.Outputs.Count; i++) {
                    // Slots are indexed by each output's Id rather than its position in the list.
                    // An output with Id 7 fills slot 7 even if it is the first item, and slots
                    // without a matching output keep their earlier values.
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Outputs[theDevice.Outputs[i].Id] = (UInt16)theDevice.Outputs[i].SSDIndex;
                }
                for (int i = 0; i < theDevice.Inputs.Count; i++) {
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Inputs[theDevice.Inputs[i].Id] = (UInt16)theDevice.Inputs[i].SSDIndex;
                }
                return;
            }

            if (B.BoardType == IOMatrixBoard.eBoardType.FanControl) {
                IOMatrixBoardFanControl theDevice = (IOMatrixBoardFanControl)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                for (int i = 0; i < theDevice.FanControls.Count; i++) {
                    // Each fan slot, chosen by the fan control's Id, holds the system-wide fan
                    // control id rather than an SSDIndex.
                    ssd._ExpansionBoard._ExpansionBoard4582FanControl.Fans[theDevice.FanControls[i].Id] = theDevice.FanControls[i].SystemGlobalFanControlId;
                }
                return;
            }

            /* ZONE CONTROL */
            IOMatrixBoardZoneControl theZoneControlDevice = (IOMatrixBoardZoneControl)B.Device;
            ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
            // Exactly 16 zones are copied, so the zone control device must provide at least 16
            // entries.
            for (int i = 0; i < 16; i++) {
                ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[i] = (UInt16)theZoneControlDevice.Zones[i];
            }
        }

        /// <summary>
        /// Translates BoardType into the board type code stored in the image, using the same
        /// three-way choice as PutIOMatrixBoard so that the type and layout agree.
        /// </summary>
        protected UInt16 IOMatrixBoardTypeToSSDType(IOMatrixBoard B) {
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic) {
                return (UInt16)BRARINIA.ZENRELIA.Types.eExpansionBoardType.IOM_G;
            }

            if (B.BoardType == IOMatrixBoard.eBoardType.FanControl) {
                return (UInt16)BRARINIA.ZENRELIA.Types.eExpansionBoardType.IOM_F;
            }

            return (UInt16)BRARINIA.ZENRELIA.Types.eExpansionBoardType.IOM_Z;
        }

        /// <summary>
        /// Stores one byte per control unit at index CU. Values of 30 or more are ignored without
        /// any error, and Type is cut down to its low byte by the cast.
        /// </summary>
        public void SetControlUnitType(UInt32 CU, ref byte[] arr, int Type) {

            // Make sure that the control unit is valid
            if (CU < 30) {
                arr[CU] = (byte)Type;
            }
        }

        /// <summary>
        /// Copies the alarm point settings field by field. HausAlarm is always written as false,
        /// and each time channel reference becomes its Id, or 0 when no channel is linked.
        /// </summary>
        protected void PutAlarmPoint(AlarmPoint theAlarmPoint, ref BRARINIA.ZENRELIA.SSD.V3_6_0.AlarmPoint SSDAP, StringConverter theStringConverter) {
            SSDAP.Address = theAlarmPoint.Address;
            SSDAP.Zone = theAlarmPoint.Zone;
            SSDAP.UsedAsFireDoorClosing = theAlarmPoint.UsedForFireDoorClosing;
            SSDAP.Delayed = theAlarmPoint.Delayed;
            SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
            SSDAP.HausAlarm = false;
            SSDAP.AlarmSource = (UInt16)theAlarmPoint.AlarmSource;
            SSDAP.AbortDelayOnHeat = theAlarmPoint.AbortDelayOnHeat;

            if (theAlarmPoint.DisableTimeChannel != null)
                SSDAP.DisableTimeChannel = theAlarmPoint.DisableTimeChannel.Id;
            else
                SSDAP.DisableTimeChannel = 0;

            if (theAlarmPoint.AlertAnnunciationTimeChannel != null)
                SSDAP.AlertAnnunciation = theAlarmPoint.AlertAnnunciationTimeChannel.Id;
            else
                SSDAP.AlertAnnunciation = 0;

            if (theAlarmPoint.TwoUnitDependentTimeChannel != null)
                SSDAP.DependentTimeChannel = (UInt16)theAlarmPoint.TwoUnitDependentTimeChannel.Id;
            else
                SSDAP.DependentTimeChannel = 0;

            // The free text goes through PutString in the same way as the fault and warning texts
            // below.
            PutString(theStringConverter, theAlarmPoint.FreeText, ref SSDAP.Text, 40, true);
        }

        /// <summary>
        /// Alarm points spill over from the first array into the second. For example, if ssdaps has
        /// 1000 slots, index 1003 is written to ssdaps2[3]. The index is saved in SSDIndex before
        /// writing, so later lookups refer to the same combined position.
        /// </summary>
        public void PutAlarmPoints(StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.V3_6_0.AlarmPoint[] ssdaps, ref BRARINIA.ZENRELIA.SSD.V3_6_0.AlarmPoint[] ssdaps2) {
            foreach (AlarmPoint AP in AlarmPoints) {

                // Put the SSD index
                AP.SSDIndex = AlarmPointIndex;

                if (AlarmPointIndex < ssdaps.Length)
                    PutAlarmPoint(AP, ref ssdaps[AlarmPointIndex], theStringConverter);
                else
                    PutAlarmPoint(AP, ref ssdaps2[AlarmPointIndex - ssdaps.Length], theStringConverter);

                AlarmPointIndex++;
            }
        }

        /// <summary>
        /// Each pre-alarm point takes the SSDIndex of the first alarm point with the same zone and
        /// address. A pre-alarm point with no match keeps its earlier SSDIndex. This must run after
        /// PutAlarmPoints, which assigns the indexes being copied.
        /// </summary>
        protected void UpdatePreAlarmPointSSDIndexes(List<AlarmPoint> PreAPS) {
            foreach (AlarmPoint PreAP in PreAPS) {
                AlarmPoint thePreAP = null;
                foreach (AlarmPoint AP in AlarmPoints) {
                    if ((PreAP.Zone == AP.Zone) && (PreAP.Address == AP.Address)) {
                        thePreAP = AP;
                        break;
                    }
                }
                if (thePreAP != null)
                    PreAP.SSDIndex = thePreAP.SSDIndex;
            }
        }

        /// <summary>
        /// Entries are written by list position, while FaultNumber is the fault's Id plus one, so
        /// Id 0 is stored as fault number 1. The array needs at least as many slots as the list has
        /// faults.
        /// </summary>
        public void PutExternalFaults(List<ExternalFault> ExternalFaults, StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.V3_6_0.ExternalFault[] ssdfaults) {
            uint i = 0;

            foreach (ExternalFault EF in ExternalFaults) {
                ssdfaults[i].FaultNumber = (UInt16)(EF.Id + 1);
                PutString(theStringConverter, EF.Text, ref ssdfaults[i].Text, 40, true);
                i++;
            }
        }

        /// <summary>
        /// Follows the same pattern as PutExternalFaults. The number is Id plus one, slots are
        /// filled by list position, and the three display flags are copied without change.
        /// </summary>
        public void PutTechnicalWarnings(List<TechnicalWarning> TechnicalWarnings, StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.V3_6_0.TechnicalWarning[] ssdtw) {
            uint i = 0;

            foreach (TechnicalWarning TechnicalWarnning in TechnicalWarnings) {
                ssdtw[i].TechnicalWarningNumber = (UInt16)(TechnicalWarnning.Id + 1);
                PutString(theStringConverter, TechnicalWarnning.Text, ref ssdtw[i].Text, 40, true);
                ssdtw[i].DisplayOnMainScreen = TechnicalWarnning.DisplayOnMainScreen;
                ssdtw[i].Latched = TechnicalWarnning.Latched;
                ssdtw[i].Buzzer = TechnicalWarnning.Buzzer;
                i++;
            }
        }
    }
}
