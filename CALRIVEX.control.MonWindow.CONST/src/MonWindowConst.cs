namespace CALRIVEX.control.MonWindow.CONST
{
    /// <summary>
    /// EventNo of the messages between the monitor windows and the controller.
    /// </summary>
    public enum EventKind
    {
        BASIC = 0,
        ERROR = 1,
    }

    /// <summary>
    /// FunctionNo of the EventKind.BASIC messages of a monitor window (and of the controller's
    /// answers SYS_INIT, START and SYNC_TARGET_MONITOR). They lie above the numbers of the
    /// controller's own notices, so neither side takes one for the other; END_NOTICE only goes
    /// to the controller, whose UI timer takes its number as the tag 1 that ends the logout.
    /// </summary>
    public enum FunctionKind
    {
        START = 101,
        SYS_INIT,
        SYS_INIT_NOTICE,
        END_NOTICE = 1,
        LIVE_STATUS_RENEW = 105,
        ERR_STOP_WARNING,
        SELECT_MON_EVENT,
        MAP_POSITION,
        MULTI_SCREEN_EVENT,
        MONITOR_LOCK,
        OSD_CTRL,
        AVMD_CTRL,
        SYNC_TARGET_MONITOR,
        TIME_GET_NOTICE_PLAYING,
        DRAG_ZOOM,
        ALL_MONSYNC_STOP,
        REQ_CAMERA_AUDIO,
        ZOOM_CONTROL,
        IPRO_DRAGZOOM,
        AUTO_LOGOUT_MES,
        SEND_HEALTH_STATUS,
        PLAY_STOP,
        PLAY_START,
        CAMERA_CONTROL_STOP,
        REW_START,
        FF_START,
        FR_START,
        REVERSE_START,
        PAUSE,
        PB_STOP,
        SET_FACE_RECOG_SELECTED_LIST,
        SCREEN_POSITION,
        SFAVC_ENABLEDCAMERA,
    }

    /// <summary>
    /// Why a monitor window ended (EventObj.EndFromMonitor of END_NOTICE).
    /// </summary>
    public static class EndReason
    {
        public const int CLOSE = 1;
        public const int EXIT = 2;
    }

    public enum BooleanCondition
    {
        FALSE = 0,
        TRUE = 1,
    }

    /// <summary>Control codes of the matrix unit's NWCameraAudio.</summary>
    public enum CameraAudioDefine
    {
        STOP = 0,
        START = 1,
    }
}
