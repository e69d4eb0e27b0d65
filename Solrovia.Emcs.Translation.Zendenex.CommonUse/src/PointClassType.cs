namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>
    /// Normal is 0, the default. The rest run 1 to 5, so reordering changes their codes.
    /// </summary>
    public enum PointClassType
    {
        Normal,
        Raid,
        Vault,
        Fire,
        Supervisory,
        Environmental,

        // Extra-parameter lengths and point classes from this value upward carry the door layout.
        FirstCardAccessPoint,
        NonAlarming,
        Unknown = 0x7F,

        // Names the Zendenex translators (077) use.
        AuxTamperInput = 128,
        DiagnosticInput = 129,
        FaultInput = 130,
        IntrusionInput = 131,
        LaTamperInput = 132,
        Latched = 133,
        None = 134,
        UsePointMap = 135,
    }
}
