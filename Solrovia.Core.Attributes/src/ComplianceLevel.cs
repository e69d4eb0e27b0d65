namespace Solrovia.Core.Attributes
{
    /// <summary>
    /// The underlying values follow declaration order, with Default as 0 and the grades from 1 up.
    /// Reordering changes the stored and compared numbers.
    /// </summary>
    public enum ComplianceLevel
    {
        Default,
        EN50131Grade4,
        EN50131Grade3,
        EN50131Grade2,
        BankConfig1058,
        UKBankConfig,
        SIACP01Config,
        NFA2P,
        ASNZS2201Class5,

        // Levels named by the configuration classes.
        /// <summary> En </summary>
        En,

        /// <summary> Bsi </summary>
        Bsi,

        /// <summary> Type B </summary>
        TypeB,

        /// <summary> Not Applicable </summary>
        NotApplicable,

        /// <summary> Operational </summary>
        Operational,

        /// <summary> Level0 </summary>
        Level0,

        /// <summary> Level1 </summary>
        Level1,

        /// <summary> Level2 </summary>
        Level2,

        /// <summary> Level3 </summary>
        Level3,

        /// <summary> Level4 </summary>
        Level4,

        /// <summary> UL </summary>
        UL,

        /// <summary> None </summary>
        None = Default,

        /// <summary> CL None </summary>
        CL_None = Default,

        /// <summary> Compliance Level None </summary>
        ComplianceLevelNone = Default,

        /// <summary> Undefined </summary>
        Undefined = Default,

        /// <summary> Unknown </summary>
        Unknown = Default,

        /// <summary> Grade2 </summary>
        Grade2 = EN50131Grade2,

        /// <summary> Grade3 </summary>
        Grade3 = EN50131Grade3,

        /// <summary> NONE </summary>
        NONE = Default,
    }

    public enum ComplianceLevel8003Display
    {
        Default,
        /// <summary>
        /// These members reuse ComplianceLevel's numbers, so a cast between the two enums keeps the
        /// meaning, for example EN50131Grade3 is 2 in both.
        /// </summary>
        EN50131Grade3 = ComplianceLevel.EN50131Grade3,
        EN50131Grade4 = ComplianceLevel.EN50131Grade4,
        ASNZS2201Class5 = ComplianceLevel.ASNZS2201Class5
    }

}
