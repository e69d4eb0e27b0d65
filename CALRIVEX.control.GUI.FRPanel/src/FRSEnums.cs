/*
 * Declares the fire-record panel's enumerations: search failure reasons with NoError fixed at 0,
 * log download kinds, fault control kinds, and search kinds whose members carry explicit
 * hexadecimal values.
 */
using System.Windows;
using System.Windows.Controls;


using BRARINIA.ZENRELIA.Types;

// UTF-8N

namespace CALRIVEX.control.GUI.FRPanel
{
    public enum FRSSearchErrorType
    {
        NoError = 0,
        NowSearchingError,
        NoFireAlarmUnitsError,
        ExecThreadError,

        AlarmTimeError,
        NoRecordFoundError,
    }


    #region eFRDownloadLogKind

    public enum eFRDownloadLogKind
    {
        General,
        Fire
    }
    #endregion
    #region FaultControls

    /// <summary>Fault control kinds enumeration.</summary>
    public enum eFaultControls
    {
        Ack
    }
    #endregion
    #region FireSearchKind
    public enum FRSSearchKind
    {
        S_General = 0x05,
        S_FireAlarm = 0x06,
        S_Interlocking = 0x07
    }
    #endregion
}
