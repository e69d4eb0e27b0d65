namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// The communication alarm type
    /// </summary>
    public enum CommunicationAlarmType
    {
        /// <summary>
        /// The RTU offline
        /// </summary>
        RtuOffline,
        
        /// <summary>
        /// The data line communications failed
        /// </summary>
        DataLineCommunicationsFailed,
        
        /// <summary>
        /// The dialup communications started
        /// </summary>
        DialupCommunicationsStarted,
        
        /// <summary>
        /// The dialup connect
        /// </summary>
        DialupConnect,
        
        /// <summary>
        /// The X25 call disconnect
        /// </summary>
        X25CallDisconnect,
        
        /// <summary>
        /// The X25 number not obtainable
        /// </summary>
        X25NumberNotObtainable,
        
        /// <summary>
        /// The X25 remote procedure error
        /// </summary>
        X25RemoteProcedureError,
        
        /// <summary>
        /// The X25 local procedure error
        /// </summary>
        X25LocalProcedureError,
        
        /// <summary>
        /// The X25 miscellaneous error
        /// </summary>
        X25MiscellaneousError,
        
        /// <summary>
        /// The telephone number not obtainable
        /// </summary>
        TelephoneNumberNotObtainable,
        
        /// <summary>
        /// The backup communications started
        /// </summary>
        BackupCommunicationsStarted,
        
        /// <summary>
        /// The sna ic session disconnect line card port a line1
        /// </summary>
        SnaICSessionDisconnectLineCardPortALine1,
        
        /// <summary>
        /// The sna og session disconnect line card port a line1
        /// </summary>
        SnaOGSessionDisconnectLineCardPortALine1,
        
        /// <summary>
        /// The sna ic session disconnect line card port a line2
        /// </summary>
        SnaICSessionDisconnectLineCardPortALine2,
        
        /// <summary>
        /// The sna og session disconnect line card port a line2
        /// </summary>
        SnaOGSessionDisconnectLineCardPortALine2,
        
        /// <summary>
        /// The sna ic session disconnect line card port b line1
        /// </summary>
        SnaICSessionDisconnectLineCardPortBLine1,
        
        /// <summary>
        /// The sna og session disconnect line card port b line1
        /// </summary>
        SnaOGSessionDisconnectLineCardPortBLine1,
        
        /// <summary>
        /// The sna ic session disconnect line card port b line2
        /// </summary>
        SnaICSessionDisconnectLineCardPortBLine2,
        
        /// <summary>
        /// The sna og session disconnect line card port b line2
        /// </summary>
        SnaOGSessionDisconnectLineCardPortBLine2,
        
        /// <summary>
        /// The x25 ic call disconnect line card port a line1
        /// </summary>
        X25ICCallDisconnectLineCardPortALine1,
        
        /// <summary>
        /// The x25 og call disconnect line card port a line1
        /// </summary>
        X25OGCallDisconnectLineCardPortALine1,
        
        /// <summary>
        /// The x25 ic call disconnect line card port a line2
        /// </summary>
        X25ICCallDisconnectLineCardPortALine2,
        
        /// <summary>
        /// The x25 og call disconnect line card port a line2
        /// </summary>
        X25OGCallDisconnectLineCardPortALine2,
        
        /// <summary>
        /// The x25 ic call disconnect line card port b line1
        /// </summary>
        X25ICCallDisconnectLineCardPortBLine1,
        
        /// <summary>
        /// The x25 og call disconnect line card port b line1
        /// </summary>
        X25OGCallDisconnectLineCardPortBLine1,
        
        /// <summary>
        /// The x25 ic call disconnect line card port b line2
        /// </summary>
        X25ICCallDisconnectLineCardPortBLine2,
        
        /// <summary>
        /// The x25 og call disconnect line card port b line2
        /// </summary>
        X25OGCallDisconnectLineCardPortBLine2,
        
        /// <summary>
        /// The x25 ic call disconnect backup line card line1
        /// </summary>
        X25ICCallDisconnectBackupLineCardLine1,
        
        /// <summary>
        /// The x25 ic call disconnect backup line card line2
        /// </summary>
        X25ICCallDisconnectBackupLineCardLine2,
        
        /// <summary>
        /// The invalid or inactive RTU connected
        /// </summary>
        InvalidOrInactiveRtuConnected,
        
        /// <summary>
        /// The dial out to RTU failed
        /// </summary>
        DialOutToRtuFailed,
        
        /// <summary>
        /// The sna ic session disconnect backup line card line1
        /// </summary>
        SnaICSessionDisconnectBackupLineCardLine1,
        
        /// <summary>
        /// The sna og session disconnect backup line card line1
        /// </summary>
        SnaOGSessionDisconnectBackupLineCardLine1,
        
        /// <summary>
        /// The sna ic session disconnect backup line card line2
        /// </summary>
        SnaICSessionDisconnectBackupLineCardLine2,
        
        /// <summary>
        /// The sna og session disconnect backup line card line2
        /// </summary>
        SnaOGSessionDisconnectBackupLineCardLine2,
        
        /// <summary>
        /// The SDLC link level lost line card port a line1
        /// </summary>
        SdlcLinkLevelLostLineCardPortALine1,
        
        /// <summary>
        /// The SDLC link level lost line card port a line2
        /// </summary>
        SdlcLinkLevelLostLineCardPortALine2,
        
        /// <summary>
        /// The SDLC link level lost line card port a line3
        /// </summary>
        SdlcLinkLevelLostLineCardPortALine3,
        
        /// <summary>
        /// The SDLC link level lost line card port a line4
        /// </summary>
        SdlcLinkLevelLostLineCardPortALine4,
        
        /// <summary>
        /// The SDLC link level lost line card port a line5
        /// </summary>
        SdlcLinkLevelLostLineCardPortALine5,
        
        /// <summary>
        /// The SDLC link level lost line card port b line1
        /// </summary>
        SdlcLinkLevelLostLineCardPortBLine1,
        
        /// <summary>
        /// The SDLC link level lost line card port b line2
        /// </summary>
        SdlcLinkLevelLostLineCardPortBLine2,
        
        /// <summary>
        /// The SDLC link level lost line card port b line3
        /// </summary>
        SdlcLinkLevelLostLineCardPortBLine3,
        
        /// <summary>
        /// The SDLC link level lost line card port b line4
        /// </summary>
        SdlcLinkLevelLostLineCardPortBLine4,
        
        /// <summary>
        /// The SDLC link level lost line card port b line5
        /// </summary>
        SdlcLinkLevelLostLineCardPortBLine5,
        
        /// <summary>
        /// The async communications lost line card port a line1
        /// </summary>
        AsyncCommunicationsLostLineCardPortALine1,
        
        /// <summary>
        /// The async communications lost line card port a line2
        /// </summary>
        AsyncCommunicationsLostLineCardPortALine2,
        
        /// <summary>
        /// The async communications lost line card port a line3
        /// </summary>
        AsyncCommunicationsLostLineCardPortALine3,
        
        /// <summary>
        /// The async communications lost line card port a line4
        /// </summary>
        AsyncCommunicationsLostLineCardPortALine4,
        
        /// <summary>
        /// The async communications lost line card port a line5
        /// </summary>
        AsyncCommunicationsLostLineCardPortALine5,
        
        /// <summary>
        /// The communications failed line card port a line1
        /// </summary>
        CommunicationsFailedLineCardPortALine1,
        
        /// <summary>
        /// The communications failed line card port a line2
        /// </summary>
        CommunicationsFailedLineCardPortALine2,
        
        /// <summary>
        /// The communications failed line card port a line3
        /// </summary>
        CommunicationsFailedLineCardPortALine3,
        
        /// <summary>
        /// The communications failed line card port a line4
        /// </summary>
        CommunicationsFailedLineCardPortALine4,
        
        /// <summary>
        /// The communications failed line card port a line5
        /// </summary>
        CommunicationsFailedLineCardPortALine5,
        
        /// <summary>
        /// The communications failed line card port b line1
        /// </summary>
        CommunicationsFailedLineCardPortBLine1,
        
        /// <summary>
        /// The communications failed line card port b line2
        /// </summary>
        CommunicationsFailedLineCardPortBLine2,
        
        /// <summary>
        /// The communications failed line card port b line3
        /// </summary>
        CommunicationsFailedLineCardPortBLine3,
        
        /// <summary>
        /// The communications failed line card port b line4
        /// </summary>
        CommunicationsFailedLineCardPortBLine4,
        
        /// <summary>
        /// The communications failed line card port b line5
        /// </summary>
        CommunicationsFailedLineCardPortBLine5,
       
        /// <summary>
        /// The RTU in xoff state
        /// </summary>
        RtuInXoffState,

        /// <summary>
        /// The dial only RTU auto activating
        /// </summary>
        DialOnlyRtuAutoActivating,

        /// <summary>
        /// The GSM connection failed
        /// </summary>
        GsmConnectionFailed,

        /// <summary>
        /// The RTU not responding on data line
        /// </summary>
        RtuNotRespondingOnDataLine,

        /// <summary>
        /// The RTU not responding on GSM
        /// </summary>
        RtuNotRespondingOnGsm,

        /// <summary>
        /// The communications reverted to local operation
        /// </summary>
        CommunicationsRevertedToLocalOperation,

        /// <summary>
        /// The connect CCU
        /// </summary>
        ConnectCcu,

        /// <summary>
        /// The connected without encrypted MAC
        /// </summary>
        ConnectedWithoutEncryptedMac,

        // Names the Zendenex translators (077) use.
        AccountFailure = 68,
        AccountLockedOut = 69,
        BenignCommsFailure = 70,
        InAlarm = 71,
        LineFailure = 72,
        MainsSupplyFailure = 73,
        PingUnreachable = 74,
        ReportingFailure = 75,
        RestoreBatteryFailure = 76,
        RestorePowerFailure = 77,
        SeriousCommsFailure = 78,
        SystemTampered = 79,
    }
}
