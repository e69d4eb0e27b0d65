/*
 * Numbers macro condition kinds from None at 0 to Advanced at 15 in declared order. Because None
 * is 0, a new or unset field reads as None, and inserting a member mid-list renumbers every member
 * after it.
 */
using System;
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum Macro8001ConditionType
    {
        None,           // none
        Trigger,        // trigger
        Input,          // input
        Output,         // output
        GraphicStatus,  
        TimerExpired,   // timer-expired
        TimerActivated, // timer-activated
        NetworkStatus, 
        PanelStatus,    // panel-status
        UnmaskedInput,  // unmasked-input
        TamperStatus,   // tamper-status
        OfflineStatus,  // offline-status
        InputCategory,  // AlarmPro2.06
        AnalogInput,
        TimeZone,
        Advanced        // ADVANCED CONDITION
    }
}
