namespace Solrovia.ResourceManagement.Properties.Resources {
    
    
    public partial class Resources {
        public static string CardFormat_Template_GenericWiegand35 {
            get {
                return ResourceManager.GetString("CardFormat_Template_GenericWiegand35", resourceCulture);
            }
        }
        public static string CardFormat_Template_GenericWiegand36 {
            get {
                return ResourceManager.GetString("CardFormat_Template_GenericWiegand36", resourceCulture);
            }
        }
        public static string CardFormat_Template_GenericWiegand37 {
            get {
                return ResourceManager.GetString("CardFormat_Template_GenericWiegand37", resourceCulture);
            }
        }
        public static string CardFormat_Template_GenericWiegand39 {
            get {
                return ResourceManager.GetString("CardFormat_Template_GenericWiegand39", resourceCulture);
            }
        }
        public static string CardFormat_Template_MagStripe2 {
            get {
                return ResourceManager.GetString("CardFormat_Template_MagStripe2", resourceCulture);
            }
        }
        public static string CardFormat_Template_Mifare34 {
            get {
                return ResourceManager.GetString("CardFormat_Template_Mifare34", resourceCulture);
            }
        }
        public static string CardFormat_Template_Mifare40 {
            get {
                return ResourceManager.GetString("CardFormat_Template_Mifare40", resourceCulture);
            }
        }
        public static string CardFormat_Template_Wiegand26 {
            get {
                return ResourceManager.GetString("CardFormat_Template_Wiegand26", resourceCulture);
            }
        }
        public static string CardholderDetailReport_Description_AllCardholders {
            get {
                return ResourceManager.GetString("CardholderDetailReport_Description_AllCardholders", resourceCulture);
            }
        }
        public static string CardholderDetailReport_Description_CardFacilityNumber {
            get {
                return ResourceManager.GetString("CardholderDetailReport_Description_CardFacilityNumber", resourceCulture);
            }
        }
        public static string CardholderDetailReport_Description_CardIssueNumber {
            get {
                return ResourceManager.GetString("CardholderDetailReport_Description_CardIssueNumber", resourceCulture);
            }
        }
        public static string CardholderDetailReport_Description_CardNumberFrom {
            get {
                return ResourceManager.GetString("CardholderDetailReport_Description_CardNumberFrom", resourceCulture);
            }
        }
        public static string CardholderDetailReport_Description_CardNumberTo {
            get {
                return ResourceManager.GetString("CardholderDetailReport_Description_CardNumberTo", resourceCulture);
            }
        }
        public static string CardholderDetailReport_DisplayName_AllCardholders {
            get {
                return ResourceManager.GetString("CardholderDetailReport_DisplayName_AllCardholders", resourceCulture);
            }
        }
        public static string CardholderDetailReport_DisplayName_CardFacilityNumber {
            get {
                return ResourceManager.GetString("CardholderDetailReport_DisplayName_CardFacilityNumber", resourceCulture);
            }
        }
        public static string CardholderDetailReport_DisplayName_CardIssueNumber {
            get {
                return ResourceManager.GetString("CardholderDetailReport_DisplayName_CardIssueNumber", resourceCulture);
            }
        }
        public static string CardholderDetailReport_DisplayName_CardNumberFrom {
            get {
                return ResourceManager.GetString("CardholderDetailReport_DisplayName_CardNumberFrom", resourceCulture);
            }
        }
        public static string CardholderDetailReport_DisplayName_CardNumberTo {
            get {
                return ResourceManager.GetString("CardholderDetailReport_DisplayName_CardNumberTo", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterCategory_CardInfo {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterCategory_CardInfo", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterCategory_CardOptions {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterCategory_CardOptions", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterCategory_PersonalInfo {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterCategory_PersonalInfo", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterCategory_UserDefined {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterCategory_UserDefined", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_AddressCity {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_AddressCity", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_AddressPostCode {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_AddressPostCode", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_AddressState {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_AddressState", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_AddressStreet {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_AddressStreet", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_CardPrintedNo {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_CardPrintedNo", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_CardStatusName {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_CardStatusName", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_CardTypeName {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_CardTypeName", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_CardUsageCount {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_CardUsageCount", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_CardUserTypeName {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_CardUserTypeName", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_CardValidFromDate {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_CardValidFromDate", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_CardValidToDate {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_CardValidToDate", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_DateOfBirth {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_DateOfBirth", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_DepartmentName {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_DepartmentName", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_FirstName {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_FirstName", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_FlagAddByteToPin {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_FlagAddByteToPin", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_FlagDegradedMode {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_FlagDegradedMode", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_FlagDualUser {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_FlagDualUser", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_FlagEscortCapable {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_FlagEscortCapable", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_FlagEscortRequired {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_FlagEscortRequired", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_FlagExecutive {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_FlagExecutive", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_FlagExtendedTime {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_FlagExtendedTime", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_FlagPermanent {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_FlagPermanent", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_FlagSupervisor {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_FlagSupervisor", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_FlagUsePin {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_FlagUsePin", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_LastName {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_LastName", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_MiddleName {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_MiddleName", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_ModifyDateTime {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_ModifyDateTime", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_ModifyOperatorName {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_ModifyOperatorName", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_PersonalId {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_PersonalId", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_PhoneHome {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_PhoneHome", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_PhoneOffice {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_PhoneOffice", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_PhoneOfficeExt {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_PhoneOfficeExt", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_TitleName {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_TitleName", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_UserDefinedField1 {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_UserDefinedField1", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_UserDefinedField10 {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_UserDefinedField10", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_UserDefinedField11 {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_UserDefinedField11", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_UserDefinedField12 {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_UserDefinedField12", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_UserDefinedField13 {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_UserDefinedField13", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_UserDefinedField14 {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_UserDefinedField14", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_UserDefinedField15 {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_UserDefinedField15", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_UserDefinedField16 {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_UserDefinedField16", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_UserDefinedField2 {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_UserDefinedField2", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_UserDefinedField3 {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_UserDefinedField3", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_UserDefinedField4 {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_UserDefinedField4", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_UserDefinedField5 {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_UserDefinedField5", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_UserDefinedField6 {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_UserDefinedField6", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_UserDefinedField7 {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_UserDefinedField7", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_UserDefinedField8 {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_UserDefinedField8", resourceCulture);
            }
        }
        public static string CardholderFilter_ParameterName_UserDefinedField9 {
            get {
                return ResourceManager.GetString("CardholderFilter_ParameterName_UserDefinedField9", resourceCulture);
            }
        }
        public static string CardholderFilter_SearchOption_Between {
            get {
                return ResourceManager.GetString("CardholderFilter_SearchOption_Between", resourceCulture);
            }
        }
        public static string CardholderFilter_SearchOption_EqualTo {
            get {
                return ResourceManager.GetString("CardholderFilter_SearchOption_EqualTo", resourceCulture);
            }
        }
        public static string CardholderFilter_SearchOption_False {
            get {
                return ResourceManager.GetString("CardholderFilter_SearchOption_False", resourceCulture);
            }
        }
        public static string CardholderFilter_SearchOption_GreaterThan {
            get {
                return ResourceManager.GetString("CardholderFilter_SearchOption_GreaterThan", resourceCulture);
            }
        }
        public static string CardholderFilter_SearchOption_GreaterThanOrEqualTo {
            get {
                return ResourceManager.GetString("CardholderFilter_SearchOption_GreaterThanOrEqualTo", resourceCulture);
            }
        }
        public static string CardholderFilter_SearchOption_LessThan {
            get {
                return ResourceManager.GetString("CardholderFilter_SearchOption_LessThan", resourceCulture);
            }
        }
        public static string CardholderFilter_SearchOption_LessThanOrEqualTo {
            get {
                return ResourceManager.GetString("CardholderFilter_SearchOption_LessThanOrEqualTo", resourceCulture);
            }
        }
        public static string CardholderFilter_SearchOption_Like {
            get {
                return ResourceManager.GetString("CardholderFilter_SearchOption_Like", resourceCulture);
            }
        }
        public static string CardholderFilter_SearchOption_NotBetween {
            get {
                return ResourceManager.GetString("CardholderFilter_SearchOption_NotBetween", resourceCulture);
            }
        }
        public static string CardholderFilter_SearchOption_NotEqualTo {
            get {
                return ResourceManager.GetString("CardholderFilter_SearchOption_NotEqualTo", resourceCulture);
            }
        }
        public static string CardholderFilter_SearchOption_NotLike {
            get {
                return ResourceManager.GetString("CardholderFilter_SearchOption_NotLike", resourceCulture);
            }
        }
        public static string CardholderFilter_SearchOption_NotOneOf {
            get {
                return ResourceManager.GetString("CardholderFilter_SearchOption_NotOneOf", resourceCulture);
            }
        }
        public static string CardholderFilter_SearchOption_OneOf {
            get {
                return ResourceManager.GetString("CardholderFilter_SearchOption_OneOf", resourceCulture);
            }
        }
        public static string CardholderFilter_SearchOption_True {
            get {
                return ResourceManager.GetString("CardholderFilter_SearchOption_True", resourceCulture);
            }
        }
        public static string CardholderInfoReport_Description_AllCardholders {
            get {
                return ResourceManager.GetString("CardholderInfoReport_Description_AllCardholders", resourceCulture);
            }
        }
        public static string CardholderInfoReport_Description_CardFacilityNumber {
            get {
                return ResourceManager.GetString("CardholderInfoReport_Description_CardFacilityNumber", resourceCulture);
            }
        }
        public static string CardholderInfoReport_Description_CardIssueNumber {
            get {
                return ResourceManager.GetString("CardholderInfoReport_Description_CardIssueNumber", resourceCulture);
            }
        }
        public static string CardholderInfoReport_Description_CardNumberFrom {
            get {
                return ResourceManager.GetString("CardholderInfoReport_Description_CardNumberFrom", resourceCulture);
            }
        }
        public static string CardholderInfoReport_Description_CardNumberTo {
            get {
                return ResourceManager.GetString("CardholderInfoReport_Description_CardNumberTo", resourceCulture);
            }
        }
        public static string CardholderInfoReport_DisplayName_AllCardholders {
            get {
                return ResourceManager.GetString("CardholderInfoReport_DisplayName_AllCardholders", resourceCulture);
            }
        }
        public static string CardholderInfoReport_DisplayName_CardFacilityNumber {
            get {
                return ResourceManager.GetString("CardholderInfoReport_DisplayName_CardFacilityNumber", resourceCulture);
            }
        }
        public static string CardholderInfoReport_DisplayName_CardIssueNumber {
            get {
                return ResourceManager.GetString("CardholderInfoReport_DisplayName_CardIssueNumber", resourceCulture);
            }
        }
        public static string CardholderInfoReport_DisplayName_CardNumberFrom {
            get {
                return ResourceManager.GetString("CardholderInfoReport_DisplayName_CardNumberFrom", resourceCulture);
            }
        }
        public static string CardholderInfoReport_DisplayName_CardNumberTo {
            get {
                return ResourceManager.GetString("CardholderInfoReport_DisplayName_CardNumberTo", resourceCulture);
            }
        }
        public static string CardholderLostStolenReport_Description_AllCardholders {
            get {
                return ResourceManager.GetString("CardholderLostStolenReport_Description_AllCardholders", resourceCulture);
            }
        }
        public static string CardholderLostStolenReport_Description_CardFacilityNumber {
            get {
                return ResourceManager.GetString("CardholderLostStolenReport_Description_CardFacilityNumber", resourceCulture);
            }
        }
        public static string CardholderLostStolenReport_Description_CardIssueNumber {
            get {
                return ResourceManager.GetString("CardholderLostStolenReport_Description_CardIssueNumber", resourceCulture);
            }
        }
        public static string CardholderLostStolenReport_Description_CardNumberFrom {
            get {
                return ResourceManager.GetString("CardholderLostStolenReport_Description_CardNumberFrom", resourceCulture);
            }
        }
        public static string CardholderLostStolenReport_Description_CardNumberTo {
            get {
                return ResourceManager.GetString("CardholderLostStolenReport_Description_CardNumberTo", resourceCulture);
            }
        }
        public static string CardholderLostStolenReport_DisplayName_AllCardholders {
            get {
                return ResourceManager.GetString("CardholderLostStolenReport_DisplayName_AllCardholders", resourceCulture);
            }
        }
        public static string CardholderLostStolenReport_DisplayName_CardFacilityNumber {
            get {
                return ResourceManager.GetString("CardholderLostStolenReport_DisplayName_CardFacilityNumber", resourceCulture);
            }
        }
        public static string CardholderLostStolenReport_DisplayName_CardIssueNumber {
            get {
                return ResourceManager.GetString("CardholderLostStolenReport_DisplayName_CardIssueNumber", resourceCulture);
            }
        }
        public static string CardholderLostStolenReport_DisplayName_CardNumberFrom {
            get {
                return ResourceManager.GetString("CardholderLostStolenReport_DisplayName_CardNumberFrom", resourceCulture);
            }
        }
        public static string CardholderLostStolenReport_DisplayName_CardNumberTo {
            get {
                return ResourceManager.GetString("CardholderLostStolenReport_DisplayName_CardNumberTo", resourceCulture);
            }
        }
        public static string CardholderValidDateReport_Description_AllCardholders {
            get {
                return ResourceManager.GetString("CardholderValidDateReport_Description_AllCardholders", resourceCulture);
            }
        }
        public static string CardholderValidDateReport_Description_CardFacilityNumber {
            get {
                return ResourceManager.GetString("CardholderValidDateReport_Description_CardFacilityNumber", resourceCulture);
            }
        }
        public static string CardholderValidDateReport_Description_CardIssueNumber {
            get {
                return ResourceManager.GetString("CardholderValidDateReport_Description_CardIssueNumber", resourceCulture);
            }
        }
        public static string CardholderValidDateReport_Description_CardNumberFrom {
            get {
                return ResourceManager.GetString("CardholderValidDateReport_Description_CardNumberFrom", resourceCulture);
            }
        }
        public static string CardholderValidDateReport_Description_CardNumberTo {
            get {
                return ResourceManager.GetString("CardholderValidDateReport_Description_CardNumberTo", resourceCulture);
            }
        }
        public static string CardholderValidDateReport_DisplayName_AllCardholders {
            get {
                return ResourceManager.GetString("CardholderValidDateReport_DisplayName_AllCardholders", resourceCulture);
            }
        }
        public static string CardholderValidDateReport_DisplayName_CardFacilityNumber {
            get {
                return ResourceManager.GetString("CardholderValidDateReport_DisplayName_CardFacilityNumber", resourceCulture);
            }
        }
        public static string CardholderValidDateReport_DisplayName_CardIssueNumber {
            get {
                return ResourceManager.GetString("CardholderValidDateReport_DisplayName_CardIssueNumber", resourceCulture);
            }
        }
        public static string CardholderValidDateReport_DisplayName_CardNumberFrom {
            get {
                return ResourceManager.GetString("CardholderValidDateReport_DisplayName_CardNumberFrom", resourceCulture);
            }
        }
        public static string CardholderValidDateReport_DisplayName_CardNumberTo {
            get {
                return ResourceManager.GetString("CardholderValidDateReport_DisplayName_CardNumberTo", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_Description_AccessDateTo", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_Description_AllCardholders {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_Description_AllCardholders", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_Description_CardFacilityNumber {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_Description_CardFacilityNumber", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_Description_CardIssueNumber {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_Description_CardIssueNumber", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_Description_CardNumberEnd {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_Description_CardNumberEnd", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_Description_CardNumberStart {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_Description_CardNumberStart", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_Description_EndTime {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_Description_EndTime", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_Description_SiteNumberEnd {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_Description_SiteNumberEnd", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_Description_SiteNumberStart {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_Description_SiteNumberStart", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_Description_StartTime {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_Description_StartTime", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_Description_WithinTimeInterval {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_Description_WithinTimeInterval", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_DisplayName_AllCardholders {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_DisplayName_AllCardholders", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_DisplayName_CardFacilityNumber {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_DisplayName_CardFacilityNumber", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_DisplayName_CardIssueNumber {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_DisplayName_CardIssueNumber", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_DisplayName_CardNumberEnd {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_DisplayName_CardNumberEnd", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_DisplayName_CardNumberStart {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_DisplayName_CardNumberStart", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_DisplayName_EndTime {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_DisplayName_EndTime", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_DisplayName_SiteNumberEnd {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_DisplayName_SiteNumberEnd", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_DisplayName_SiteNumberStart {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_DisplayName_SiteNumberStart", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_DisplayName_StartTime {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_DisplayName_StartTime", resourceCulture);
            }
        }
        public static string CardNotProgrammedReport_DisplayName_WithinTimeInterval {
            get {
                return ResourceManager.GetString("CardNotProgrammedReport_DisplayName_WithinTimeInterval", resourceCulture);
            }
        }
        public static string CardProfiles {
            get {
                return ResourceManager.GetString("CardProfiles", resourceCulture);
            }
        }
        public static string CardProfilesForm {
            get {
                return ResourceManager.GetString("CardProfilesForm", resourceCulture);
            }
        }
        public static string CardTempAccessInfoReport_Description_AllCardholders {
            get {
                return ResourceManager.GetString("CardTempAccessInfoReport_Description_AllCardholders", resourceCulture);
            }
        }
        public static string CardTempAccessInfoReport_Description_CardFacilityNumber {
            get {
                return ResourceManager.GetString("CardTempAccessInfoReport_Description_CardFacilityNumber", resourceCulture);
            }
        }
        public static string CardTempAccessInfoReport_Description_CardIssueNumber {
            get {
                return ResourceManager.GetString("CardTempAccessInfoReport_Description_CardIssueNumber", resourceCulture);
            }
        }
        public static string CardTempAccessInfoReport_Description_CardNumberFrom {
            get {
                return ResourceManager.GetString("CardTempAccessInfoReport_Description_CardNumberFrom", resourceCulture);
            }
        }
        public static string CardTempAccessInfoReport_Description_CardNumberTo {
            get {
                return ResourceManager.GetString("CardTempAccessInfoReport_Description_CardNumberTo", resourceCulture);
            }
        }
        public static string CardTempAccessInfoReport_DisplayName_AllCardholders {
            get {
                return ResourceManager.GetString("CardTempAccessInfoReport_DisplayName_AllCardholders", resourceCulture);
            }
        }
        public static string CardTempAccessInfoReport_DisplayName_CardFacilityNumber {
            get {
                return ResourceManager.GetString("CardTempAccessInfoReport_DisplayName_CardFacilityNumber", resourceCulture);
            }
        }
        public static string CardTempAccessInfoReport_DisplayName_CardIssueNumber {
            get {
                return ResourceManager.GetString("CardTempAccessInfoReport_DisplayName_CardIssueNumber", resourceCulture);
            }
        }
        public static string CardTempAccessInfoReport_DisplayName_CardNumberFrom {
            get {
                return ResourceManager.GetString("CardTempAccessInfoReport_DisplayName_CardNumberFrom", resourceCulture);
            }
        }
        public static string CardTempAccessInfoReport_DisplayName_CardNumberTo {
            get {
                return ResourceManager.GetString("CardTempAccessInfoReport_DisplayName_CardNumberTo", resourceCulture);
            }
        }
        public static string CardType_Category_Connection {
            get {
                return ResourceManager.GetString("CardType_Category_Connection", resourceCulture);
            }
        }
        public static string CardType_Category_General {
            get {
                return ResourceManager.GetString("CardType_Category_General", resourceCulture);
            }
        }
        public static string CardType_Category_MaxControl {
            get {
                return ResourceManager.GetString("CardType_Category_MaxControl", resourceCulture);
            }
        }
        public static string CardType_Category_WarningControl {
            get {
                return ResourceManager.GetString("CardType_Category_WarningControl", resourceCulture);
            }
        }
        public static string CardType_Description_AllowAccessLevelFourEight {
            get {
                return ResourceManager.GetString("CardType_Description_AllowAccessLevelFourEight", resourceCulture);
            }
        }
        public static string CardType_Description_AllowAccessLevelOneFive {
            get {
                return ResourceManager.GetString("CardType_Description_AllowAccessLevelOneFive", resourceCulture);
            }
        }
        public static string CardType_Description_AllowAccessLevelThreeSeven {
            get {
                return ResourceManager.GetString("CardType_Description_AllowAccessLevelThreeSeven", resourceCulture);
            }
        }
        public static string CardType_Description_AllowAccessLevelTwoSix {
            get {
                return ResourceManager.GetString("CardType_Description_AllowAccessLevelTwoSix", resourceCulture);
            }
        }
        public static string CardType_Description_AllowAccessOverMaxCount {
            get {
                return ResourceManager.GetString("CardType_Description_AllowAccessOverMaxCount", resourceCulture);
            }
        }
        public static string CardType_Description_AllowPassbackOverride {
            get {
                return ResourceManager.GetString("CardType_Description_AllowPassbackOverride", resourceCulture);
            }
        }
        public static string CardType_Description_AutoBlockCardAfterFiveAttempts {
            get {
                return ResourceManager.GetString("CardType_Description_AutoBlockCardAfterFiveAttempts", resourceCulture);
            }
        }
    }
}
