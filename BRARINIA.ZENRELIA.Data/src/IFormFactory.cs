/*
 * Defines the contract through which the program obtains its Windows Forms windows. These cover
 * unit property editors, control-unit and loop editors, list windows, system settings, and
 * protocol-driven tools such as downloads, uploads and synchronization. Every member but one
 * returns a System.Windows.Forms.Form; how that form is shown, owned or disposed is left to the
 * implementation and its caller. Most unit entries come as a same-named pair: one overload takes
 * the IDocument and FormParameters, and the other also takes the object to edit. Tool forms take
 * an IProtocol, and sometimes an IMessageFactory, instead. CloseAllLoopUnitListForms alone acts on
 * forms that already exist rather than producing one.
 */
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Protocol;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Any class implementing this interface must supply every member listed. Adding a unit type
    /// here therefore means adding its overloads to each implementation before the build succeeds.
    /// Members bind by exact name and signature, so the many near-identical names below are
    /// separate entry points, not aliases of one another.
    /// </summary>
    public interface IFormFactory
    {
        // Create EBL Units Property Forms

        Form Create4630PropertyForm(IDocument Document, FormParameters Parameters);
        Form Create4630PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        /// <summary>
        /// A trailing i makes a separate member. This OPT5401i pair, and further down OPT4401
        /// beside OPT4401i and AMD4400 beside AMD4400i, are distinct methods, and an implementation
        /// must provide each of them on its own.
        /// </summary>
        Form CreateOPT5401iPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateOPT5401iPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        /// <summary>
        /// Wireless units have their own pairs here and again near the end (base station, smoke
        /// detector, manual call point, alarm acknowledge facility control). Their object overloads
        /// all use the same Document, Ob, Parameters order.
        /// </summary>
        Form CreateWirelessMultiDetector4621PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateWirelessMultiDetector4621PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateIOUnit4460PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateIOUnit4460PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateIOUnit4462PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateIOUnit4462PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateSirenWithIsolator4487PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateSirenWithIsolator4487PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateASB4479PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateASB4479PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateSCI4415PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateSCI4415PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateExitLightPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateExitLightPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateRepeater4585PropertyForm(IDocument Document, FormParameters Parameters);
        /// <summary>
        /// Here Ob is typed Repeater4585 rather than EBLObject, unlike the neighbouring pairs. A
        /// caller holding only an EBLObject reference must cast it before this overload applies,
        /// and the compiler rejects any other object type at the call site.
        /// </summary>
        Form CreateRepeater4585PropertyForm(IDocument Document, Repeater4585 Ob, FormParameters Parameters);

        Form CreateCODetectorPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateCODetectorPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateTwoOutputs9901PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateTwoOutputs9901PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form Create9902PropertyForm(IDocument Document, FormParameters Parameters);
        Form Create9902PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form Create9903PropertyForm(IDocument Document, FormParameters Parameters);
        Form Create9903PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        /// <summary>
        /// The 9904, 9905 and 9908 entries end in Form rather than PropertyForm. A search for names
        /// ending in PropertyForm misses them, even though they keep the same two-overload shape as
        /// 9902 or 9906.
        /// </summary>
        Form CreateIOUnit9904Form(IDocument Document, FormParameters Parameters);
        Form CreateIOUnit9904Form(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateIOUnit9905Form(IDocument Document, FormParameters Parameters);
        Form CreateIOUnit9905Form(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form Create9906PropertyForm(IDocument Document, FormParameters Parameters);
        Form Create9906PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form Create9907PropertyForm(IDocument Document, FormParameters Parameters);
        Form Create9907PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateIOUnit9908Form(IDocument Document, FormParameters Parameters);
        Form CreateIOUnit9908Form(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form Create9909PropertyForm(IDocument Document, FormParameters Parameters);
        Form Create9909PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateAHD9910PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateAHD9910PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form Create9911PropertyForm(IDocument Document, FormParameters Parameters);
        Form Create9911PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form Create9912PropertyForm(IDocument Document, FormParameters Parameters);
        Form Create9912PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form Create9913PropertyForm(IDocument Document, FormParameters Parameters);
        Form Create9913PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form Create9915PropertyForm(IDocument Document, FormParameters Parameters);
        Form Create9915PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateZI12821PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateZI12821PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        /// <summary>
        /// MCP3333, MCP2333 and MCP4433 are three separate pairs. Each type number named in this
        /// interface has its own members, so code that meets a new number has no shared entry to
        /// fall back on.
        /// </summary>
        Form CreateMCP3333PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateMCP3333PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateMCP2333PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateMCP2333PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateMCP4433PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateMCP4433PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateOPT4301PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateOPT4301PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateOPT4401PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateOPT4401PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateOPT4401iPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateOPT4401iPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateADB2330PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateADB2330PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateION2300PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateION2300PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateOPT2304PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateOPT2304PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateSCI4370PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateSCI4370PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateAMD4300PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateAMD4300PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateAMD4400PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateAMD4400PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateAMD4400iPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateAMD4400iPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateAHD3308PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateAHD3308PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        /// <summary>
        /// This name carries two numbers joined by an underscore. No other member in the interface
        /// names either number on its own.
        /// </summary>
        Form CreateAHD2340_2341PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateAHD2340_2341PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        /// <summary>
        /// Several names come in a 33-series and a 44-series member: MCP, SU, EPS, ASI and MIO.
        /// Each number is its own pair, so implementing or changing one series does not cover the
        /// other.
        /// </summary>
        Form CreateSU23364PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateSU23364PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateSU24464PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateSU24464PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateEPS3366PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateEPS3366PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateEPS4466PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateEPS4466PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateASI3377PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateASI3377PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateASB3378PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateASB3378PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateASB3379PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateASB3379PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateASI4477PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateASI4477PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        /// <summary>
        /// MIO3361 and MIO4461 each have a second, separate pair further down whose names add
        /// ForFanControl. The same type number therefore leads to different members depending on
        /// which name the caller picks.
        /// </summary>
        Form CreateMIO3361PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateMIO3361PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateMIO4461PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateMIO4461PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        /// <summary>
        /// This read-only entry has only the object overload, with no object-less counterpart. It
        /// is also a separate member from the editable MIO4461 pair just above.
        /// </summary>
        Form CreateReadOnlyMIO4461PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        // Create Dalrinor property Forms
        Form CreateDalrinorIOUnitPropertyForm(IDocument Document, FormParameters Parameters, uint lutype);
        /// <summary>
        /// The Dalrinor overloads take a LoopUnit instead of an EBLObject. The overload without an
        /// object takes a uint lutype in its place, so the unit type must be known before the
        /// dialog is built.
        /// </summary>
        Form CreateDalrinorIOUnitPropertyForm(IDocument Document, LoopUnit Ob, FormParameters Parameters);

        /// <summary>
        /// The object-less power-supply entry has the same two-argument shape as the EBL pairs. Any
        /// unit-type choice for it must therefore come from Document or Parameters.
        /// </summary>
        Form CreateDalrinorPowerSupplyPropertyForm(IDocument Document, FormParameters Parameters);
        /// <summary>
        /// Unlike the other Dalrinor entries, the power supply overload without an object takes no
        /// lutype argument.
        /// </summary>
        Form CreateDalrinorPowerSupplyPropertyForm(IDocument Document, LoopUnit Ob, FormParameters Parameters);

        /// <summary>
        /// Here lutype follows Parameters, so this overload and the LoopUnit overload both take
        /// three arguments. The compiler tells them apart by the types of the second and third
        /// arguments.
        /// </summary>
        Form CreateDalrinorKeyLEDUnitPropertyForm(IDocument Document, FormParameters Parameters, uint lutype);
        /// <summary>
        /// Same shape as the Dalrinor IO unit pair: LoopUnit when an object exists, lutype when it
        /// does not.
        /// </summary>
        Form CreateDalrinorKeyLEDUnitPropertyForm(IDocument Document, LoopUnit Ob, FormParameters Parameters);

        /// <summary>
        /// Four control-unit pairs follow whose names differ only in word order and suffix.
        /// EBLOneControlUnit and ControlUnitEBLOne are separate members, as is the V2_5 variant, so
        /// a change meant for one of them does not reach the others through this interface.
        /// </summary>
        Form CreateControlUnitPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateControlUnitPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateEBLOneControlUnitPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateEBLOneControlUnitPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateControlUnitPropertyFormV2_5(IDocument Document, FormParameters Parameters);
        Form CreateControlUnitPropertyFormV2_5(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateControlUnitEBLOneForm(IDocument Document, FormParameters Parameters);
        Form CreateControlUnitEBLOneForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        /// <summary>
        /// This selection form has only an object overload, so it needs an EBLObject to be called.
        /// The same holds for the time channel, voltage output and the four algorithm forms below,
        /// while RelayOutput and Input beside them keep both overloads.
        /// </summary>
        Form CreateSelectAlarmPresentationControlUnitsPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateTimeChannelPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateRelayOutputPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateRelayOutputPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateVoltageOutputPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateInputPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateInputPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        /// <summary>
        /// The four SubPanel entries (Input, FanControl, Evacuate, OutputGroupController) end in
        /// Form, not PropertyForm, but keep the two-overload shape.
        /// </summary>
        Form CreateSubPanelInputForm(IDocument Document, FormParameters Parameters);
        Form CreateSubPanelInputForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateSubPanelFanControlForm(IDocument Document, FormParameters Parameters);
        Form CreateSubPanelFanControlForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateSubPanelEvacuateForm(IDocument Document, FormParameters Parameters);
        Form CreateSubPanelEvacuateForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateSubPanelOutputGroupControllerForm(IDocument Document, FormParameters Parameters);
        Form CreateSubPanelOutputGroupControllerForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateSupervisedInputPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateSupervisedInputPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        /// <summary>
        /// The four algorithm forms take only an object. The algorithm list is opened through
        /// CreateAlgorithmListForm, which takes Parameters but no object.
        /// </summary>
        Form CreateSmokeAlgorithmPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateFixedAlgorithmPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateDiffFixedAlgorithmPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateCombinedDesicionAlgorithmPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateInterlockingCombinationPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateInterlockingCombinationPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        /// <summary>
        /// The NMAST loop form takes the Loop type in place of EBLObject and has no object-less
        /// overload. CreateLoopUnitListForm further down takes ILoop instead, so the two
        /// loop-related entries expect different parameter types.
        /// </summary>
        Form CreateNMASTLoopPropertyForm(IDocument Document, Loop L, FormParameters Parameters);

        Form CreateRS485LinePropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateRS485LinePropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateRS485UnitPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateRS485UnitPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        /// <summary>
        /// DisplayUnit5050 has only the object-less overload, while each of the three 5054 variants
        /// that follow has both. No member here accepts an existing 5050 object.
        /// </summary>
        Form CreateDisplayUnit5050PropertyForm(IDocument Document, FormParameters Parameters);

        Form CreateDisplayUnit5054V2PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateDisplayUnit5054V2PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateDisplayUnit5054V2_11_PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateDisplayUnit5054V2_11_PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateDisplayUnit5054GeneralControlPanelPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateDisplayUnit5054GeneralControlPanelPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateDET4580PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateDET4580PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateRE4581PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateRE4581PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        /// <summary>
        /// System8000 has only the object overload, the reverse of the 5050 entry above.
        /// </summary>
        Form CreateSystem8000PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateGFBP4583PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateGFBP4583PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateMIO3361ForFanControlPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateMIO3361ForFanControlPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateMIO4461ForFanControlPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateMIO4461ForFanControlPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateIOMatrixBoardPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateIOMatrixBoardPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateGermanFireBrigadePanelPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateGermanFireBrigadePanelPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateFanControlPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateFanControlPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        /// <summary>
        /// For the alarm acknowledge facility control forms, the object-less overload appends an
        /// eAAFCType after Parameters while the object overload has none. The kind is therefore
        /// passed explicitly only when no object is given. Both overloads take three arguments and
        /// are told apart by the types of the second and third.
        /// </summary>
        Form CreateAlarmAcknowledgeFacilityControlPropertyForm(IDocument Document, FormParameters Parameters, eAAFCType type);
        Form CreateAlarmAcknowledgeFacilityControlPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        /// <summary>
        /// The wireless variant repeats that arrangement with the same eAAFCType parameter type.
        /// </summary>
        Form CreateWirelessAlarmAcknowledgeFacilityControlPropertyForm(IDocument Document, FormParameters Parameters, eAAFCType type);
        Form CreateWirelessAlarmAcknowledgeFacilityControlPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form Create4364PropertyForm(IDocument Document, FormParameters Parameters);
        Form Create4364PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateWirelessBaseStationPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateWirelessBaseStationPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateWirelessSmokeDetectorPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateWirelessSmokeDetectorPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateWirelessManualCallPointPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateWirelessManualCallPointPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateAddressableBeacon4380PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateAddressableBeacon4380PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateAddressableBeacon4383PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateAddressableBeacon4383PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateLI4418PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateLI4418PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateAspectLazeerPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateAspectLazeerPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateAspectNitroGrizzlePropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateAspectNitroGrizzlePropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateOutputUnit4471PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateOutputUnit4471PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateVisualAlarmDevice4480PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateVisualAlarmDevice4480PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateVisualAlarmDevice4482PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateVisualAlarmDevice4482PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateVisualAlarmDevice4381PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateVisualAlarmDevice4381PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateVAD4483PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateVAD4483PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateAMD5400iPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateAMD5400iPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        /// <summary>
        /// The 44XX name has letters where digits would be. It is still one pair, not a family of
        /// members per type number.
        /// </summary>
        Form CreateGenericEightInEightOut44XXPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateGenericEightInEightOut44XXPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        /// <summary>
        /// This is the only member that returns nothing. It takes no arguments, so callers cannot
        /// name a loop, document or form for it to act on. Which forms it closes is decided
        /// entirely inside the implementation.
        /// </summary>
        void CloseAllLoopUnitListForms();
        /// <summary>
        /// Unlike the property forms, the list form takes no FormParameters, only the document and
        /// an ILoop.
        /// </summary>
        Form CreateLoopUnitListForm(IDocument Document, ILoop L);

        /// <summary>
        /// The members from here through CreateAutoGenerateLoopForm take no FormParameters. Each
        /// receives only what its signature lists: the document, an IProtocol, an IMessageFactory,
        /// an object or a list of loops, in varying combinations.
        /// </summary>
        Form CreateLoginForm(IDocument Document);
        /// <summary>
        /// The logoff form takes an IProtocol and an IMessageFactory but no IDocument, so it has no
        /// document to read through its parameters.
        /// </summary>
        Form CreateLogoffForm(IProtocol protocol, IMessageFactory MessageFactory);
        Form CreateValidateForm(IDocument Document);
        Form CreateDownloadSSDForm(IDocument Document, IProtocol protocol);
        Form CreateDownloadDUSSDForm(IDocument Document, IProtocol protocol, EBLObject Ob);
        /// <summary>
        /// EraseSSD, DownloadSoftware and DownloadDUSoftware take no arguments at all, so neither a
        /// document nor a protocol is handed to them here. DownloadSSD, by contrast, takes both,
        /// and DownloadDUSSD also takes the object.
        /// </summary>
        Form CreateEraseSSDForm();
        /// <summary>
        /// CU is the only byte parameter in the interface, so its values are limited by that type
        /// to 0 through 255.
        /// </summary>
        Form CreateUploadEventLogForm(IDocument Document, byte CU);
        Form CreateUploadSSDForm(IDocument Document, IProtocol protocol);
        Form CreateVerifySSDForm(IDocument Document, IProtocol protocol);
        Form CreateLogSensorsToFileForm(IDocument Document, IProtocol protocol);
        Form CreateSynchronizationForm(IDocument Document, IProtocol protocol);
        Form CreatePrintLabelsForm(IDocument Document);
        Form CreateDownloadSoftwareForm();
        Form CreateDownloadDUSoftwareForm();
        /// <summary>
        /// Filter is a List of System.Type values rather than objects or names. Like the logoff
        /// form, this form gets no IDocument.
        /// </summary>
        Form CreateMessageLogForm(IProtocol protocol, System.Collections.Generic.List<System.Type> Filter);
        /// <summary>
        /// CheckLoop and AutoGenerateLoop both receive the loops as a List&lt;Loop&gt; together
        /// with the message factory and protocol. Only the auto-generate form also gets the
        /// document.
        /// </summary>
        Form CreateCheckLoopForm(IMessageFactory MessageFactory, IProtocol protocol, System.Collections.Generic.List<Loop> Loops);
        Form CreateAutoGenerateLoopForm(IDocument Document, IMessageFactory MessageFactory, IProtocol protocol, System.Collections.Generic.List<Loop> Loops);

        /// <summary>
        /// These three list forms take the document and Parameters but no object.
        /// </summary>
        Form CreateTimeChannelListForm(IDocument Document, FormParameters Parameters);
        Form CreateOutputSignalPeriodListForm(IDocument Document, FormParameters Parameters);
        Form CreateAlgorithmListForm(IDocument Document, FormParameters Parameters);
        /// <summary>
        /// The members from here to CreateUserSettingsForm take only the document, named Doc in
        /// their signatures, with no FormParameters. The Doc spelling matters only to callers that
        /// pass it as a named argument.
        /// </summary>
        Form CreateSystemPropertiesForm(IDocument Doc);
        Form CreateNationalHolidaysForm(IDocument Doc);
        Form CreateTwoZoneDependencyForm(IDocument Doc);
        Form CreateZoneGroupsForm(IDocument Doc);
        Form CreateSystemStatisticsForm(IDocument Doc);
        Form CreateEditAlarmTextsForm(IDocument Doc);
        Form CreateAlarmPointListForm(IDocument Doc);
        Form CreateUserDataSettingForm(IDocument Doc);
        Form CreateUserSettingsForm(IDocument Doc);

        /// <summary>
        /// The upgrade form takes the protocol and the object but no FormParameters, like the two
        /// SSD download forms that take an object.
        /// </summary>
        Form CreateUpgradeNumberOfAlarmPointsForm(IDocument Document, IProtocol protocol, EBLObject Ob);

        /// <summary>
        /// The four FR7 control-unit forms have only the object overload. The FR7 loop unit entries
        /// after them return to the two-overload shape and end in Form rather than PropertyForm.
        /// </summary>
        Form CreateFR7ControlUnitInputsForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7ControlUnitFAOutputsForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7ControlUnitEAOutputsForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7ControlUnitFireHydrantsForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7FireAlarmPointLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7FireAlarmPointLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7MCPLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7MCPLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7FourZonesInterfaceLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7FourZonesInterfaceLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7FourInputsLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7FourInputsLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7EightInputsLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7EightInputsLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7ShortCircuitIsolatorLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7ShortCircuitIsolatorLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7TwoGasInputsLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7TwoGasInputsLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7FourInterlockingsLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7FourInterlockingsLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        /// <summary>
        /// The Plus and Return variants are distinct members: FourInterlockings,
        /// FourInterlockingsPlus, FourInterlockingsReturn and FourInterlockingsReturnPlus each need
        /// their own pair in an implementation.
        /// </summary>
        Form CreateFR7FourInterlockingsLoopUnitPlusForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7FourInterlockingsLoopUnitPlusForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7FourInterlockingsReturnLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7FourInterlockingsReturnLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7FourInterlockingsReturnLoopUnitPlusForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7FourInterlockingsReturnLoopUnitPlusForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7TwoOutputsLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7TwoOutputsLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7FourOutputsLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7FourOutputsLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7EightOutputsLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7EightOutputsLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        /// <summary>
        /// This is the one FR7 entry with only the object-less overload, taking Document and
        /// Parameters alone.
        /// </summary>
        Form CreateFR7ControlUnitAndSystemForm(IDocument Document, FormParameters Parameters);

        /// <summary>
        /// The Distributed and Centered FR7 loop units form a second set beside the plain FR7
        /// entries above. Names such as FourInputs and FourInputsDistributed are different members,
        /// each with its own two overloads.
        /// </summary>
        Form CreateFR7TwoInterlockingsDistributedLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7TwoInterlockingsDistributedLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7TwoInterlockingsReturnDistributedLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7TwoInterlockingsReturnDistributedLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7EightInterlockingsCenteredLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7EightInterlockingsCenteredLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7FourInterlockingsReturnCenteredLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7FourInterlockingsReturnCenteredLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7TwoInputsDistributedLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7TwoInputsDistributedLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7FourInputsDistributedLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7FourInputsDistributedLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7EightInputsCenteredLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7EightInputsCenteredLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7TwoOutputsDistributedLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7TwoOutputsDistributedLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7FourOutputsDistributedLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7FourOutputsDistributedLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7TwoSupervisedOutputsDistributedLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7TwoSupervisedOutputsDistributedLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateFR7FourSupervisedOutputsDistributedLoopUnitForm(IDocument Document, FormParameters Parameters);
        Form CreateFR7FourSupervisedOutputsDistributedLoopUnitForm(IDocument Document, EBLObject Ob, FormParameters Parameters);


        /// <summary>
        /// The webserver unit has a property pair plus a download form that takes the document, the
        /// protocol and the object, the same parameter list as CreateDownloadDUSSDForm.
        /// </summary>
        Form CreateWebserverUnitPropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateWebserverUnitPropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);

        Form CreateDownloadWebserverUnitSSDForm(IDocument Document, IProtocol protocol, EBLObject Ob);

        /// <summary>
        /// Gateway5088 has two pairs, a property form and a setup wizard, both in the standard
        /// shape, so an implementation must supply all four members.
        /// </summary>
        Form CreateGateway5088PropertyForm(IDocument Document, FormParameters Parameters);
        Form CreateGateway5088PropertyForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
        Form CreateGateway5088SetupWizardForm(IDocument Document, FormParameters Parameters);
        Form CreateGateway5088SetupWizardForm(IDocument Document, EBLObject Ob, FormParameters Parameters);
    }
}
