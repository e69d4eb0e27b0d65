namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>
    /// The alarm user type of the panel configurations, held in the low nibble of its byte (0 to
    /// 15). The standard and the enhanced-mode panels number their types separately, so the two
    /// groups below share codes; each configuration reads only its own group.
    /// </summary>
    public enum CardAccessUserType
    {
        // Standard panels
        None = 0,
        FloorLevel = 1,
        MediumSecurity = 2,
        MediumSecurityLocal = 3,
        LowVoltage = 4,
        LowVoltageLocal = 5,
        HighSecurity = 6,
        HighSecurityLocal = 7,

        // Enhanced-mode panels
        NotSpecified = 0,
        GeneralStaff1 = 1,
        GeneralStaff2 = 2,
        GeneralStaff3 = 3,
        GeneralStaff4 = 4,
        ManagerStaff = 5,
        TypeA = 6,
        TypeB = 7,
        TypeC = 8,
        TypeD = 9,
        TypeE = 10,
        TypeF = 11,
        Segment = 12,
        OnlyGeneralUsers = 13,
        StaffAndNonStaffUsers = 14,

        // Alarm-user panels: the names the translation configuration (066) uses, codes in the same nibble.
        Staff = 1,
        Contractor = 2,
        Supervisor = 3,
        Manager = 4,
        Cleaner = 5,
        Maintenance = 6,
        ParkingOperator = 7,
        ManagerInResidence = 8,
        Visitor = 9,
        Exempt = 10,
        EmergencyExempt = 11,
        Guard = 12,
        AuxiliaryGuard = 13,
        AccessPass = 14,
    }
}
