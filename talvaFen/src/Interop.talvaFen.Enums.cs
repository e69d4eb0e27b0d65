/*
 * Three enums give fixed integer codes for a detector's extra-info kind, state and type, each
 * tagged with a GUID so COM interop sees a stable type identity.
 */
namespace talvaFen
{
    [global::System.Runtime.InteropServices.GuidAttribute("7BCDCD16-78BE-45BC-9E19-22E57E824CFD")]
    public enum DetectorExtraInfoType
    {
        /// <summary>
        /// Zero is the enum's default, so an unset field reads as NONE.
        /// </summary>
        SIK_DETECTOREXTRAINFOTYPE_NONE = 0,
        SIK_DETECTOREXTRAINFOTYPE_UNKNOWN = 1,
        SIK_DETECTOREXTRAINFOTYPE_NVRFAULTINFO = 2,
        SIK_DETECTOREXTRAINFOTYPE_ISOLATEREASON = 3,
    }

    [global::System.Runtime.InteropServices.GuidAttribute("C9CC0094-4E1F-41A8-B3E0-EF8B26871C79")]
    public enum DetectorState
    {
        /// <summary>
        /// An unset DetectorState reads as UNKNOWN, the zero value.
        /// </summary>
        SIK_DETECTORSTATE_UNKNOWN = 0,
        SIK_DETECTORSTATE_ENABLED = 1,
        SIK_DETECTORSTATE_DISABLED = 2,
        SIK_DETECTORSTATE_TRIGGERED = 3,
        SIK_DETECTORSTATE_TAMPERED = 4,
    }

    [global::System.Runtime.InteropServices.GuidAttribute("698444BA-9650-46A1-8FA6-73F7A3777A5D")]
    public enum DetectorType
    {
        SIK_DETECTORTYPE_UNKNOWN = 0,
        SIK_DETECTORTYPE_ANALYTICS = 1,
        SIK_DETECTORTYPE_PHYSICAL = 2,
        SIK_DETECTORTYPE_EXTERNAL = 3,
        SIK_DETECTORTYPE_NETWORKFAULT = 4,
        SIK_DETECTORTYPE_VIDEOFAULT = 5,
        SIK_DETECTORTYPE_LOGICALAND = 6,
        SIK_DETECTORTYPE_ALARM = 7,
        SIK_DETECTORTYPE_DEVICEFAULT = 8,
        /// <summary>
        /// Here NONE is 9, not zero, so an unset DetectorType reads as UNKNOWN.
        /// </summary>
        SIK_DETECTORTYPE_NONE = 9,
        SIK_DETECTORTYPE_ONVIFNETWORKFAULT = 10,
        SIK_DETECTORTYPE_ONVIFEVENT = 11,
    }
}
