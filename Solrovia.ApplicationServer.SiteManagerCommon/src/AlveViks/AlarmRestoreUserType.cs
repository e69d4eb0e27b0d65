namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// AllAlarmUsers is 0, so an unset value covers everyone. The doc comments map each member to a
    /// localization key.
    /// </summary>
    public enum AlarmRestoreUserType
    {
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="allAlarmUsers")
        /// </summary>
        AllAlarmUsers,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="allStaffTypes")
        /// </summary>
        AllStaffTypes,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="engineerType")
        /// </summary>
        EngineerType
    }
}
