namespace BRARINIA.ZENRELIA.Data
{
    // The names the versioned G3 document serializers use for codes of the file format. Each
    // value is the number the newer serializers write in its place.

    /// <summary>Detector functionality: the value that makes a multi sensor read both of its
    /// algorithm data blocks with the combined algorithm.</summary>
    public enum eFunctionality : uint { Standard = 2, H = 2, FlashControl = 2 }
    public enum eDetectorFunctionality : uint { PHEAT = 2 }
    public enum eMultiSensorFunctionality : uint { NormalFire = 2 }
    public enum eMultiSensorsFunctionality : uint { NTEBBased = 2 }
    public enum eR4305Functionality : uint { OpticSmok = 2 }
    public enum eFunctionalityTypes : uint { Optical = 2 }
    public enum eFunctionalityType : uint { OASD = 2 }

    /// <summary>Algorithm types of a multi sensor's two algorithm data blocks: the first (0) and
    /// second (1) block's own algorithm, or the combined one (2).</summary>
    public enum eAlgorithmType : uint
    {
        INBUILT_ALGORITHM = 0, TWO_THRESHOLD_ALGORITHM = 1, NTE_BASED_ALGORITHM = 2,
        Independent = 0, SmokeIndependent = 1, Dependent = 2,
        Standard = 0, Advanced = 1, Opal = 2,
        SENSOR = 0, PHEAT = 1, SP_PHEAT = 2
    }
    public enum eOneZoneLineTypeAlgorithms : uint { Heat = 0, Smoke = 1, StandardSmoke = 2 }
    public enum AlgorithmType : uint { atHeat = 0, atPhoto = 1 }
    public enum eSmokeAlgorithmType : uint { Optical = 0, CTN = 1, MultiCriteria = 2 }
    public enum eFunctionAlgorithm : uint { ThermalDetectorAlgorithm = 0, HeatDetectorAlgorithm = 1, OpticalDetectorAlgorithm = 2 }
    public enum eAlgorithmTypes : uint { AMD4300SmokeCombined = 0, Heat = 1, Smoke = 2 }
    public enum eAlgorithmDataType : uint { Smoke = 0, Heat = 1 }

    /// <summary>Loop unit types of the algorithm data: 4 is the multi sensor.</summary>
    public enum LoopUnitType : uint { ltMultiSensor = 4 }
    public enum eMultiSensorType : uint { RSXXXBalanced = 4 }
    public enum eLoopUnitTypes : uint { AMD4300 = 4 }
    public enum eGenericDevice : uint { OpticalSmokeDetector9909 = 21, AHD9910 = 22 }

    /// <summary>Input type ids of the fan control inputs.</summary>
    public enum eUnitTypes : uint { Fan = 33, FanPhase = 34 }

    /// <summary>Loop unit types of the Dalrinor key/LED (105-108) and I/O (101-104) units.</summary>
    public enum eProductID : uint
    {
        DALRINOR_KEY_2_OUTPUT_UNIT = 101, DALRINOR_KEY_2_INPUT_UNIT = 102, DALRINOR_KEY_4_OUTPUT_UNIT = 103,
        DALRINOR_KEY_MULTIPORT_UNIT = 104, DALRINOR_KEY_LED_UNIT = 105, DALRINOR_KEY_CLASSA_LED_UNIT = 106,
        DALRINOR_KEY_CLASSA_LED_UNIT_SHORT_CIRCUIT_ISOLATOR = 107, DALRINOR_KEY_CLASSA_LED_UNIT_SHORT_CIRCUIT_ISOLATOR_2 = 108
    }

    public static class constants
    {
        public enum InputIdentification : uint { eMultiSensor = 21 }
        public enum Functionality : uint { eSmokerHeater = 2 }
        public enum AlgorithmTypes : uint { eSmokeDetector = 0, eHeatDetector = 2 }
        public enum LoopUnitType : uint { eMultiSensor = 4 }
    }

    public static class BasicDataTypes
    {
        public enum eLoopUnitType : uint { Smoke4400i = 96 }

