using System;
using System.Collections.Generic;
using System.IO;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.G3;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Application-wide tables and settings of the configuration tool: the input and output types
    /// the model offers (their ids are the Input.Type* and Output.Type* constants), the Aspect
    /// detection types, the 4621 languages, the user settings and the current document.
    /// </summary>
    public class Application
    {
        private static Application _Instance;

        public static Application Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new Application();
                return _Instance;
            }
        }

        private readonly InputType[] _AllInputTypes;
        private readonly List<AspectLazeerDetectionType> _AspectLazeerDetectionTypes = new List<AspectLazeerDetectionType>();

        protected Application()
        {
            _AllInputTypes = new InputType[]
            {
                new InputType(Resources.INPUTTYPE_NotUsed, Input.TypeNotProgrammedInput, 0),
                new InputType(Resources.INPUTTYPE_KeyCabinet, Input.TypeKeyCabinetInput, 1),
                new InputType(Resources.INPUTTYPE_AlertAnnunciationAcknowledge, Input.TypeAlertAnnunciationAcknowledgeInput, 2),
                new InputType(Resources.INPUTTYPE_AlertAnnunciationReset, Input.TypeAlertAnnunciationResetInput, 3),
                new InputType(Resources.INPUTTYPE_FaultSignalExternalPowerSupply, Input.TypeExternalPowerFaultInput, 4),
                new InputType(Resources.INPUTTYPE_FaultSignalExternalFuses, Input.TypeExternalFusesFaultInput, 5),
                new InputType(Resources.INPUTTYPE_ExternalTimeChannel, Input.TypeExternalTimeChannelInput, 6),
                new InputType(Resources.INPUTTYPE_GeneralFire, Input.TypeGeneralFireInput, 7),
                new InputType(Resources.INPUTTYPE_ActivatedRoutingEquipment, Input.TypeActivatedAlarmTransmitterInput, 8),
                new InputType(Resources.INPUTTYPE_ExternalFault, Input.TypeExternalProgrammableTextFaultInput, 9),
                new InputType(Resources.INPUTTYPE_Interlocking, Input.TypeInterlockingInput, 10),
                new InputType(Resources.INPUTTYPE_LossOfMainPowerSourceToExternalPowerSupply, Input.TypeExternalPowerSupplyDelayedMainsFaultInput, 11),
                new InputType(Resources.INPUTTYPE_LossOfBatteryChargerToExternalPowerSupply, Input.TypeExternalPowerSupplyDelayedBatteryFaultInput, 12),
                new InputType(Resources.INPUTTYPE_DoorClosingTest, Input.TypeFireDoorClosingTestInput, 13),
                new InputType(Resources.INPUTTYPE_Prewarning, Input.TypePreWarningInput, 14),
                new InputType(Resources.INPUTTYPE_ActivatedFaultRoutingEquipment, Input.TypeActivatedFaultTransmitterInput, 15),
                new InputType(Resources.INPUTTYPE_ZoneLineInput, Input.TypeZoneLineInput, 16),
                new InputType(Resources.INPUTTYPE_ActivatedVentilation, Input.TypeActivatedVentilationInput, 17),
                new InputType(Resources.INPUTTYPE_ActivatedExtinguisher, Input.TypeActivatedExtinguishingInput, 18),
                new InputType(Resources.INPUTTYPE_ActivateOutput, Input.TypeActivateOutputInput, 19),
                new InputType(Resources.INPUTTYPE_AlarmDevicesOffOrDisableZones, Input.TypeAlarmDevicesOffOrDisableZonesInput, 20),
                new InputType(Resources.INPUTTYPE_ExtinguishingSystemAlarm, Input.TypeExtinguishingAlarmInput, 21),
                new InputType(Resources.INPUTTYPE_FaultWarningRoutingEquipmentFault, Input.TypeFaultWarningRoutingEquipmentFaultInput, 22),
                new InputType(Resources.INPUTTYPE_ExtinguishingSystemFault, Input.TypeExtinguishingSystemFaultInput, 23),
                new InputType(Resources.INPUTTYPE_ActivatedKeyCabinet, Input.TypeActivatedKeyCabinetInput, 24),
                new InputType(Resources.INPUTTYPE_Evacuate, Input.TypeEvacuate, 25),
                new InputType(Resources.INPUTTYPE_ExtinguishingStart, Input.TypeExtinguishingStart, 26),
                new InputType(Resources.INPUTTYPE_ExtinguishingStop, Input.TypeExtinguishingStop, 27),
                new InputType(Resources.INPUTTYPE_TechnicalWarning, Input.TypeTechnicalWarningInput, 28),
                new InputType(Resources.INPUTTYPE_ZoneLineInputEN54_13, Input.TypeZoneLineInputEN54_13, 29),
                new InputType(Resources.INPUTTYPE_KeyCabinetSupervisionLine, Input.TypeGermanKeyCabinetSupervision, 30),
                new InputType(Resources.INPUTTYPE_KeyCabinetFeedbackSignal, Input.TypeGermanKeyCabinetFeedback, 31),
                new InputType(Resources.INPUTTYPE_ActivateAlarmTransmitter, Input.TypeActivateAlarmTransmitter, 32),
                new InputType(Resources.INPUTTYPE_FanPhaseFault, Input.TypeFanPhaseFault, 33),
                new InputType(Resources.INPUTTYPE_FanPhaseFault, Input.TypeFanPhaseFault_2_6, 34),
                new InputType(Resources.INPUTTYPE_GermanKeyCabinetFSE, Input.TypeGermanKeyCabinetFSE, 35),
                new InputType(Resources.INPUTTYPE_DisableZoneInput, Input.TypeDisableZoneInput, 36),
                new InputType(Resources.INPUTTYPE_DisableAllAlarmDevicesInput, Input.TypeDisableAllAlarmDevicesInput, 37),
                new InputType(Resources.INPUTTYPE_DisableAllControlInput, Input.TypeDisableAllControlInput, 38),
                new InputType(Resources.INPUTTYPE_AlarmRoutingEquipmentFault, Input.TypeAlarmRoutingEquipmentFault, 39),
                new InputType("Manual activation of time channel", Input.TypeManualActivationOfTimeChannel, 40),
            };

            // The German key cabinet inputs are offered by the German convention only; the EBLOne
            // lists leave out the interlocking and fan phase inputs the EBLOne unit lacks.
            InputTypes = Select(t => !IsGermanOnly(t.Id) && !IsZoneLine(t.Id) && t.Id != Input.TypeFanPhaseFault_2_6);
            GermanInputTypes = Select(t => !IsZoneLine(t.Id) && t.Id != Input.TypeFanPhaseFault_2_6);
            InputTypesEBLOne = Select(t => !IsGermanOnly(t.Id) && !IsZoneLine(t.Id) && !IsNotOnEBLOne(t.Id));
            GermanInputTypesEBLOne = Select(t => !IsZoneLine(t.Id) && !IsNotOnEBLOne(t.Id));
            ZoneLineInputTypes = Select(t => IsZoneLine(t.Id) || t.Id == Input.TypeNotProgrammedInput);
            GermanZoneLineInputTypes = ZoneLineInputTypes;
            ZoneLineInputTypesEBLOne = ZoneLineInputTypes;
            GermanZoneLineInputTypesEBLOne = ZoneLineInputTypes;

            OutputTypes = new List<OutputType>
            {
                new OutputType { Name = Resources.OUTPUTTYPE_Control, Id = Output.TypeControl },
                new OutputType { Name = Resources.OUTPUTTYPE_FireVentilation, Id = Output.TypeVentilation },
                new OutputType { Name = Resources.OUTPUTTYPE_Extinguishing, Id = Output.TypeExtinguisher },
                new OutputType { Name = Resources.OUTPUTTYPE_AlarmDevices, Id = Output.TypeAlarmDevices },
                new OutputType { Name = Resources.OUTPUTTYPE_RoutingEquipment, Id = Output.TypeAlarmTransmitter },
                new OutputType { Name = Resources.OUTPUTTYPE_ControlNeutral, Id = Output.TypeNeutral },
                new OutputType { Name = Resources.OUTPUTTYPE_Interlocking, Id = Output.TypeInterlocking },
                new OutputType { Name = "Alarm devices for evacuation", Id = Output.TypeAlarmDeviceForEvacuation },
            };

            foreach (eAspectDetectionType t in Enum.GetValues(typeof(eAspectDetectionType)))
                _AspectLazeerDetectionTypes.Add(new AspectLazeerDetectionType(t.ToString(), (uint)t, t));

            Wireless4621Languages = new List<EBLObject>
            {
                new EBLObject("English", 0, null),
                new EBLObject(Resources.LANGUAGE_German, 1, null),
                new EBLObject(Resources.LANGUAGE_Spanish, 2, null),
            };

            UsrSettings = new UserSettings();
            LocalAppDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BRARINIA", "ZENRELIA");
            Title = "EBL configuration";
            ReportFooter = string.Format(Resources.REPORT_FooterRow1, Title, DateTime.Now.ToShortDateString());
            OpenSaveDialogFilter = Resources.DocumentFilterG3;
        }

        protected Application(UserSettings settings)
            : this()
        {
            UsrSettings = settings;
        }

        private static bool IsZoneLine(uint Id)
        {
            return Id == Input.TypeZoneLineInput || Id == Input.TypeZoneLineInputEN54_13;
        }

        private static bool IsGermanOnly(uint Id)
        {
            return Id == Input.TypeGermanKeyCabinetSupervision || Id == Input.TypeGermanKeyCabinetFeedback || Id == Input.TypeGermanKeyCabinetFSE;
        }

        private static bool IsNotOnEBLOne(uint Id)
        {
            return Id == Input.TypeInterlockingInput || Id == Input.TypeFanPhaseFault || Id == Input.TypeFanPhaseFault_2_6;
        }

        private InputType[] Select(Predicate<InputType> P)
        {
            return Array.FindAll(_AllInputTypes, P);
        }

        /// <summary>
        /// The document the tool works on; objects built without a parent take their limits from it.
        /// </summary>
        public IDocument Document { get; set; }

        public InputType[] InputTypes { get; }
        public InputType[] ZoneLineInputTypes { get; }
        public InputType[] InputTypesEBLOne { get; }
        public InputType[] ZoneLineInputTypesEBLOne { get; }
        public InputType[] GermanInputTypes { get; }
        public InputType[] GermanZoneLineInputTypes { get; }
        public InputType[] GermanInputTypesEBLOne { get; }
        public InputType[] GermanZoneLineInputTypesEBLOne { get; }

        /// <summary>
        /// The input type with this id; null for an id no type has.
        /// </summary>
        public InputType GetInputType(uint Id)
        {
            return Id < _AllInputTypes.Length ? _AllInputTypes[Id] : null;
        }

        public InputType InputTypeNotProgrammedInput => GetInputType(Input.TypeNotProgrammedInput);
        public InputType InputTypeFanPhaseFault => GetInputType(Input.TypeFanPhaseFault);
        public InputType InputTypeFanPhaseFault_2_6 => GetInputType(Input.TypeFanPhaseFault_2_6);

        /// <summary>
        /// Indexed by Output.Type.
        /// </summary>
        public List<OutputType> OutputTypes { get; }

        public AspectLazeerDetectionType GetAspectLazeerDetectionType(eAspectDetectionType Type)
        {
            return _AspectLazeerDetectionTypes.Find(t => t.DetectionType == Type);
        }

        public List<EBLObject> Wireless4621Languages { get; }

        public UserSettings UsrSettings { get; set; }

        public string LocalAppDataFolder { get; set; }

        public virtual string Title { get; set; }

        public string ReportFooter { get; set; }

        public string OpenSaveDialogFilter { get; set; }

        /// <summary>
        /// Version of the newest G3 document format, the one a document is upgraded to.
        /// </summary>
        public string CurrentDocumentVersionString { get; set; } = "3.7";
    }
}
