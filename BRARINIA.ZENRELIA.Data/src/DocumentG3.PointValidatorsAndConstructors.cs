/*
 * Validates additions and replacements of I/O matrix boards, expansion boards and alarm points
 * against the document-wide lists and the limits in Constants, throwing UserErrorException at the
 * first rule broken. It also holds document-level properties, where setting DocumentType picks the
 * Constants object that every range and count check reads, so DocumentType must be set before any
 * validation runs. The replace checks take the old items out of _AlarmPoints or _PreAlarmPoints so
 * that the new items may reuse their zone and address, and they put the old items back before each
 * error they raise and at the end. Removing an input updates the trigger lists, the owning matrix
 * board, interlocking combinations and fan control units that still point at it.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace BRARINIA.ZENRELIA.Data
{
    #region //G3
    public partial class DocumentG3 : IDocument
    {
        /// <summary>
        /// Runs every check before an I/O matrix board is added: the parent control unit and loop
        /// must exist, the loop's own collection rules apply, the zone control zones must be in
        /// range, and Generic plus ZoneControl boards together must stay under
        /// MaxSumOfGenericAndZoneControl. The count is taken before the board is added, so with a
        /// maximum of 2 and one Generic plus one ZoneControl already present, 1 + 1 &gt;= 2 and the
        /// add is refused.
        /// </summary>
        private void ValidateIOMatrixBoardForAdd(IOMatrixBoard M)
        {
            if (M == null) throw new ArgumentNullException("M");
            if (M.ParentControlUnit == null) throw new ArgumentNullException("M.ParentControlUnit");
            // The board's parent is either the loop itself or one level below it, so the
            // grandparent is tried when the parent is not a Loop.
            Loop ParentLoop = M.Parent is Loop ? M.Parent as Loop : M.Parent.Parent as Loop;
            if (ParentLoop == null) throw new ArgumentNullException("M.Parent (not a loop?)");
            ParentLoop.IOMatrixBoards.ValidateForAdd(M);
            // Only boards on loop 0 are checked against expansion board ids, matching the
            // expansion board checks that look only at Loops[0]; the two kinds share one id space
            // there.
            if (ParentLoop.Id == 0) ThrowIfExpansionBoardIdExist(M);
            ValidateZoneControl(M);
            ControlUnit CU = M.ParentControlUnit;
            //Validate max zone control
            if (M.BoardType == IOMatrixBoard.eBoardType.Generic || M.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
            {
                if (CU.GetNumberOfIOMatrixBoard(IOMatrixBoard.eBoardType.Generic) + CU.GetNumberOfIOMatrixBoard(IOMatrixBoard.eBoardType.ZoneControl) >= Constants.MaxSumOfGenericAndZoneControl)
                    throw new UserErrorException(String.Format(BRARINIA.ZENRELIA.Resources.UserError_SumOfGenericAndZoneIsMaxTwo, Constants.MaxSumOfGenericAndZoneControl));
            }
        }

        /// <summary>
        /// Applies only when the board's device is a zone control; any other device passes. Each
        /// zone is checked against MaxZone only, with no lower bound.
        /// </summary>
        private void ValidateZoneControl(IOMatrixBoard M)
        {
            IOMatrixBoardZoneControl ZC = M.Device as IOMatrixBoardZoneControl;
            if (ZC != null)
            {
                // When the last input is used for the LED test, its zone slot is not checked: with
                // 8 zones in the constant, only indexes 0 to 6 are tested.
                uint NumberOfZones = M.LEDTestOnLastInput ? Constants.MaxZonesInZoneControl - 1 : Constants.MaxZonesInZoneControl;
                for (uint z = 0; z < NumberOfZones; z++)
                    if (ZC.Zones[(int)z] > this.Constants.MaxZone)
                        throw new UserErrorException(BRARINIA.ZENRELIA.Resources.IllegalValueForZone);
            }
        }

        /// <summary>
        /// Refuses an id already used by an I/O matrix board on the given loop.
        /// </summary>
        private void ThrowIfIOMatrixBoardIdExist(uint Id, ILoop L)
        {
            if (L.IOMatrixBoards.IdExist(Id))
                throw new UserErrorException(String.Format(BRARINIA.ZENRELIA.Resources.IdExistsIOMatrixBoardPattern, Id));
        }
        #region Validate EBLObject For Replace
        /// <summary>
        /// Checks a replacement expansion board against the control unit of the old one. Unlike the
        /// add check, it skips the board count limit, since a replace keeps the count, and it skips
        /// the DET4580 dependent zone check.
        /// </summary>
        protected void ValidateExpansionBoardsForReplace(ExpansionBoard Old, ExpansionBoard New)
        {
            ControlUnit CU = Old.ParentControlUnit;
            CU.ExpansionBoards.ValidateForReplace(Old, New);
            // An expansion board id must not collide with an I/O matrix board on loop 0;
            // ThrowIfExpansionBoardIdExist enforces the same rule from the other side.
            ThrowIfIOMatrixBoardIdExist(New.Id, CU.Loops[0]);
            #region Single Items

            // Each GetMultiple call returns the item defined more than once on the board, or null
            // when none is, so a non-null result throws.
            ThrowIfMultipleAlarmPoints(New, New.GetMultipleAlarmPoint());
            ThrowIfMultipleExternalFaults(New, New.GetMultipleExternalFaults());
            ThrowIfMultipleExternalTimeChannels(New, New.GetMultipleExternalTimeChannels());
            ThrowIfMultipleTechnicalWarning(New, New.GetMultipleTechnicalWarnings());

            #endregion Single Items

            #region Multiple Items
            // Alarm points and inputs go through the replace variants, which leave the old board's
            // items out of the duplicate lookups so that the new board may reuse their zones and
            // addresses.
            AlarmPoint[] OldAP = Old.GetAlarmPoints();
            AlarmPoint[] NewAP = New.GetAlarmPoints();
            ValidateAlarmPointsForReplace(OldAP, NewAP);
            Input[] OldInput = Old.GetInputs();
            Input[] NewInput = New.GetInputs();
            ValidateInputsForReplace(OldInput, NewInput);
            #endregion Multiple Items
        }
        /// <summary>
        /// Checks only for a zone/address clash with an existing alarm point. There is no range
        /// check and no other-control-unit check as in ValidateAlarmPointForAdd.
        /// </summary>
        protected void ValidateZoneLineAlarmPointForAdd(ZoneLineAlarmPoint AP)
        {
            AlarmPoint EXI = FindAlarmPoint(AP.Zone, AP.Address);
            if (EXI != null)
                throw new UserErrorException(String.Format(BRARINIA.ZENRELIA.Resources.ZoneExistAlready, AP, EXI.Parent.ToString()));
        }
        /// <summary>
        /// Runs every check before an expansion board is added: collection rules, an id clash with
        /// loop 0 matrix boards, the board count limit, DET4580 dependent zones, items defined
        /// twice on the board, and then each alarm point and input as a separate add.
        /// </summary>
        protected void ValidateExpansionBoardForAdd(ExpansionBoard ExpBoard)
        {
            ControlUnit CU = ExpBoard.ParentControlUnit;
            CU.ExpansionBoards.ValidateForAdd(ExpBoard);
            ThrowIfIOMatrixBoardIdExist(ExpBoard.Id, CU.Loops[0]);
            // The count is taken before the add, so a control unit already holding
            // MaxNumberOfExpansionBoards boards refuses another.
            if (CU.ExpansionBoards.Count == Constants.MaxNumberOfExpansionBoards)
                throw new UserErrorException(String.Format(BRARINIA.ZENRELIA.Resources.Max_X_ExpansionBoardsAreAllowed, Constants.MaxNumberOfExpansionBoards));
            if (ExpBoard is DET4580) ValidateDependentZonesOnDET4580(ExpBoard);
            // Single Items
            ThrowIfMultipleAlarmPoints(ExpBoard, ExpBoard.GetMultipleAlarmPoint());
            ThrowIfMultipleExternalFaults(ExpBoard, ExpBoard.GetMultipleExternalFaults());
            ThrowIfMultipleExternalTimeChannels(ExpBoard, ExpBoard.GetMultipleExternalTimeChannels());
            ThrowIfMultipleTechnicalWarning(ExpBoard, ExpBoard.GetMultipleTechnicalWarnings());
            // Multiple Items
            AlarmPoint[] APs = ExpBoard.GetAlarmPoints();
            // A null array means the board has no such items, so there is nothing to check.
            if (APs != null)
                foreach (AlarmPoint AP in APs)
                    ValidateAlarmPointForAdd(AP);
            Input[] Ips = ExpBoard.GetInputs();
            if (Ips != null)
                foreach (Input Ip in Ips)
                    ValidateInputForAdd(Ip);
        }
        /// <summary>
        /// Multiple is the alarm point that the board defines more than once; both it and the board
        /// appear in the message.
        /// </summary>
        private static void ThrowIfMultipleAlarmPoints(EBLObject Ob, AlarmPoint Multiple)
        {
            if (Multiple != null)
                throw new UserErrorException(String.Format(BRARINIA.ZENRELIA.Resources.XIsDefinedMoreThanOnceOnY, Multiple, Ob));
        }
        /// <summary>
        /// The message names the duplicated trigger through Multiple.Trigger.Name, so Multiple must
        /// carry a trigger.
        /// </summary>
        private static void ThrowIfMultipleExternalFaults(EBLObject Ob, Input Multiple)
        {
            if (Multiple != null)
                throw new UserErrorException(String.Format(BRARINIA.ZENRELIA.Resources.GENERAL_ExistAlready, Multiple.Trigger.Name));
        }
        private static void ThrowIfMultipleExternalTimeChannels(EBLObject Ob, Input Multiple)
        {
            if (Multiple != null)
                throw new UserErrorException(String.Format(BRARINIA.ZENRELIA.Resources.GENERAL_ExistAlready, Multiple.Trigger.Name));
        }
        private static void ThrowIfMultipleTechnicalWarning(EBLObject Ob, Input Multiple)
        {
            if (Multiple != null)
                throw new UserErrorException(String.Format(BRARINIA.ZENRELIA.Resources.GENERAL_ExistAlready, Multiple.Trigger.Name));
        }
        /// <summary>
        /// Dependent zone can be any zone, excpet of the real zone
        /// </summary>
        /// <param name="ExpBoard"></param>
        private void ValidateDependentZonesOnDET4580(ExpansionBoard ExpBoard)
        {
            // The cast expects a DET4580; the only caller checks the type first. Null lines and
            // lines of type Unavailable are skipped.
            foreach (DETLine DL in ((DET4580)ExpBoard).DETLines)
            {
                if (DL != null)
                {
                    if (DL.LineType != eDETLineType.Unavailable)
                    {
                        if (DL.DETAlarmPoint != null)
                        {
                            ZoneLineAlarmPoint ZP = DL.DETAlarmPoint;
                            // The dependent zone must differ from the point's own zone; the point
                            // then gets the full add validation for range, duplicates and control
                            // unit.
                            if (ZP.Zone == ZP.DependentZone) throw new UserErrorException("Dependent zone can not be the same as the real zone.");
                            ValidateAlarmPointForAdd(DL.DETAlarmPoint);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Refuses an I/O matrix board id that an expansion board on the same control unit already
        /// uses.
        /// </summary>
        private void ThrowIfExpansionBoardIdExist(IOMatrixBoard B)
        {
            if (B.ParentControlUnit.ExpansionBoards.IdExist(B.Id))
                throw new UserErrorException(String.Format(BRARINIA.ZENRELIA.Resources.AnExpansionBoardWithAddressExistAlready, B.Id));
        }
        /// <summary>
        /// Zone must lie in MinZone..MaxZone inclusive. An address outside MinAddress..MaxAddress
        /// passes only when it is exactly 0 and the point is a ZoneLineAlarmPoint, belongs to an
        /// Input, or has the AllInputsInExpansionBoard source. With MinAddress 1, a zone line point
        /// at address 0 passes, while a plain loop point at address 0 throws.
        /// </summary>
        protected void ValidateAlarmPointZoneAddressValue(AlarmPoint AP)
        {
            if ((AP.Zone < Constants.MinZone) || (AP.Zone > Constants.MaxZone))
            {
                throw new UserErrorException(String.Format(BRARINIA.ZENRELIA.Resources.IllegalValueForZone));
            }
            if ((AP.Address < Constants.MinAddress) || (AP.Address > Constants.MaxAddress))
            {

                // The negated group fails for every other kind of point, and the Address != 0 test
                // fails for every other address, so either one throws.
                if (!((AP is ZoneLineAlarmPoint) || ((AP.Parent is Input)) || (AP.AlarmSource == eAlarmSource.AllInputsInExpansionBoard)) || (AP.Address != 0))
                {
                    throw new UserErrorException(String.Format(BRARINIA.ZENRELIA.Resources.IllegalValueForAddress));
                }
            }
        }
        /// <summary>
        /// Range first, then a document-wide zone/address clash, then the rule that a zone may live
        /// on only one control unit, since distributed zones are not allowed.
        /// </summary>
        protected void ValidateAlarmPointForAdd(AlarmPoint AP)
        {
            ValidateAlarmPointZoneAddressValue(AP);
            AlarmPoint EXI = FindAlarmPoint(AP.Zone, AP.Address);
            if (EXI != null)
                throw new UserErrorException(String.Format(BRARINIA.ZENRELIA.Resources.ZoneAddressExistAlready, AP, EXI.Parent.HierarchicalIdName));
            ControlUnit OtherCU = FindControlUnitWithZone(AP.Zone);
            // A zone found on another control unit is compared by Id, so a zone already on the
            // point's own unit is accepted.
            if (OtherCU != null && OtherCU.Id != AP.ParentControlUnit.Id)
                throw new UserErrorException(
                    string.Format(BRARINIA.ZENRELIA.Resources
                        .ZoneExistOnOtherControlUnitDistributedZonesAreNotAllowedPattern, AP.Zone));
        }
        /// <summary>
        /// Takes the old pre-alarm points out of _PreAlarmPoints so that new points may reuse their
        /// zone/address, checks each new point against what remains, and puts the old points back
        /// before throwing and at the end. They are re-added with Add, which appends them to the
        /// list. New points are only looked up, never added, so two new points sharing a
        /// zone/address are not compared with each other here.
        /// </summary>
        private void ValidatePreAlarmPointsForReplace(AlarmPoint[] OldAP, AlarmPoint[] NewAP)
        {
            if (OldAP != null)
                foreach (AlarmPoint AP in OldAP)
                    _PreAlarmPoints.Remove(AP);
            if (NewAP != null)
                foreach (AlarmPoint AP in NewAP)
                {
                    AlarmPoint EXI = FindPreAlarmPoint(AP.Zone, AP.Address);
                    if (EXI != null)
                    {
                        if (OldAP != null) foreach (AlarmPoint APO in OldAP) _PreAlarmPoints.Add(APO);
                        throw new UserErrorException(String.Format(BRARINIA.ZENRELIA.Resources.ZoneAddressExistAlready, AP, EXI.Parent.HierarchicalIdName));
                    }
                }
            if (OldAP != null) foreach (AlarmPoint AP in OldAP) _PreAlarmPoints.Add(AP);
        }
        /// <summary>
        /// Same remove, check and restore pattern as the pre-alarm version, with range,
        /// other-control-unit, duplicate and quiet alarm checks for each new point. Every restore
        /// uses AddRange followed by Sort, so _AlarmPoints returns to sorted order whether
        /// validation succeeds or fails.
        /// </summary>
        protected void ValidateAlarmPointsForReplace(AlarmPoint[] OldAP, AlarmPoint[] NewAP)
        {
            if (OldAP != null) foreach (AlarmPoint AP in OldAP) _AlarmPoints.Remove(AP);
            if (NewAP != null)
            {
                foreach (AlarmPoint AP in NewAP)
                {
                    try
                    {
                        // A range error is caught only to restore the old points; the bare throw
                        // then rethrows the original exception with its stack trace.
                        ValidateAlarmPointZoneAddressValue(AP);
                    }
                    catch
                    {
                        if (OldAP != null)
                        {
                            _AlarmPoints.AddRange(OldAP);
                            _AlarmPoints.Sort();
                        }
                        throw;
                    }

                    // Here the other control unit is compared by reference, where the add check
                    // compares by Id.
                    ControlUnit OtherCU = FindControlUnitWithZone(AP.Zone);
                    if (OtherCU != null)
                        if (OtherCU != AP.ParentControlUnit)
                        {
                            if (OldAP != null)
                            {
                                _AlarmPoints.AddRange(OldAP);
                                _AlarmPoints.Sort();
                            }
                            throw new UserErrorException(
                                string.Format(BRARINIA.ZENRELIA.Resources
                                    .ZoneExistOnOtherControlUnitDistributedZonesAreNotAllowedPattern, AP.Zone));
                        }

                    // Because the old points were removed above, a new point may take the
                    // zone/address of the point it replaces without clashing.
                    AlarmPoint EXI = FindAlarmPoint(AP.Zone, AP.Address);
                    if (EXI != null)
                    {
                        if (OldAP != null)
                        {
                            _AlarmPoints.AddRange(OldAP);
                            _AlarmPoints.Sort();
                        }
                        throw new UserErrorException(String.Format(BRARINIA.ZENRELIA.Resources.ZoneAddressExistAlready, AP, EXI.Parent.HierarchicalIdName));
                    }
                    /*** VERIFY QUIET ALARM CONDITION ***/
                    if (AP.QuietAlarm)
                    {
                        /*** IF DELAYED IS CHECKED ***/
                        /*** IF TWO UNIT DEPEN... IS TIME CHANNEL 1 ***/
                        /*** IF ALERT ANUNC... IS TIME CHANNEL 1 ***/
                        if (AP.Delayed ||
                            AP.AlertAnnunciationTimeChannel != _InternalTimeChannels[0] ||
                            AP.TwoUnitDependentTimeChannel != _InternalTimeChannels[0])
                        {
                            if (OldAP != null)
                            {
                                _AlarmPoints.AddRange(OldAP);
                                _AlarmPoints.Sort();
                            }
                            throw new UserErrorException(String.Format(BRARINIA.ZENRELIA.Resources.ErrorMessageQuietAlarmWithDelayedOrTwoUnitOrAlertAnnunciation));
                        }
                    }
                }
            }
            // The success path also restores the old points; the caller does the actual swap.
            if (OldAP != null)
            {
                _AlarmPoints.AddRange(OldAP);
                _AlarmPoints.Sort();
            }
        }
        /// <summary>
        /// Pre-alarm points are checked only for a zone/address clash among existing pre-alarm
        /// points.
        /// </summary>
        protected void ValidatePreAlarmPointForAdd(AlarmPoint AP)
        {
            AlarmPoint EXI = FindPreAlarmPoint(AP.Zone, AP.Address);
            if (EXI != null)
                throw new UserErrorException(String.Format(BRARINIA.ZENRELIA.Resources.ZoneAddressExistAlready, AP, EXI.Parent.HierarchicalIdName));
        }
        #endregion Validate EBLObject For Replace

        #region Document DataBase Info

        /// <summary>
        /// Set only by the DocumentType setter, so it stays null until a known document type has
        /// been assigned.
        /// </summary>
        public Constants Constants
        {
            get;

            private set;
        }

        /// <summary>
        /// Assigning a type also replaces Constants with the set for that system; a value not
        /// listed falls to default and keeps the previous Constants.
        /// </summary>
        public eDocumentType DocumentType
        {
            get { return _DocumentType; }
            set
            {
                _DocumentType = value;
                switch (_DocumentType)
                {
                    case eDocumentType.Obvavex4100:
                        Constants = new BRARINIA.ZENRELIA.Obvavex4100Constants();
                        break;
                    case eDocumentType.System128:
                        Constants = new BRARINIA.ZENRELIA.EBL128Constants();
                        break;
                    case eDocumentType.SystemG3:
                        Constants = new BRARINIA.ZENRELIA.Constants();
                        break;
                    case eDocumentType.EBLOne:
                        Constants = new BRARINIA.ZENRELIA.EBLOneConstants();
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// The type ( id) for the control unit shown in the system tree view in G3
        /// It depends on the document type ( EBL128, EBL EBL1 ) 
        /// 
        /// </summary>
        /// <returns></returns>
        public eControlUnitType GetControlUnitType()
        {
            // Only System128 and Obvavex4100 have their own control unit type; SystemG3, EBLOne
            // and any other type get HI_FIRE_4000.
            if (_DocumentType == eDocumentType.System128)
            {
                return eControlUnitType.MIO_3264;
            }
            if (_DocumentType == eDocumentType.Obvavex4100)
            {
                return eControlUnitType.HI_FIRE_4100;
            }

            return eControlUnitType.HI_FIRE_4000;
        }

        /// <summary>
        /// Returns the same type whatever the document type is.
        /// </summary>
        public eControlUnitType GetControlUnitType5012()
        {
            return eControlUnitType.HI_FIRE_5012;
        }
        /// <summary>
        /// Full path with directory and filename
        /// </summary>
        public string FilePath { get; private set; }
        /// <summary>
        /// If this is true FilePath will have no effect when save. Title will still remain the same. If completed with Save As dialog it will set this back to false.
        /// </summary>
        public bool SaveCopy { get; set; }
        /// <summary>
        /// Only an empty FilePath gives the untitled name; otherwise the title is the file name
        /// without directory or extension, so a path ending in Plant.xyz gives Plant.
        /// </summary>
        public string Title
        {
            get
            {
                string s = string.Empty;
                if (FilePath == string.Empty)
                    s += BRARINIA.ZENRELIA.Resources.DefaultNameUntitled;
                else
                    s += Path.GetFileNameWithoutExtension(FilePath);
                return s;
            }
        }

        public bool Modified { get; set; }


        /// <summary>
        /// Setting the id also looks up the matching Convention, marks the document modified and
        /// fires an update with a fresh EBLObject as the changed item. The constructor sets
        /// Convention directly and does not go through this setter.
        /// </summary>
        public int ConventionId
        {
            get { return _ConventionId; }
            set
            {
                _ConventionId = value;
                Convention = Convention.Conventions[Convention.GetIndexFromConventionId(_ConventionId)];
                Modified = true;
                FireOnUpdated(this,new EBLObject(),true);
            }
        }
        public Convention Convention { get; set; }
        #endregion Document DataBase Info

        #region Objects connected to this document
        /// <summary>
        /// Returns the backing list itself, so changes made through it change the document's own
        /// list.
        /// </summary>
        public List<EBLObject> AllObjects => _AllObjects.Items;
        #endregion Objects connected to this document

        /// <summary>
        /// True only when FilePath holds a non-empty path, that is, after a save or load has set
        /// it.
        /// </summary>
        public bool IsSavedOnce
        {
            get
            {
                return (FilePath != null) && (FilePath != String.Empty);
            }
        }

        public EBLSystem FireAlarmSystem { get; private set; }

        public TextDataBase Texts { get; private set; }

        public string File_MD5 { get; set; }
        public string Read_MD5 { get; set; }
        public bool[] CUId { get; set; } = new bool[30];

        private ILoop ParentLoop(EBLObject ob)
        {
            return ob.ParentLoop;
        }
        #region Constructors
        /// <summary>
        /// This constructor is needed so you can see the document in the visual studio form editor
        /// If you want to create  normal instance of the doc then use the other constructor
        /// </summary>
        public DocumentG3() : this((int)Convention.Conventions[0].Id, Convention.Conventions[0], eDocumentType.SystemG3)
        {
        }

        /// <summary>
        /// DocumentType is set first so that Constants exists before Instantiate and New run.
        /// </summary>
        public DocumentG3(int theConventionId, EBLObject theConvention, eDocumentType doctype)
        {
            DocumentType = doctype;
            Convention = (Convention)theConvention;
            Instantiate();
            New(theConventionId, theConvention, doctype);
        }
        #endregion Constructors
        /// <summary>
        /// Arranges the id's of the items in the list so they are first 0..n
        /// </summary>
        public void ArrangeEBLObjectId(ArrayList L)
        {
            // Renumbers the objects in list order from 0, so a list of three gets ids 0, 1 and 2.
            // Every element must be an EBLObject, or the foreach cast throws.
            uint i = 0;
            foreach (EBLObject ob in L)
                ob.Id = i++;
        }

        #region Output Group Methods
        /// <summary>
        /// Picks the smallest id from 1 upward that no output group uses: with ids 1, 2 and 4 taken
        /// it returns id 3. The limit comes from Constants.Instance rather than the document's own
        /// Constants, and null is returned when the id would pass it. The new group is not added to
        /// OutputGroups here.
        /// </summary>
        public OutputGroup CreateOutputGroup()
        {
            uint id = 1;
            while (OutputGroups.Any(x => x.Id == id)) id++;
            return (id <= BRARINIA.ZENRELIA.Constants.Instance.MaxNumberOfOutputGroups) ? new OutputGroup(BRARINIA.ZENRELIA.Resources.NewOutputGroup, id, this.FireAlarmSystem) : null;
        }

        public void AddOutputGroup(OutputGroup group)
        {
            if (OutputGroups.Any(x => x.Name == group.Name))
            {

            }
        }
        public void DeleteOutputGroup(OutputGroup group)
        {

        }
        #endregion Output Group Methods
        #region Methods

        /// <summary>
        /// Walks every loop of every control unit and collects the loop units whose Type equals the
        /// given value; an empty list means none matched.
        /// </summary>
        public List<LoopUnit> GetAllLoopUnits(uint type)
        {
            List<LoopUnit> loopUnits = new List<LoopUnit>();
            foreach (ControlUnit CU in ControlUnits)
                foreach (Loop L in CU.Loops)
                    foreach (LoopUnit LU in L.AllLoopUnits)
                        if (LU.Type == type)
                            loopUnits.Add(LU);
            return loopUnits;
        }
        /// <summary>
        /// Counts the number of unique alarm points.
        /// If a control unit is specified then it only counts the alarm points on that control unit
        /// </summary>
        /// <param name="cu">optional control unit</param>
        public uint CountNumberOfAlarmPoints(ControlUnit cu)
        {
            // Counts every entry in _AlarmPoints, or only those on cu when it is not null; entries
            // are not merged by zone.
            uint count = 0;
            foreach (AlarmPoint ap in _AlarmPoints)
                if ((cu == null) || (ap.ParentControlUnit == cu))
                    count++;
            return count;
        }
        /// <summary>
        /// Counts the number of zones. Similar zones will only counted once
        /// If a control unit is specified then it only counts the alarm points on that control unit
        /// </summary>
        /// <returns></returns>
        public uint CountNumberOfZones(ControlUnit cu)
        {
            // One flag per zone, with zone z at index z-1, so every counted zone must lie in
            // 1..MaxZone. Points with zones 3, 3 and 7 set two flags and give a count of 2.
            bool[] isZone = new bool[Constants.MaxZone];
            for (int i = 0; i < isZone.Length; i++) isZone[i] = false;

            foreach (AlarmPoint ap in AlarmPoints)
            {
                if ((cu == null) || (ap.ParentControlUnit == cu))
                    isZone[ap.Zone - 1] = true;
            }

            uint count = 0;
            for (int i = 0; i < isZone.Length; i++)
                if (isZone[i]) count++;
            return count;
        }


        /// <summary>
        /// Calculates a list of zones
        /// Zone type can be
        /// all
        /// 2-3, 9-28
        /// </summary>
        /// <param name="S">String</param>
        /// <param name="L">Zones</param>
        /// <returns>True if successful</returns>
        public bool GetZonesFromTwoZoneDependencyString(string S, List<ushort> L)
        {
            // A null string yields true with nothing added. The string is split on commas, then
            // each part on a dash: "2-3, 9-11" adds 2, 3, 9, 10 and 11. Only the upper bound is
            // checked, a range such as 5-3 adds nothing, and a part with two dashes returns false.
            // Entries added before a failing part stay in L. A non-numeric part makes ushort.Parse
            // throw FormatException rather than return false.
            if (S == null) return true;
            S = S.Trim();
            if (S != string.Empty)
            {
                foreach (string part in S.Split(','))
                {
                    string[] part_split = part.Split('-');
                    if (part_split.Length == 2)
                    {
                        System.Diagnostics.Trace.WriteLine(part_split[0] + " - " + part_split[1]);
                        ushort z0 = ushort.Parse(part_split[0]);
                        if (z0 > Constants.MaxZone) return false;
                        ushort z1 = ushort.Parse(part_split[1]);
                        if (z1 > Constants.MaxZone) return false;
                        for (ushort z = z0; z <= z1; z++)
                            L.Add(z);
                    }
                    else if (part_split.Length == 1)
                    {
                        System.Diagnostics.Trace.WriteLine(part_split[0]);
                        if (ushort.Parse(part_split[0]) > Constants.MaxZone) return false;
                        L.Add(ushort.Parse(part_split[0]));
                    }
                    else
                    {
                        System.Diagnostics.Trace.WriteLine("Error: " + part);
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion Methods // end of #region Methods

        #region Events Localy from this instance
        /// <summary>
        /// Removes the input from _Inputs, then removes its trigger from the matching list: alarm
        /// or pre-alarm points, or external time channels, faults or technical warnings by input
        /// type. It then detaches the input from its matrix board, clears references to it and
        /// raises the removed event last. The matrix board's device must be an IOMatrixBoardGeneric
        /// for the cast to succeed.
        /// </summary>
        private void RemoveInput(object Source, Input I)
        {
            _Inputs.Remove(I);
            if (I.IsAlarmPointType)
                _AlarmPoints.Remove((AlarmPoint)I.Trigger);
            else if (I.IsPreAlarmPointType)
                _PreAlarmPoints.Remove((AlarmPoint)I.Trigger);
            else switch (I.Type.Id)
                {
                    case Input.TypeExternalTimeChannelInput:
                        Remove(this, (ExternalTimeChannel)I.Trigger);
                        break;
                    case Input.TypeExternalProgrammableTextFaultInput:
                        Remove(this, (ExternalFault)I.Trigger);
                        break;
                    case Input.TypeTechnicalWarningInput:
                        Remove(this, (TechnicalWarning)I.Trigger);
                        break;

                }
            IOMatrixBoard MB = I.Parent as IOMatrixBoard;
            if (MB != null)
            {
                ((IOMatrixBoardGeneric)MB.Device).Inputs.Remove(I);
            }
            // Passing null as the new input treats the change as a removal, which drops or resets
            // references instead of moving them.
            UpdateReplacedInput(I, null);

            FireOnRemoved(Source, I);
        }

        /// <summary>
        /// Moves references from an old input to its replacement, or drops them when New is null,
        /// according to the old input's type. Faults and technical warnings update control
        /// expressions only when New has the same type. Time channels, fan phase faults and
        /// interlocking inputs are handled even on removal.
        /// </summary>
        private void UpdateReplacedInput(Input Old, Input New)
        {
            if (Old.Type.Id == Input.TypeExternalTimeChannelInput)
            {
                ExternalTimeChannel OldTimeChannel = (ExternalTimeChannel)Old.Trigger;
                // Expressions that used the old time channel fall back to AlwaysOff unless the new
                // input is also a time channel.
                EBLObject RepTimeChannel = AlwaysOff;
                if (New != null)
                    if (New.Type.Id == Input.TypeExternalTimeChannelInput)
                        RepTimeChannel = New.Trigger;
                UpdateReplacedTimeChannel(OldTimeChannel, RepTimeChannel);
            }
            else if ((Old.Type.Id == Input.TypeExternalProgrammableTextFaultInput) && (New != null))
            {
                if (New.Type.Id == Input.TypeExternalProgrammableTextFaultInput)
                    UpdateControlExpressions(Old.Trigger, New.Trigger);
            }
            else if ((Old.Type.Id == Input.TypeTechnicalWarningInput) && (New != null))
            {
                if (New.Type.Id == Input.TypeTechnicalWarningInput)
                    UpdateControlExpressions(Old.Trigger, New.Trigger);
            }
            else if (Old.Type.Id == Input.TypeFanPhaseFault_2_6)
            {
                if (New != null && New.Type.Id == Input.TypeFanPhaseFault_2_6)
                {
                    UpdateFanPhaseFaults(Old, New);
                }
                else
                {
                    RemoveFanPhaseFaultInput(Old.Trigger);
                }
            }
            else if (Old.Type.Id == Input.TypeInterlockingInput)
            {
                // Only interlocking combinations on the old input's own control unit are searched.
                foreach (InterlockingCombination IC in Old.ParentControlUnit.InterlockingCombinations)
                {
                    if (IC.SelectedInput == Old)
                    {
                        if (New != null && New.Type.Id == Input.TypeInterlockingInput)
                        {
                            IC.SelectedInput = New;
                            // The new input takes the combination's Id as its InterlockingIndex,
                            // so the two stay linked.
                            New.InterlockingIndex = (int)IC.Id;
                        }
                        else
                        {
                            IC.SelectedInput = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Update any expressions that are using phaseFaultInput
        /// </summary>
        private void UpdateFanPhaseFaults(Input old, Input @new)
        {

            // Scans every loop unit in the document, and each MIO4461 or MIO3361 fan control whose
            // FanPhaseFault is the old trigger, by reference, is pointed at the new trigger. The
            // new input must not be null; UpdateReplacedInput calls this only when the new input
            // is a fan phase fault.
            foreach (var cu in ControlUnits)
            {
                foreach (Loop l in cu.Loops)
                {
                    foreach (LoopUnit lu in l.AllLoopUnits)
                    {
                        MIO4461ForFanControl modGenFanCtr = lu as MIO4461ForFanControl;
                        if (modGenFanCtr != null)
                        {
                            if (modGenFanCtr.FanPhaseFault == old.Trigger)
                            {
                                modGenFanCtr.FanPhaseFault = @new.Trigger;
                            }
                        }
                        else
                        {
                            MIO3361ForFanControl mioFanCtr3361 = lu as MIO3361ForFanControl;
                            if (mioFanCtr3361 != null)
                            {
                                if (mioFanCtr3361.FanPhaseFault == old.Trigger)
                                {
                                    mioFanCtr3361.FanPhaseFault = @new.Trigger;
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion Events Localy from this instance


    }
    #endregion //G3
}