        /// <summary>The 4400i detector's algorithm ids and the ids they move to in its own set.</summary>
        public enum eAlgorithms : uint
        {
            MeasurementValue = 21, Classic4400iUpperSensorHeadWithLAT = 22, Classic4400iLowerSensorHeadWithLAT = 23,
            Classic4400iLowerSensorHead = 24, Classic4400iUpperSensorHead = 25,
            MeasurementValue4400i = 29, Classic4400iUpperSensorHeadWithLAT4400i = 30, Classic4400iLowerSensorHeadWithLAT4400i = 31,
            Classic4400iLowerSensorHead4400i = 32, Classic4400iUpperSensorHead4400i = 33
        }
    }

    public static class EBLIIIConstants
    {
        /// <summary>DisplayUnit.Type of the FBP printer unit and of the German status display.</summary>
        public enum DisplayUnitTypes { FBP_II = 0, FBP_II_FATKY = 5 }
    }

    public static class DetectorValueList
    {
        /// <summary>Ids of the 4300 detector algorithms (L15, L35, N15, N35, H15, H35).</summary>
        public static class eDetector
        {
            public const uint L_15_4300 = 0;
            public const uint L_35_4300 = 1;
            public const uint N_15_4300 = 2;
            public const uint N_35_4300 = 3;
            public const uint H_15_4300 = 4;
            public const uint H_35_4300 = 5;
        }
    }

    /// <summary>The keywords of the file format as the 2.8 serializer names them.</summary>
    public static class Enums
    {
        public const string csA1 = "A1";
        public const string csA2 = "A2";
        public const string csALGORITHMS = "ALGORITHMS";
        public const string csBUZZER = "BUZZER";
        public const string csBUZZERDISABLED = "BUZZERDISABLED";
        public const string csCONVENTION = "CONVENTION";
        public const string csCU1 = "CU1";
        public const string csCU2 = "CU2";
        public const string csCUID = "CUID";
        public const string csDISP = "DISP";
        public const string csDISPLAYUNIT = "DISPLAYUNIT";
        public const string csDISPLAYUNITS = "DISPLAYUNITS";
        public const string csDOCUMENTHISTORY = "DOCUMENTHISTORY";
        public const string csEXTERNALFAULT = "EXTERNALFAULT";
        public const string csEXTERNALFAULTS = "EXTERNALFAULTS";
        public const string csEXTERNALPS = "EXTERNALPS";
        public const string csEXTERNALTIMECHANNEL = "EXTERNALTIMECHANNEL";
        public const string csEXTERNALTIMECHANNELS = "EXTERNALTIMECHANNELS";
        public const string csFANPHASEFAULTS = "FANPHASEFAULTS";
        public const string csFUNCTION = "FUNCTION";
        public const string csID = "ID";
        public const string csINTERLOCKINGCOMBINATION = "INTERLOCKINGCOMBINATION";
        public const string csINTERLOCKINGCOMBINATIONS = "INTERLOCKINGCOMBINATIONS";
        public const string csIS5054 = "IS5054";
        public const string csLATCHED = "LATCHED";
        public const string csNAME = "NAME";
        public const string csNATIONALHOLIDAYS = "NATIONALHOLIDAYS";
        public const string csOUTPUTSIGNALPERIODS = "OUTPUTSIGNALPERIODS";
        public const string csRS485SELECTOR = "RS485SELECTOR";
        public const string csRS485SELECTORS = "RS485SELECTORS";
        public const string csSELECTIVEALARMPRESENTATION = "SELECTIVEALARMPRESENTATION";
        public const string csSTART = "START";
        public const string csSYSTEM = "SYSTEM";
        public const string csTECHNICALWARNING = "TECHNICALWARNING";
        public const string csTECHNICALWARNINGS = "TECHNICALWARNINGS";
        public const string csTEXT = "TEXT";
        public const string csTEXTS = "TEXTS";
        public const string csTIMECHANNELS = "TIMECHANNELS";
        public const string csTYPE = "TYPE";
        public const string csZ1 = "Z1";
        public const string csZ2 = "Z2";

        public enum eDisplayUnitType { FBP = 0, GermanISM = 5 }
    }

    /// <summary>The version DocumentUpgradeHelper.Upgrade starts from for a document that needs
    /// the 2.8 layout.</summary>
    public static class Upgrade_NecessaryVersion
    {
        public const int NecessaryVersion_2v80 = 280;
    }

    public partial class G3DocumentSerializerV2_8
    {
        private const string Tab = "\t";
    }
}
