namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string CardBlockedExpiredNotProgrammedReport_DisplayName_CardNumberEnd {
            get {
                return ResourceManager.GetString("CardBlockedExpiredNotProgrammedReport_DisplayName_CardNumberEnd", resourceCulture);
            }
        }
        
        public static string CardBlockedExpiredNotProgrammedReport_DisplayName_CardNumberStart {
            get {
                return ResourceManager.GetString("CardBlockedExpiredNotProgrammedReport_DisplayName_CardNumberStart", resourceCulture);
            }
        }

        public static string CardBlockedExpiredNotProgrammedReport_DisplayName_EndTime {
            get {
                return ResourceManager.GetString("CardBlockedExpiredNotProgrammedReport_DisplayName_EndTime", resourceCulture);
            }
        }
        
        public static string CardBlockedExpiredNotProgrammedReport_DisplayName_SiteNumberEnd {
            get {
                return ResourceManager.GetString("CardBlockedExpiredNotProgrammedReport_DisplayName_SiteNumberEnd", resourceCulture);
            }
        }
        
        public static string CardBlockedExpiredNotProgrammedReport_DisplayName_SiteNumberStart {
            get {
                return ResourceManager.GetString("CardBlockedExpiredNotProgrammedReport_DisplayName_SiteNumberStart", resourceCulture);
            }
        }
        
        public static string CardBlockedExpiredNotProgrammedReport_DisplayName_StartTime {
            get {
                return ResourceManager.GetString("CardBlockedExpiredNotProgrammedReport_DisplayName_StartTime", resourceCulture);
            }
        }
        
        public static string CardBlockedExpiredNotProgrammedReport_DisplayName_WithinTimeInterval {
            get {
                return ResourceManager.GetString("CardBlockedExpiredNotProgrammedReport_DisplayName_WithinTimeInterval", resourceCulture);
            }
        }

        public static string CardBlockedReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("CardBlockedReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("CardBlockedReport_Description_AccessDateTo", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_Description_AllCardholders {
            get {
                return ResourceManager.GetString("CardBlockedReport_Description_AllCardholders", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_Description_CardCodeFrom {
            get {
                return ResourceManager.GetString("CardBlockedReport_Description_CardCodeFrom", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_Description_CardCodeTo {
            get {
                return ResourceManager.GetString("CardBlockedReport_Description_CardCodeTo", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_Description_CardFacilityNumber {
            get {
                return ResourceManager.GetString("CardBlockedReport_Description_CardFacilityNumber", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_Description_CardIssueNumber {
            get {
                return ResourceManager.GetString("CardBlockedReport_Description_CardIssueNumber", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_Description_OperatorNumber {
            get {
                return ResourceManager.GetString("CardBlockedReport_Description_OperatorNumber", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_Description_PartitionBit {
            get {
                return ResourceManager.GetString("CardBlockedReport_Description_PartitionBit", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_Description_SiteNumberFrom {
            get {
                return ResourceManager.GetString("CardBlockedReport_Description_SiteNumberFrom", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_Description_SiteNumberTo {
            get {
                return ResourceManager.GetString("CardBlockedReport_Description_SiteNumberTo", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_Description_TimeFrom {
            get {
                return ResourceManager.GetString("CardBlockedReport_Description_TimeFrom", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_Description_TimeTo {
            get {
                return ResourceManager.GetString("CardBlockedReport_Description_TimeTo", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_Description_WithinTimeInterval {
            get {
                return ResourceManager.GetString("CardBlockedReport_Description_WithinTimeInterval", resourceCulture);
            }
        }

        public static string CardBlockedReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("CardBlockedReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("CardBlockedReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_DisplayName_AllCardholders {
            get {
                return ResourceManager.GetString("CardBlockedReport_DisplayName_AllCardholders", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_DisplayName_CardCodeFrom {
            get {
                return ResourceManager.GetString("CardBlockedReport_DisplayName_CardCodeFrom", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_DisplayName_CardCodeTo {
            get {
                return ResourceManager.GetString("CardBlockedReport_DisplayName_CardCodeTo", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_DisplayName_CardFacilityNumber {
            get {
                return ResourceManager.GetString("CardBlockedReport_DisplayName_CardFacilityNumber", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_DisplayName_CardIssueNumber {
            get {
                return ResourceManager.GetString("CardBlockedReport_DisplayName_CardIssueNumber", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_DisplayName_SiteNumberFrom {
            get {
                return ResourceManager.GetString("CardBlockedReport_DisplayName_SiteNumberFrom", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_DisplayName_SiteNumberTo {
            get {
                return ResourceManager.GetString("CardBlockedReport_DisplayName_SiteNumberTo", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_DisplayName_TimeFrom {
            get {
                return ResourceManager.GetString("CardBlockedReport_DisplayName_TimeFrom", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_DisplayName_TimeTo {
            get {
                return ResourceManager.GetString("CardBlockedReport_DisplayName_TimeTo", resourceCulture);
            }
        }
        
        public static string CardBlockedReport_DisplayName_WithinTimeInterval {
            get {
                return ResourceManager.GetString("CardBlockedReport_DisplayName_WithinTimeInterval", resourceCulture);
            }
        }

        public static string CardDuplicatedPrintedNumberReport_Description_AllCardholders {
            get {
                return ResourceManager.GetString("CardDuplicatedPrintedNumberReport_Description_AllCardholders", resourceCulture);
            }
        }
        
        public static string CardDuplicatedPrintedNumberReport_Description_CardFacilityNumber {
            get {
                return ResourceManager.GetString("CardDuplicatedPrintedNumberReport_Description_CardFacilityNumber", resourceCulture);
            }
        }
        
        public static string CardDuplicatedPrintedNumberReport_Description_CardIssueNumber {
            get {
                return ResourceManager.GetString("CardDuplicatedPrintedNumberReport_Description_CardIssueNumber", resourceCulture);
            }
        }
        
        public static string CardDuplicatedPrintedNumberReport_Description_CardNumberFrom {
            get {
                return ResourceManager.GetString("CardDuplicatedPrintedNumberReport_Description_CardNumberFrom", resourceCulture);
            }
        }
        
        public static string CardDuplicatedPrintedNumberReport_Description_CardNumberTo {
            get {
                return ResourceManager.GetString("CardDuplicatedPrintedNumberReport_Description_CardNumberTo", resourceCulture);
            }
        }

        public static string CardDuplicatedPrintedNumberReport_DisplayName_AllCardholders {
            get {
                return ResourceManager.GetString("CardDuplicatedPrintedNumberReport_DisplayName_AllCardholders", resourceCulture);
            }
        }
        
        public static string CardDuplicatedPrintedNumberReport_DisplayName_CardFacilityNumber {
            get {
                return ResourceManager.GetString("CardDuplicatedPrintedNumberReport_DisplayName_CardFacilityNumber", resourceCulture);
            }
        }
        
        public static string CardDuplicatedPrintedNumberReport_DisplayName_CardIssueNumber {
            get {
                return ResourceManager.GetString("CardDuplicatedPrintedNumberReport_DisplayName_CardIssueNumber", resourceCulture);
            }
        }
        
        public static string CardDuplicatedPrintedNumberReport_DisplayName_CardNumberFrom {
            get {
                return ResourceManager.GetString("CardDuplicatedPrintedNumberReport_DisplayName_CardNumberFrom", resourceCulture);
            }
        }
        
        public static string CardDuplicatedPrintedNumberReport_DisplayName_CardNumberTo {
            get {
                return ResourceManager.GetString("CardDuplicatedPrintedNumberReport_DisplayName_CardNumberTo", resourceCulture);
            }
        }

        public static string CardExpiredInXDaysReport_Description_AllCardholders {
            get {
                return ResourceManager.GetString("CardExpiredInXDaysReport_Description_AllCardholders", resourceCulture);
            }
        }
        
        public static string CardExpiredInXDaysReport_Description_CardFacilityNumber {
            get {
                return ResourceManager.GetString("CardExpiredInXDaysReport_Description_CardFacilityNumber", resourceCulture);
            }
        }
        
        public static string CardExpiredInXDaysReport_Description_CardIssueNumber {
            get {
                return ResourceManager.GetString("CardExpiredInXDaysReport_Description_CardIssueNumber", resourceCulture);
            }
        }
        
        public static string CardExpiredInXDaysReport_Description_CardNumberFrom {
            get {
                return ResourceManager.GetString("CardExpiredInXDaysReport_Description_CardNumberFrom", resourceCulture);
            }
        }
        
        public static string CardExpiredInXDaysReport_Description_CardNumberTo {
            get {
                return ResourceManager.GetString("CardExpiredInXDaysReport_Description_CardNumberTo", resourceCulture);
            }
        }
        
        public static string CardExpiredInXDaysReport_Description_ExpiredDays {
            get {
                return ResourceManager.GetString("CardExpiredInXDaysReport_Description_ExpiredDays", resourceCulture);
            }
        }
        
        public static string CardExpiredInXDaysReport_DisplayName_AllCardholders {
            get {
                return ResourceManager.GetString("CardExpiredInXDaysReport_DisplayName_AllCardholders", resourceCulture);
            }
        }
        
        public static string CardExpiredInXDaysReport_DisplayName_CardFacilityNumber {
            get {
                return ResourceManager.GetString("CardExpiredInXDaysReport_DisplayName_CardFacilityNumber", resourceCulture);
            }
        }
        
        public static string CardExpiredInXDaysReport_DisplayName_CardIssueNumber {
            get {
                return ResourceManager.GetString("CardExpiredInXDaysReport_DisplayName_CardIssueNumber", resourceCulture);
            }
        }
        
        public static string CardExpiredInXDaysReport_DisplayName_CardNumberFrom {
            get {
                return ResourceManager.GetString("CardExpiredInXDaysReport_DisplayName_CardNumberFrom", resourceCulture);
            }
        }
        
        public static string CardExpiredInXDaysReport_DisplayName_CardNumberTo {
            get {
                return ResourceManager.GetString("CardExpiredInXDaysReport_DisplayName_CardNumberTo", resourceCulture);
            }
        }
        
        public static string CardExpiredInXDaysReport_DisplayName_ExpiredDays {
            get {
                return ResourceManager.GetString("CardExpiredInXDaysReport_DisplayName_ExpiredDays", resourceCulture);
            }
        }

        public static string CardExpiredReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("CardExpiredReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string CardExpiredReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("CardExpiredReport_Description_AccessDateTo", resourceCulture);
            }
        }
        
        public static string CardExpiredReport_Description_AllCardholders {
            get {
                return ResourceManager.GetString("CardExpiredReport_Description_AllCardholders", resourceCulture);
            }
        }
        
        public static string CardExpiredReport_Description_CardFacilityNumber {
            get {
                return ResourceManager.GetString("CardExpiredReport_Description_CardFacilityNumber", resourceCulture);
            }
        }
        
        public static string CardExpiredReport_Description_CardIssueNumber {
            get {
                return ResourceManager.GetString("CardExpiredReport_Description_CardIssueNumber", resourceCulture);
            }
        }
        
        public static string CardExpiredReport_Description_CardNumberEnd {
            get {
                return ResourceManager.GetString("CardExpiredReport_Description_CardNumberEnd", resourceCulture);
            }
        }
        
        public static string CardExpiredReport_Description_CardNumberStart {
            get {
                return ResourceManager.GetString("CardExpiredReport_Description_CardNumberStart", resourceCulture);
            }
        }
        
        public static string CardExpiredReport_Description_EndTime {
            get {
                return ResourceManager.GetString("CardExpiredReport_Description_EndTime", resourceCulture);
            }
        }
        
        public static string CardExpiredReport_Description_SiteNumberEnd {
            get {
                return ResourceManager.GetString("CardExpiredReport_Description_SiteNumberEnd", resourceCulture);
            }
        }
        
        public static string CardExpiredReport_Description_SiteNumberStart {
            get {
                return ResourceManager.GetString("CardExpiredReport_Description_SiteNumberStart", resourceCulture);
            }
        }
        
        public static string CardExpiredReport_Description_StartTime {
            get {
                return ResourceManager.GetString("CardExpiredReport_Description_StartTime", resourceCulture);
            }
        }
        
        public static string CardExpiredReport_Description_WithinTimeInterval {
            get {
                return ResourceManager.GetString("CardExpiredReport_Description_WithinTimeInterval", resourceCulture);
            }
        }

        public static string CardExpiredReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("CardExpiredReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string CardExpiredReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("CardExpiredReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        
        public static string CardExpiredReport_DisplayName_AllCardholders {
            get {
                return ResourceManager.GetString("CardExpiredReport_DisplayName_AllCardholders", resourceCulture);
            }
        }
        
        public static string CardExpiredReport_DisplayName_CardFacilityNumber {
            get {
                return ResourceManager.GetString("CardExpiredReport_DisplayName_CardFacilityNumber", resourceCulture);
            }
        }
       
        public static string CardExpiredReport_DisplayName_CardIssueNumber {
            get {
                return ResourceManager.GetString("CardExpiredReport_DisplayName_CardIssueNumber", resourceCulture);
            }
        }
        
        public static string CardExpiredReport_DisplayName_CardNumberEnd {
            get {
                return ResourceManager.GetString("CardExpiredReport_DisplayName_CardNumberEnd", resourceCulture);
            }
        }
        
        public static string CardExpiredReport_DisplayName_CardNumberStart {
            get {
                return ResourceManager.GetString("CardExpiredReport_DisplayName_CardNumberStart", resourceCulture);
            }
        }
        
        public static string CardExpiredReport_DisplayName_EndTime {
            get {
                return ResourceManager.GetString("CardExpiredReport_DisplayName_EndTime", resourceCulture);
            }
        }
        
        public static string CardExpiredReport_DisplayName_SiteNumberEnd {
            get {
                return ResourceManager.GetString("CardExpiredReport_DisplayName_SiteNumberEnd", resourceCulture);
            }
        }
        
        public static string CardExpiredReport_DisplayName_SiteNumberStart {
            get {
                return ResourceManager.GetString("CardExpiredReport_DisplayName_SiteNumberStart", resourceCulture);
            }
        }
        
        public static string CardExpiredReport_DisplayName_StartTime {
            get {
                return ResourceManager.GetString("CardExpiredReport_DisplayName_StartTime", resourceCulture);
            }
        }
        
        public static string CardExpiredReport_DisplayName_WithinTimeInterval {
            get {
                return ResourceManager.GetString("CardExpiredReport_DisplayName_WithinTimeInterval", resourceCulture);
            }
        }

        public static string CardFormat_Category_CardIssue {
            get {
                return ResourceManager.GetString("CardFormat_Category_CardIssue", resourceCulture);
            }
        }
        
        public static string CardFormat_Category_CardNumber {
            get {
                return ResourceManager.GetString("CardFormat_Category_CardNumber", resourceCulture);
            }
        }
        
        public static string CardFormat_Category_FacilityCode {
            get {
                return ResourceManager.GetString("CardFormat_Category_FacilityCode", resourceCulture);
            }
        }
        
        public static string CardFormat_Category_General {
            get {
                return ResourceManager.GetString("CardFormat_Category_General", resourceCulture);
            }
        }
        
        public static string CardFormat_Category_ParityCheck1 {
            get {
                return ResourceManager.GetString("CardFormat_Category_ParityCheck1", resourceCulture);
            }
        }
        
        public static string CardFormat_Category_ParityCheck2 {
            get {
                return ResourceManager.GetString("CardFormat_Category_ParityCheck2", resourceCulture);
            }
        }
        
        public static string CardFormat_Category_ParityCheck3 {
            get {
                return ResourceManager.GetString("CardFormat_Category_ParityCheck3", resourceCulture);
            }
        }

        public static string CardFormat_Description_CardIssueLength {
            get {
                return ResourceManager.GetString("CardFormat_Description_CardIssueLength", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_CardIssueStartPosition {
            get {
                return ResourceManager.GetString("CardFormat_Description_CardIssueStartPosition", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_CardNumberLength {
            get {
                return ResourceManager.GetString("CardFormat_Description_CardNumberLength", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_CardNumberStartPosition {
            get {
                return ResourceManager.GetString("CardFormat_Description_CardNumberStartPosition", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_DegradedMode {
            get {
                return ResourceManager.GetString("CardFormat_Description_DegradedMode", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_FacilityCodeLength {
            get {
                return ResourceManager.GetString("CardFormat_Description_FacilityCodeLength", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_FacilityCodeStartPosition {
            get {
                return ResourceManager.GetString("CardFormat_Description_FacilityCodeStartPosition", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_InvertBits {
            get {
                return ResourceManager.GetString("CardFormat_Description_InvertBits", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_NumOfWiegandBits {
            get {
                return ResourceManager.GetString("CardFormat_Description_NumOfWiegandBits", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_ParityCheck1Length {
            get {
                return ResourceManager.GetString("CardFormat_Description_ParityCheck1Length", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_ParityCheck1Mask {
            get {
                return ResourceManager.GetString("CardFormat_Description_ParityCheck1Mask", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_ParityCheck1ParityMask {
            get {
                return ResourceManager.GetString("CardFormat_Description_ParityCheck1ParityMask", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_ParityCheck1ParityType {
            get {
                return ResourceManager.GetString("CardFormat_Description_ParityCheck1ParityType", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_ParityCheck1StartPosition {
            get {
                return ResourceManager.GetString("CardFormat_Description_ParityCheck1StartPosition", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_ParityCheck2Length {
            get {
                return ResourceManager.GetString("CardFormat_Description_ParityCheck2Length", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_ParityCheck2Mask {
            get {
                return ResourceManager.GetString("CardFormat_Description_ParityCheck2Mask", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_ParityCheck2ParityMask {
            get {
                return ResourceManager.GetString("CardFormat_Description_ParityCheck2ParityMask", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_ParityCheck2ParityType {
            get {
                return ResourceManager.GetString("CardFormat_Description_ParityCheck2ParityType", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_ParityCheck2StartPosition {
            get {
                return ResourceManager.GetString("CardFormat_Description_ParityCheck2StartPosition", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_ParityCheck3Length {
            get {
                return ResourceManager.GetString("CardFormat_Description_ParityCheck3Length", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_ParityCheck3Mask {
            get {
                return ResourceManager.GetString("CardFormat_Description_ParityCheck3Mask", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_ParityCheck3ParityMask {
            get {
                return ResourceManager.GetString("CardFormat_Description_ParityCheck3ParityMask", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_ParityCheck3ParityType {
            get {
                return ResourceManager.GetString("CardFormat_Description_ParityCheck3ParityType", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_ParityCheck3StartPosition {
            get {
                return ResourceManager.GetString("CardFormat_Description_ParityCheck3StartPosition", resourceCulture);
            }
        }
        
        public static string CardFormat_Description_ReverseBits {
            get {
                return ResourceManager.GetString("CardFormat_Description_ReverseBits", resourceCulture);
            }
        }

        public static string CardFormat_Display_CardIssueLength {
            get {
                return ResourceManager.GetString("CardFormat_Display_CardIssueLength", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_CardIssueStartPosition {
            get {
                return ResourceManager.GetString("CardFormat_Display_CardIssueStartPosition", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_CardNumberLength {
            get {
                return ResourceManager.GetString("CardFormat_Display_CardNumberLength", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_CardNumberStartPosition {
            get {
                return ResourceManager.GetString("CardFormat_Display_CardNumberStartPosition", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_DegradedMode {
            get {
                return ResourceManager.GetString("CardFormat_Display_DegradedMode", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_FacilityCodeLength {
            get {
                return ResourceManager.GetString("CardFormat_Display_FacilityCodeLength", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_FacilityCodeStartPosition {
            get {
                return ResourceManager.GetString("CardFormat_Display_FacilityCodeStartPosition", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_InvertBits {
            get {
                return ResourceManager.GetString("CardFormat_Display_InvertBits", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_NumOfWiegandBits {
            get {
                return ResourceManager.GetString("CardFormat_Display_NumOfWiegandBits", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_ParityCheck1Length {
            get {
                return ResourceManager.GetString("CardFormat_Display_ParityCheck1Length", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_ParityCheck1Mask {
            get {
                return ResourceManager.GetString("CardFormat_Display_ParityCheck1Mask", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_ParityCheck1ParityMask {
            get {
                return ResourceManager.GetString("CardFormat_Display_ParityCheck1ParityMask", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_ParityCheck1ParityType {
            get {
                return ResourceManager.GetString("CardFormat_Display_ParityCheck1ParityType", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_ParityCheck1StartPosition {
            get {
                return ResourceManager.GetString("CardFormat_Display_ParityCheck1StartPosition", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_ParityCheck2Length {
            get {
                return ResourceManager.GetString("CardFormat_Display_ParityCheck2Length", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_ParityCheck2Mask {
            get {
                return ResourceManager.GetString("CardFormat_Display_ParityCheck2Mask", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_ParityCheck2ParityMask {
            get {
                return ResourceManager.GetString("CardFormat_Display_ParityCheck2ParityMask", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_ParityCheck2ParityType {
            get {
                return ResourceManager.GetString("CardFormat_Display_ParityCheck2ParityType", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_ParityCheck2StartPosition {
            get {
                return ResourceManager.GetString("CardFormat_Display_ParityCheck2StartPosition", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_ParityCheck3Length {
            get {
                return ResourceManager.GetString("CardFormat_Display_ParityCheck3Length", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_ParityCheck3Mask {
            get {
                return ResourceManager.GetString("CardFormat_Display_ParityCheck3Mask", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_ParityCheck3ParityMask {
            get {
                return ResourceManager.GetString("CardFormat_Display_ParityCheck3ParityMask", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_ParityCheck3ParityType {
            get {
                return ResourceManager.GetString("CardFormat_Display_ParityCheck3ParityType", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_ParityCheck3StartPosition {
            get {
                return ResourceManager.GetString("CardFormat_Display_ParityCheck3StartPosition", resourceCulture);
            }
        }
        
        public static string CardFormat_Display_ReverseBits {
            get {
                return ResourceManager.GetString("CardFormat_Display_ReverseBits", resourceCulture);
            }
        }

        public static string CardFormat_Enum_CardFormatDegradedMode_All {
            get {
                return ResourceManager.GetString("CardFormat_Enum_CardFormatDegradedMode_All", resourceCulture);
            }
        }
        
        public static string CardFormat_Enum_CardFormatDegradedMode_CardNumber {
            get {
                return ResourceManager.GetString("CardFormat_Enum_CardFormatDegradedMode_CardNumber", resourceCulture);
            }
        }
        
        public static string CardFormat_Enum_CardFormatDegradedMode_FacilityCode {
            get {
                return ResourceManager.GetString("CardFormat_Enum_CardFormatDegradedMode_FacilityCode", resourceCulture);
            }
        }
        
        public static string CardFormat_Enum_CardFormatDegradedMode_FacilityCodeAndCardNumber {
            get {
                return ResourceManager.GetString("CardFormat_Enum_CardFormatDegradedMode_FacilityCodeAndCardNumber", resourceCulture);
            }
        }
        
        public static string CardFormat_Enum_CardFormatDegradedMode_None {
            get {
                return ResourceManager.GetString("CardFormat_Enum_CardFormatDegradedMode_None", resourceCulture);
            }
        }
        
        public static string CardFormat_Enum_CardFormatFieldType_Bits {
            get {
                return ResourceManager.GetString("CardFormat_Enum_CardFormatFieldType_Bits", resourceCulture);
            }
        }
        
        public static string CardFormat_Enum_CardFormatFieldType_Bytes {
            get {
                return ResourceManager.GetString("CardFormat_Enum_CardFormatFieldType_Bytes", resourceCulture);
            }
        }
        
        public static string CardFormat_Enum_CardFormatFieldType_Nibbles {
            get {
                return ResourceManager.GetString("CardFormat_Enum_CardFormatFieldType_Nibbles", resourceCulture);
            }
        }
        
        public static string CardFormat_Enum_CardFormatFieldType_Unused {
            get {
                return ResourceManager.GetString("CardFormat_Enum_CardFormatFieldType_Unused", resourceCulture);
            }
        }
        
        public static string CardFormat_Enum_CardFormatParityType_Even {
            get {
                return ResourceManager.GetString("CardFormat_Enum_CardFormatParityType_Even", resourceCulture);
            }
        }
        
        public static string CardFormat_Enum_CardFormatParityType_Odd {
            get {
                return ResourceManager.GetString("CardFormat_Enum_CardFormatParityType_Odd", resourceCulture);
            }
        }
        
        public static string CardFormat_Error_FieldDesignatorInCodeField {
            get {
                return ResourceManager.GetString("CardFormat_Error_FieldDesignatorInCodeField", resourceCulture);
            }
        }
        
        public static string CardFormat_Error_FieldDesignatorInIssueField {
            get {
                return ResourceManager.GetString("CardFormat_Error_FieldDesignatorInIssueField", resourceCulture);
            }
        }
        
        public static string CardFormat_Error_FieldDesignatorInNibblesInFacilityField {
            get {
                return ResourceManager.GetString("CardFormat_Error_FieldDesignatorInNibblesInFacilityField", resourceCulture);
            }
        }
        
        public static string CardFormat_Error_FieldLengthInCodeField {
            get {
                return ResourceManager.GetString("CardFormat_Error_FieldLengthInCodeField", resourceCulture);
            }
        }
        
        public static string CardFormat_Error_FieldLengthInFacilityField {
            get {
                return ResourceManager.GetString("CardFormat_Error_FieldLengthInFacilityField", resourceCulture);
            }
        }
        
        public static string CardFormat_Error_FieldLengthInIssueField {
            get {
                return ResourceManager.GetString("CardFormat_Error_FieldLengthInIssueField", resourceCulture);
            }
        }
        
        public static string CardFormat_Error_FieldOffsetInCodeField {
            get {
                return ResourceManager.GetString("CardFormat_Error_FieldOffsetInCodeField", resourceCulture);
            }
        }
        
        public static string CardFormat_Error_FieldOffsetInFacilityField {
            get {
                return ResourceManager.GetString("CardFormat_Error_FieldOffsetInFacilityField", resourceCulture);
            }
        }
        
        public static string CardFormat_Error_FieldOffsetInIssueField {
            get {
                return ResourceManager.GetString("CardFormat_Error_FieldOffsetInIssueField", resourceCulture);
            }
        }
        
        public static string CardFormat_Error_NoLogicalId {
            get {
                return ResourceManager.GetString("CardFormat_Error_NoLogicalId", resourceCulture);
            }
        }
        
        public static string CardFormat_Error_NumOfWiegandBits {
            get {
                return ResourceManager.GetString("CardFormat_Error_NumOfWiegandBits", resourceCulture);
            }
        }
        
        public static string CardFormat_Error_Zero {
            get {
                return ResourceManager.GetString("CardFormat_Error_Zero", resourceCulture);
            }
        }

        public static string CardFormat_Template_Full56GenericWiegand {
            get {
                return ResourceManager.GetString("CardFormat_Template_Full56GenericWiegand", resourceCulture);
            }
        }
        
        public static string CardFormat_Template_GenericWiegand26 {
            get {
                return ResourceManager.GetString("CardFormat_Template_GenericWiegand26", resourceCulture);
            }
        }
        
        public static string CardFormat_Template_GenericWiegand32 {
            get {
                return ResourceManager.GetString("CardFormat_Template_GenericWiegand32", resourceCulture);
            }
        }
    }
}
