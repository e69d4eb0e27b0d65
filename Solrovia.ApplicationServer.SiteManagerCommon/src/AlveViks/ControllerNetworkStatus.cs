/*
 * Network status conditions of a controller, marked Serializable. Every member carries an explicit
 * value. The seven localized entries hold 0 to 6, and the rest continue from Offline at 7 to
 * ControllerToControllerDisconnected at 20, with each number used once. Because SecondaryActive is
 * 0, a default-initialised field reads as SecondaryActive.
 */
using System;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    public enum ControllerNetworkStatus
    {
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="secondaryActive")
        /// </summary>
        SecondaryActive = 0,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="dialupFailed")
        /// </summary>
        DialupFailed = 1,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="systemOnDialup")
        /// </summary>
        SystemOnDialup = 2,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="sessionLevelFail")
        /// </summary>
        SessionLevelFail = 3,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="linkLevelFail")
        /// </summary>
        LinkLevelFail = 4,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="networkDriverFail")
        /// </summary>
        NetworkDriverFail = 5,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="physicalLevelFail")
        /// </summary>
        PhysicalLevelFail = 6,
        // Names the translation configuration (066) uses.
        Offline = 7,
        CardFault = 8,
        LinkBroken = 9,
        RemoteFault = 10,
        /// <summary>
        /// Reset here is 11, while ControllerGraphicStatus gives its Reset the value 9, so casting
        /// a number from one enum to the other does not carry the meaning across.
        /// </summary>
        Reset = 11,
        DialFault = 12,
        NoAnswer = 13,
        CardholdersDatabaseDisconnected = 14,
        GlobalAntiPassbackDisconnected = 15,
        GlobalLockdownDisconnected = 16,
        ControllerToSMPDisconnectedMajorAlarm = 17,
        LocalAntiPassbackDisconnected = 18,
        NormalNetworkConnected = 19,
        ControllerToControllerDisconnected = 20,
    }
}
