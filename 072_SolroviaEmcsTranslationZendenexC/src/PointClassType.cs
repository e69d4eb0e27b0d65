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
    }
}
