/*
 * Declares the contract for a configuration document and the delegate types its events use. The
 * interface exposes control units, loops, zones, alarm points, time channels and related
 * collections. Edits go through Add, Remove, Replace and Update, each of which takes a source
 * object first, as the delegates do. Serialization comes in pairs: ToArray and FromArray, ToStream
 * and FromStream, Zip and Unzip, plus file-level Open, Save and zipped variants. Suspend and
 * Resume pairs for events and validation take the same source object as the edits.
 */
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
  #region Delegates
  /// <summary>
  /// Carries the sender and the affected object; OnAdded, OnRemoved, OnUpdated and OnLoopRebuilt
  /// below all use this shape.
  /// </summary>
  public delegate void AddRemoveUpdateDelegate(object Source, EBLObject Ob);
  /// <summary>
  /// Only the sender is passed, for OnEventsSuspended; the resumed delegate below has the same
  /// shape for OnEventsResumed.
  /// </summary>
  public delegate void EventsSuspendedDelegate(object Source);
  public delegate void EventsResumedDelegate(object Source);
  /// <summary>
  /// The path argument lets OnOpened and OnSaved subscribers see which file was involved.
  /// </summary>
  public delegate void FileOperationDelegate(object Source, string Path);
  #endregion

  public interface IDocument
  {
    #region Methods & Properties

    /// <summary>
    /// Takes both the source and destination loops along with the isolators; IOUnitBase implements
    /// IShortCircuitIsolator, so I/O units can be in this list.
    /// </summary>
    void ArrangeMovedShortCircuitIsolators(ILoop source_loop, ILoop dest_loop, List<IShortCircuitIsolator> scis);

    /// <summary>
    /// Same parameter shape as the three-argument Open overload further down, with silent
    /// defaulting to false.
    /// </summary>
    void OpenEBLWin(string path, bool fModifiedFlag, bool silent = false);

    // EBLCloud
    Guid OrganizationId { get; set; }
    /// <summary>
    /// SystemId, EBLCloudVersion and NeedToSaveToEBLCloud are read-write, while IsEBLCloudSite
    /// below has only a getter.
    /// </summary>
    Guid SystemId { get; set; }
    int EBLCloudVersion { get; set; }
    bool NeedToSaveToEBLCloud { get; set; }
    bool IsEBLCloudSite { get; }

    void HandleEBLOneWizardBackup(string wizard);

    /// <summary>
    /// BindingList raises ListChanged on insertions and removals, so controls bound to it see group
    /// changes.
    /// </summary>
    System.ComponentModel.BindingList<OutputGroup> OutputGroups { get; set; }
    /// <summary>
    /// Creation and insertion are separate members: CreateOutputGroup returns a group and
    /// AddOutputGroup takes one.
    /// </summary>
    OutputGroup CreateOutputGroup();
    void AddOutputGroup(OutputGroup group);
    void DeleteOutputGroup(OutputGroup group);

    /// <summary>
    /// Usage is asked per control unit, so the same group can get different answers for different
    /// units.
    /// </summary>
    bool IsOutputGroupUsed(OutputGroup g, ControlUnit cu);

    /// <summary>
    /// A distinct member from DeleteOutputGroup, although both take a group.
    /// </summary>
    void RemoveOutputGroup(OutputGroup g);

    InputType[] GetInputTypes();
    InputType[] GetZoneLineInputTypes();

    string File_MD5 { get; set; }

    string Read_MD5 { get; set; }

    #region FanControl

    EBLObjectCollection<FanControl> FanControls { get; set; }
    /// <summary>
    /// The lookup key here is an Int32, whereas FindFanControlWithSystemGlobalId takes a ushort.
    /// </summary>
    IFanController FindFanController(Int32 globalid);
    /// <summary>
    /// This Update overload takes the old and new objects. The other Update overload takes one
    /// object and an fModified flag.
    /// </summary>
    bool Update(Object Source, EBLObject Old, EBLObject New);
    void ConvertDisplayUnitToDisplayUnit5054_V2_11(DisplayUnit du);

    event EventHandler FanPhaseInputAdded;
    event EventHandler FanPhaseInputRemoved;
    event EventHandler FanPhaseInputReplaced;
    #endregion

    #region SaveStream
    /// <summary>
    /// Pairs with FromArray for a byte-array round trip of the document.
    /// </summary>
    byte[] ToArray();
    void FromArray(byte[] buff);

    #endregion

    List<int> GetControlUnitInts();

    #region EventManagement

    event AddRemoveUpdateDelegate OnAdded;
    event AddRemoveUpdateDelegate OnRemoved;
    event AddRemoveUpdateDelegate OnUpdated;
    /// <summary>
    /// OnReplaced and OnConverted share one delegate type.
    /// </summary>
    event ReplacedOrConvertedDelegate OnReplaced;
    event ReplacedOrConvertedDelegate OnConverted;
    event InitializedDelegate OnInitialized;
    event EventsSuspendedDelegate OnEventsSuspended;
    event EventsResumedDelegate OnEventsResumed;
    event ValidateSuspendedResumedDelegate OnValidateSuspended;
    event ValidateSuspendedResumedDelegate OnValidateResumed;
    event FileOperationDelegate OnOpened;
    event FileOperationDelegate OnSaved;
    event AddRemoveUpdateDelegate OnLoopRebuilt;
    event RefreshLoopUnitDataGridViewDelegeate OnRefreshLoopUnitDataGridView;

    #endregion

    #region Initialization
    // Dokumentum típusa
    /// <summary>
    /// Determines the way the document will be serialized into a stream
    /// </summary>
    eDocumentType DocumentType { get; set; }
    /// <summary>
    /// Descibes for which ControlUnits are the document defined,
    /// that is which documents will be saved into the resulting stream
    /// </summary>
    bool[] CUId { get; }

    /// <summary>
    /// Title and FilePath are read-only here, so only open and save members can change them.
    /// </summary>
    string Title { get; }
    void Save26();
    string FilePath { get; }

    #endregion
    #region Add, Remove, Replace, Update, Initialize, SuggestValues

    /// <summary>
    /// Replace returns a bool, unlike Add and Remove. Update's fModified flag defaults to true when
    /// omitted.
    /// </summary>
    void Add(Object Source, EBLObject EBLOb);
    void Remove(Object Source, EBLObject EBLOb);
    bool Replace(Object Source, EBLObject oldOb, EBLObject newOb);
    bool Update(Object Source, EBLObject EBLOb, bool fModified = true);
    void Clear();
    void Initialize(Object Source);
    void SuggestInitialValues(EBLObject EBLOb, FormParameters Parameters);
    void SuggestInitialAddValues(EBLObject EBLOb, FormParameters Parameters);
    void SuggestAlarmPoints(ControlUnit CU, AlarmPoint[] AA);
    void Print();

    void AddFanPhaseFaultInput(EBLObject f);

    void RemoveFanPhaseFaultInput(EBLObject f);

    void UpdateControlExpressions(EBLObject oldOb, EBLObject newOb);

    #endregion
    #region Top level

    EBLSystem FireAlarmSystem { get; }

    List<string> TwoZoneDependencies { get; set; }
    System.ComponentModel.BindingList<ZoneGroup> ZoneGroups { get; set; }

    /// <summary>
    /// Four ways to build or number a loop from scan records.
    /// CreateLoopFromAutoAddressLoopUnitNodes builds a fresh loop unless Extend is passed as true.
    /// </summary>
    void CreateLoopFromCheckLoopRecords(Loop loop, List<CheckLoopUnitsRecord> records, List<CheckLoopIsolatorRecord> isolators);
    void CreateLoopAfterCheckLoop(Loop loop, List<AutoAddressLoopUnitNode> records, List<AutoAddressLoopUnitNode> exprecords, List<AutoAddressLoopUnitNode> missrecords);
    void CreateLoopFromAutoAddressLoopUnitNodes(Loop loop, List<AutoAddressLoopUnitNode> records, bool Extend = false);
    void AssignSequenceNumbersFromAutoAddressLoopUnitNodes(Loop loop, List<AutoAddressLoopUnitNode> records);

    BRARINIA.ZENRELIA.Constants Constants { get; }
    /// <summary>
    /// Download-required state can be set for one control unit or for all of them at once.
    /// </summary>
    void UpdateDownloadRequired(ControlUnit cu, bool fDownloadRequired);
    void UpdateDownloadRequiredAllControlUnits(bool fDownloadRequired);
    /// <summary>
    /// Each pair of calls brackets one control unit's operation: PrepareForDownload with
    /// DownloadFailed, and PrepareForSSDVerify with SSDVerifyComplete.
    /// </summary>
    void PrepareForDownload(ControlUnit cu);
    void DownloadFailed(ControlUnit cu);
    void PrepareForSSDVerify(ControlUnit cu);
    void SSDVerifyComplete(ControlUnit cu);

    StringConverter StrConverter { get; set; }

    int ConventionId { get; set; }
    Convention Convention { get; set; }
    Guid SiteIdentifier { get; set; }
    AutoCompleteStringCollection AutoCompleteSourceAlarmTexts { get; }

    #endregion
    #region Collections

    #region Common
    /// <summary>
    /// These members return plain arrays, while the control unit groups below return
    /// EBLObjectCollection instances.
    /// </summary>
    AlarmPoint[] AlarmPoints { get; }
    AlarmPoint[] PreAlarmPoints { get; }
    EBLObjectCollection<Algorithm> Algorithms { get; }
    ControlUnit[] ControlUnits { get; }
    Input[] Inputs { get; }
    Output[] Outputs { get; }
    #endregion
    #region ControlUnit
    EBLObjectCollection<OutputSignalPeriod> OutputSignalPeriods { get; }

    EBLObjectCollection<InternalTimeChannel> InternalTimeChannels { get; }

    EBLObjectCollection<ExternalTimeChannel> ExternalTimeChannels { get; }

    List<EBLObject> AllTimeChannels { get; }

    EBLObjectCollection<ExternalFault> ExternalFaults { get; }

    EBLObjectCollection<TechnicalWarning> TechnicalWarnings { get; }

    EBLObjectCollection<NationalHoliday> NationalHolidays { get; }

    EBLObjectCollection<EBLObject> FanPhaseFaults { get; set; }
    #endregion
    #region Document

    HistoryList History { get; }

    HistoryRecord NewestHistoryEntry { get; }

    TextDataBase Texts { get; }

    System.ComponentModel.BindingList<InterlockingCombination> InterlockingCombinations { get; }

    #endregion
    #region ControlUnit

    ZoneCollection Zones { get; set; }

    InternalTimeChannel AlwaysOn { get; }

    InternalTimeChannel AlwaysOff { get; }

    #endregion
    #endregion
    #region Const Operations

    /// <summary>
    /// Two overloads: one takes only an Id and the other also takes a name.
    /// </summary>
    ControlUnit CreateControlUnit(uint Id);

    ControlUnit CreateControlUnit(string Name, uint Id);

    void AutoAddFirstControlUnit();

    void SortControlUnits();

    /// <summary>
    /// Merges a document to this one
    /// </summary>
    /// <param name="doc"></param>
    void Merge(IDocument doc);

    /// <summary>
    /// Flags up whether there will be a save for after the download.
    /// If true a copy of the document will be created.
    /// </summary>
    bool SaveCopy { get; set; }
    /// <summary>
    /// Converts a loop unit from one type to an another.
    /// </summary>
    /// <param name="LU">The old loopunit</param>
    /// <param name="NewType"></param>
    void ConvertLoopUnit(LoopUnit LU, uint NewType);

    #endregion
    #region Find
    /// <summary>
    /// The counts are unsigned, except GetNumberOfGFBP4583, which returns Int32, and
    /// CountAlarmSource, which returns int.
    /// </summary>
    uint NumberOfControlUnits { get; }
    uint NumberOfAlarmPoints { get; }

    uint NumberOfZones { get; }
    uint NumberOfLoopUnits { get; }
    uint NumberOfExpansionBoards { get; }
    uint NumberOfIOMatrixBoards { get; }
    uint GetNumberOfLoopUnits(uint Type);
    uint GetNumberOfInputs(uint Type);
    Int32 GetNumberOfGFBP4583();
    uint CountNumberOfAlarmPoints(ControlUnit cu);
    uint CountNumberOfZones(ControlUnit cu);
    uint GetNumberOfWebservers();
    bool HasAlarmSource(eAlarmSource src);
    bool HasAlarmSource(eAlarmSource src, uint zone);
    bool IsAlarmSource(eAlarmSource src, uint zone, uint address);
    /// <summary>
    /// Counts over a range given by a starting and an ending zone and address.
    /// </summary>
    int CountAlarmSource(eAlarmSource src, uint fromzone, uint fromaddress, uint tozone, uint toaddress);

    /// <summary>
    /// Both overloads search only the array they are given, one by id and one by name.
    /// </summary>
    EBLObject FindEBLObject(EBLObject[] obs, uint id);

    EBLObject FindEBLObject(EBLObject[] obs, string name);

    AlarmPoint FindAlarmPoint(uint Zone, uint Address);

    EBLObject FindTimeChannel(string Name);

    InterlockingCombination FindInterlockingWithAreaPoint(uint Area, uint Point);

    InterlockingCombination FindInterlockingCombinationWithInput(Input I);

    InterlockingCombination FindInterlockingCombinationWithOutput(Output O);

    Input FindInputWithInterlockingIndex(ControlUnit C, int Ix);

    Output FindOutputWithInterlockingIndex(ControlUnit C, int Ix);

    Algorithm FindAlgorithm(uint AlgorithmId);

    Algorithm FindAlgorithm(string Name, uint AlgorithmType, uint LoopUnitType);

    ControlUnit FindControlUnit(uint Id);

    ExternalFault FindExternalFault(uint Id);

    TechnicalWarning FindTechnicalWarning(uint Id);

    TechnicalWarning FindTechnicalWarning(string theText);

    OutputSignalPeriod FindOutputSignalPeriod(string Name);

    EBLObject FindEBLObjectWithEBLAddress(string Address);

    LoopUnit FindLoopUnit(TechnicalNumber t);

    bool FanControlExist(FanControl FC);

    FanControl FindFanControlWithSystemGlobalId(ushort Id);

    EBLObject FindFanPhaseFault(string name);

    /// <summary>
    /// Returns a PropertySortedBindingList, so results can be bound to a view.
    /// </summary>
    PropertySortedBindingList<EBLObject> Find(FindArgs args);
    #endregion

    #region GetAlarmsFromCUInputs
    List<DETLine> GetAlarmFromCUInputs();
    #endregion GetAlarmsFromCUInputs

    #region Param
    void PrepareGeneralParameters(FormParameters P, ControlUnit cu);
    void PrepareLoopUnitParameters(FormParameters P, uint lutype, ControlUnit cu = null);

    void PrepareInterlockingParameters(FormParameters P, ControlUnit ParentCU, bool fAllOutputs);

    void PrepareFormParameters(FormParameters P, EBLObject ob);
    #endregion

    List<FanControl> GetFanControlsForPhaseFault(Input excluded);

    void Trace();

    #region NationalHolidays
    NationalHoliday[] GetUpToDateList(uint max, DateTime Today);
    NationalHoliday[] GetOutdatedList(DateTime D);
    void RemoveBeforeDate(DateTime D);
    #endregion NationalHolidays

    #region Serialization
    void AddSerializing(Object Source, EBLObject EBLOb);
    #region Document

    /// <summary>
    /// The two-argument overload has no modified flag; the three-argument one adds fModifiedFlag
    /// before silent.
    /// </summary>
    void Open(string theFileName, bool silent = false);
    void Open(string path, bool fModifiedFlag, bool silent = false);
    void Save(bool silent = false);
    void Save(string theFileName);
    /// <summary>
    /// Needs a parent Form and returns a bool; Save(string) instead takes the target name directly.
    /// </summary>
    bool SaveAs(Form Parent);

    bool IsSavedOnce { get; }

    void ShowInNotepad();
    /// <summary>
    /// fEBLWin defaults to true. ToStream can write the whole document or a single control unit.
    /// </summary>
    void FromStream(System.IO.Stream S, bool fEBLWin = true);
    void ToStream(System.IO.Stream S);
    void ToStream(System.IO.Stream S, ControlUnit CU);
    #endregion
    /// <summary>
    /// ResumeEvents and ResumeValidate take the same source object as SuspendEvents and
    /// SuspendValidate.
    /// </summary>
    void SuspendEvents(Object Source);

    void ResumeEvents(Object Source);

    void SuspendValidate(Object Source);

    void ResumeValidate(Object Source);

    string Version { get; }

    /// <summary>
    /// The longer overload also takes a convention id and a convention object, alongside the
    /// document type.
    /// </summary>
    void New(eDocumentType doctype);

    void New(int theConventionId, EBLObject theConvention, eDocumentType doctype);

    void Sort();

    void CreateAlgorithms();

    void UpgradeFromWin128();

    void SetDefaultValuesOnAlgorithms();

    bool Modified { get; set; }
    /// <summary>
    /// Parses a string and fills a list with the
    /// ZoneNumbers within the string
    /// </summary>
    /// <param name="S">The string to be parsed</param>
    /// <param name="L">The list to be filled</param>
    /// <returns>Returns a flag indicating whether there was an error or not</returns>
    bool GetZonesFromTwoZoneDependencyString(string S, List<UInt16> L);

    List<NationalHoliday> GetHolidaysFromOutlook();
    string RemoveCommentLines(string s);

    string PrepareControlExpressionForCompiling(String S);

    string ReplaceTimeChannelNameWithId(string S);
    string ReplaceExternalFaultNameWithId(string S);
    string ReplaceTechnicalWarningNameWithId(string S);
    string ReplaceZoneGroupWithId(string S);
    #region ConvertDocument
    void ConvertControlUnitToV25(ControlUnit oldcu);
    #endregion

    #region Init
    EBLSystem InitializeUIEBLSystem();
    EBLSystem InitializeFireAlarmSystem();
    void InitializeLoopTypes();
    #endregion
    #region S2
    /// <summary>
    /// Zip can cover the whole document or one control unit; Unzip's OnlyControlUnit flag selects
    /// between the two.
    /// </summary>
    byte[] Zip();
    byte[] Zip(ControlUnit CU);
    void Unzip(byte[] B, bool OnlyControlUnit);
    #endregion

    /// <summary>
    /// The password defaults to null, so it is optional for both ZipAndSave and UnzipAndOpen.
    /// </summary>
    void ZipAndSave(string path, string pw = null);

    void UnzipAndOpen(string path, string pw = null);


    /// <summary>
    /// ZipForEBLCloud returns a string, while UnzipForEBLCloud takes a filename and an optional
    /// password.
    /// </summary>
    string ZipForEBLCloud(string pw = null);
    void UnzipForEBLCloud(string filename, string pw = null);

    #endregion

    /// <summary>
    /// Takes a parent Form and returns a bool.
    /// </summary>
    bool CheckClearDocument(Form Parent);

    bool ZoneExist(uint Zone);
    /// <summary>
    /// Takes the quiescent and active values as floats and returns a float total.
    /// </summary>
    float CalcRequiredBatteryTotal(float quiscent, float active);

    eControlUnitType GetControlUnitType();
    eControlUnitType GetControlUnitType5012();
    void UpdateReferencedObjectsAfterRead();
    #endregion
  }
}
