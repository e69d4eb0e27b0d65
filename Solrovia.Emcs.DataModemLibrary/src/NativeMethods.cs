namespace Solrovia.Emcs.DataModemLibrary
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    /// <summary>
    /// Windows TAPI 2.x (tapi32.dll) and kernel32 declarations used by Tapi32Manager and
    /// ModemConnection. Layouts and values follow tapi.h and winbase.h. Where tapi32.dll is
    /// absent (Linux, Mono) the first call throws DllNotFoundException, which the callers catch.
    /// </summary>
    internal static class NativeMethods
    {
        private const string Tapi = "tapi32.dll";
        private const string Kernel = "kernel32.dll";

        #region kernel32

        public const uint WAIT_OBJECT_0 = 0x00000000;
        public const uint WAIT_ABANDONED_0 = 0x00000080;
        public const uint WAIT_TIMEOUT = 0x00000102;
        public const int ERROR_IO_PENDING = 997;

        /// <summary>
        /// Serial settings block; the bit fields of the third DWORD are reached through properties.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DCB
        {
            public uint DCBlength;
            public uint BaudRate;
            public uint Flags;
            public ushort wReserved;
            public ushort XonLim;
            public ushort XoffLim;
            public byte ByteSize;
            public byte Parity;
            public byte StopBits;
            public byte XonChar;
            public byte XoffChar;
            public byte ErrorChar;
            public byte EofChar;
            public byte EvtChar;
            public ushort wReserved1;

            private const int abortOnErrorBit = 14;

            /// <summary>
            /// fAbortOnError: bit 14 of the flags.
            /// </summary>
            public uint fAbortOnError
            {
                get { return (Flags >> abortOnErrorBit) & 1u; }
                set { Flags = (Flags & ~(1u << abortOnErrorBit)) | ((value & 1u) << abortOnErrorBit); }
            }
        }

        [DllImport(Kernel, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetCommState(IntPtr hFile, ref DCB lpDCB);

        [DllImport(Kernel, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetCommState(IntPtr hFile, ref DCB lpDCB);

        [DllImport(Kernel, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool CloseHandle(IntPtr hObject);

        [DllImport(Kernel, SetLastError = true, CharSet = CharSet.Auto)]
        public static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, string lpName);

        [DllImport(Kernel, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ResetEvent(IntPtr hEvent);

        [DllImport(Kernel, SetLastError = true)]
        public static extern uint WaitForMultipleObjects(uint nCount, IntPtr[] lpHandles, bool bWaitAll, uint dwMilliseconds);

        [DllImport(Kernel, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool WriteFile(IntPtr hFile, byte[] lpBuffer, uint nNumberOfBytesToWrite,
            UIntPtr lpNumberOfBytesWritten, ref NativeOverlapped lpOverlapped);

        [DllImport(Kernel, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ReadFile(IntPtr hFile, byte[] lpBuffer, uint nNumberOfBytesToRead,
            UIntPtr lpNumberOfBytesRead, ref NativeOverlapped lpOverlapped);

        [DllImport(Kernel, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetOverlappedResult(IntPtr hFile, ref NativeOverlapped lpOverlapped,
            out uint lpNumberOfBytesTransferred, bool bWait);

        #endregion

        #region TAPI constants

        public enum LineErrReturn
        {
            LINEERR_OK = 0,
            LINEERR_ALLOCATED = unchecked((int)0x80000001),
            LINEERR_BADDEVICEID = unchecked((int)0x80000002),
            LINEERR_INCOMPATIBLEAPIVERSION = unchecked((int)0x8000000C),
            LINEERR_INVALAPPHANDLE = unchecked((int)0x80000015),
            LINEERR_INVALCALLHANDLE = unchecked((int)0x80000018),
            LINEERR_INVALLINEHANDLE = unchecked((int)0x8000002B),
            LINEERR_INVALPOINTER = unchecked((int)0x80000035),
            LINEERR_NODEVICE = unchecked((int)0x80000042),
            LINEERR_NOMEM = unchecked((int)0x80000044),
            LINEERR_OPERATIONFAILED = unchecked((int)0x80000048),
            LINEERR_STRUCTURETOOSMALL = unchecked((int)0x8000004D),
        }

        public enum LineMessageId : uint
        {
            LINE_ADDRESSSTATE = 0,
            LINE_CALLINFO = 1,
            LINE_CALLSTATE = 2,
            LINE_CLOSE = 3,
            LINE_DEVSPECIFIC = 4,
            LINE_DEVSPECIFICFEATURE = 5,
            LINE_GATHERDIGITS = 6,
            LINE_GENERATE = 7,
            LINE_LINEDEVSTATE = 8,
            LINE_MONITORDIGITS = 9,
            LINE_MONITORMEDIA = 10,
            LINE_MONITORTONE = 11,
            LINE_REPLY = 12,
            LINE_REQUEST = 13,
            PHONE_BUTTON = 14,
            PHONE_CLOSE = 15,
            PHONE_DEVSPECIFIC = 16,
            PHONE_REPLY = 17,
            PHONE_STATE = 18,
            LINE_CREATE = 19,
            PHONE_CREATE = 20,
            LINE_AGENTSPECIFIC = 21,
            LINE_AGENTSTATUS = 22,
            LINE_APPNEWCALL = 23,
            LINE_PROXYREQUEST = 24,
            LINE_REMOVE = 25,
            PHONE_REMOVE = 26,
            LINE_CALLDEVSPECIFICFEATURE = 27,
            LINE_AGENTSTATUSEX = 29,
            LINE_PROXYSTATUS = 31,
            LINE_DEVSPECIFICEX = 34
        }

        public static class LineCallState
        {
            public const int LINECALLSTATE_IDLE = 0x00000001;
            public const int LINECALLSTATE_OFFERING = 0x00000002;
            public const int LINECALLSTATE_CONNECTED = 0x00000100;
            public const int LINECALLSTATE_DISCONNECTED = 0x00004000;
        }

        [Flags]
        public enum LineMediaMode : uint
        {
            LINEMEDIAMODE_UNKNOWN = 0x00000002,
            LINEMEDIAMODE_INTERACTIVEVOICE = 0x00000004,
            LINEMEDIAMODE_DATAMODEM = 0x00000010
        }

        public enum LineCallPrivilege : uint
        {
            LINECALLPRIVILEGE_NONE = 0x00000001,
            LINECALLPRIVILEGE_MONITOR = 0x00000002,
            LINECALLPRIVILEGE_OWNER = 0x00000004
        }

        public enum LineInitializeOption : uint
        {
            LINEINITIALIZEEXOPTION_USEHIDDENWINDOW = 0x00000001,
            LINEINITIALIZEEXOPTION_USEEVENT = 0x00000002,
            LINEINITIALIZEEXOPTION_USECOMPLETIONPORT = 0x00000003
        }

        public enum LineCallParamFlags : uint
        {
            LINECALLPARAMFLAGS_SECURE = 0x00000001,
            LINECALLPARAMFLAGS_IDLE = 0x00000010
        }

        public enum BearerMode : uint
        {
            LINEBEARERMODE_VOICE = 0x00000001,
            LINEBEARERMODE_DATA = 0x00000010
        }

        public enum AddressMode : uint
        {
            LINEADDRESSMODE_ADDRESSID = 0x00000001,
            LINEADDRESSMODE_DIALABLEADDR = 0x00000002
        }

        public enum StringFormat : uint
        {
            STRINGFORMAT_ASCII = 0x00000001,
            STRINGFORMAT_DBCS = 0x00000002,
            STRINGFORMAT_UNICODE = 0x00000003,
            STRINGFORMAT_BINARY = 0x00000004
        }

        public enum LineSelect : uint
        {
            LINECALLSELECT_LINE = 0x00000001,
            LINECALLSELECT_ADDRESS = 0x00000002,
            LINECALLSELECT_CALL = 0x00000004
        }

        #endregion

        #region TAPI structures

        [StructLayout(LayoutKind.Sequential)]
        public struct LineMessage
        {
            public uint hDevice;
            public LineMessageId dwMessageID;
            public IntPtr dwCallbackInstance;
            public IntPtr dwParam1;
            public IntPtr dwParam2;
            public IntPtr dwParam3;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct LineInitializeExParams
        {
            public uint dwTotalSize;
            public uint dwNeededSize;
            public uint dwUsedSize;
            public LineInitializeOption dwOptions;
            public IntPtr hEvent;
            public uint dwCompletionKey;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct LineExtensionId
        {
            public uint dwExtensionID0;
            public uint dwExtensionID1;
            public uint dwExtensionID2;
            public uint dwExtensionID3;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct LineDialParams
        {
            public uint dwDialPause;
            public uint dwDialSpeed;
            public uint dwDigitDuration;
            public uint dwWaitForDialtone;
        }

        /// <summary>
        /// LINEDEVCAPS (TAPI 2.2 fixed part). A class, because it is filled with PtrToStructure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class LineDevCaps
        {
            public uint dwTotalSize;
            public uint dwNeededSize;
            public uint dwUsedSize;
            public uint dwProviderInfoSize;
            public uint dwProviderInfoOffset;
            public uint dwSwitchInfoSize;
            public uint dwSwitchInfoOffset;
            public uint dwPermanentLineID;
            public uint dwLineNameSize;
            public uint dwLineNameOffset;
            public StringFormat dwStringFormat;
            public uint dwAddressModes;
            public uint dwNumAddresses;
            public uint dwBearerModes;
            public uint dwMaxRate;
            public uint dwMediaModes;
            public uint dwGenerateToneModes;
            public uint dwGenerateToneMaxNumFreq;
            public uint dwGenerateDigitModes;
            public uint dwMonitorToneMaxNumFreq;
            public uint dwMonitorToneMaxNumEntries;
            public uint dwMonitorDigitModes;
            public uint dwGatherDigitsMinTimeout;
            public uint dwGatherDigitsMaxTimeout;
            public uint dwMedCtlDigitMaxListSize;
            public uint dwMedCtlMediaMaxListSize;
            public uint dwMedCtlToneMaxListSize;
            public uint dwMedCtlCallStateMaxListSize;
            public uint dwDevCapFlags;
            public uint dwMaxNumActiveCalls;
            public uint dwAnswerMode;
            public uint dwRingModes;
            public uint dwLineStates;
            public uint dwUUIAcceptSize;
            public uint dwUUIAnswerSize;
            public uint dwUUIMakeCallSize;
            public uint dwUUIDropSize;
            public uint dwUUISendUserUserInfoSize;
            public uint dwUUICallInfoSize;
            public LineDialParams MinDialParams;
            public LineDialParams MaxDialParams;
            public LineDialParams DefaultDialParams;
            public uint dwNumTerminals;
            public uint dwTerminalCapsSize;
            public uint dwTerminalCapsOffset;
            public uint dwTerminalTextEntrySize;
            public uint dwTerminalTextSize;
            public uint dwTerminalTextOffset;
            public uint dwDevSpecificSize;
            public uint dwDevSpecificOffset;
            public uint dwLineFeatures;
            public uint dwSettableDevStatus;
            public uint dwDeviceClassesSize;
            public uint dwDeviceClassesOffset;
            public Guid PermanentLineGuid;
        }

        /// <summary>
        /// LINECALLINFO (TAPI 2.0 fixed part: 81 DWORDs); only the handle of the owning line is read.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct LineCallInfo
        {
            public uint dwTotalSize;
            public uint dwNeededSize;
            public uint dwUsedSize;
            public uint hLine;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 77)]
            public uint[] remainder;
        }

        /// <summary>
        /// LINECALLPARAMS (TAPI 2.0 fixed part).
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct LineCallParams
        {
            public uint dwTotalSize;
            public BearerMode dwBearerMode;
            public uint dwMinRate;
            public uint dwMaxRate;
            public uint dwMediaMode;
            public LineCallParamFlags dwCallParamFlags;
            public AddressMode dwAddressMode;
            public uint dwAddressID;
            public LineDialParams DialParams;
            public uint dwOrigAddressSize;
            public uint dwOrigAddressOffset;
            public uint dwDisplayableAddressSize;
            public uint dwDisplayableAddressOffset;
            public uint dwCalledPartySize;
            public uint dwCalledPartyOffset;
            public uint dwCommentSize;
            public uint dwCommentOffset;
            public uint dwUserUserInfoSize;
            public uint dwUserUserInfoOffset;
            public uint dwHighLevelCompSize;
            public uint dwHighLevelCompOffset;
            public uint dwLowLevelCompSize;
            public uint dwLowLevelCompOffset;
            public uint dwDevSpecificSize;
            public uint dwDevSpecificOffset;
            public uint dwPredictiveAutoTransferStates;
            public uint dwTargetAddressSize;
            public uint dwTargetAddressOffset;
            public uint dwSendingFlowspecSize;
            public uint dwSendingFlowspecOffset;
            public uint dwReceivingFlowspecSize;
            public uint dwReceivingFlowspecOffset;
            public uint dwDeviceClassSize;
            public uint dwDeviceClassOffset;
            public uint dwDeviceConfigSize;
            public uint dwDeviceConfigOffset;
            public uint dwCallDataSize;
            public uint dwCallDataOffset;
            public uint dwNoAnswerTimeout;
            public uint dwCallingPartyIDSize;
            public uint dwCallingPartyIDOffset;
        }

        /// <summary>
        /// VARSTRING with room for 1024 bytes of string data right after the fixed part.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct VarString
        {
            public uint dwTotalSize;
            public uint dwNeededSize;
            public uint dwUsedSize;
            public StringFormat dwStringFormat;
            public uint dwStringSize;
            public uint dwStringOffset;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
            public byte[] buffer;
        }

        /// <summary>
        /// LINECALLBACK; not used with the event option.
        /// </summary>
        public delegate void LineCallback(uint hDevice, uint dwMessage, IntPtr dwInstance, IntPtr dwParam1, IntPtr dwParam2, IntPtr dwParam3);

        #endregion

        #region TAPI functions

        [DllImport(Tapi, CharSet = CharSet.Ansi)]
        public static extern LineErrReturn lineInitializeExA(out uint lphLineApp, IntPtr hInstance, LineCallback lpfnCallback,
            string lpszFriendlyAppName, out uint lpdwNumDevs, ref uint lpdwAPIVersion, ref LineInitializeExParams lpLineInitializeExParams);

        [DllImport(Tapi)]
        public static extern LineErrReturn lineShutdown(uint hLineApp);

        [DllImport(Tapi)]
        public static extern LineErrReturn lineNegotiateAPIVersion(uint hLineApp, uint dwDeviceID, uint dwAPILowVersion,
            uint dwAPIHighVersion, out uint lpdwAPIVersion, out LineExtensionId lpExtensionID);

        [DllImport(Tapi)]
        public static extern LineErrReturn lineGetDevCapsA(uint hLineApp, uint dwDeviceID, uint dwAPIVersion, uint dwExtVersion, IntPtr lpLineDevCaps);

        /// <summary>
        /// dwCallbackInstance and lpCallParams are passed as null here.
        /// </summary>
        [DllImport(Tapi)]
        public static extern LineErrReturn lineOpenA(uint hLineApp, uint dwDeviceID, out uint lphLine, uint dwAPIVersion,
            uint dwExtVersion, byte[] dwCallbackInstance, LineCallPrivilege dwPrivileges, LineMediaMode dwMediaModes, byte[] lpCallParams);

        [DllImport(Tapi)]
        public static extern LineErrReturn lineClose(uint hLine);

        [DllImport(Tapi, CharSet = CharSet.Ansi)]
        public static extern LineErrReturn lineGetID(uint hLine, uint dwAddressID, uint hCall, LineSelect dwSelect,
            ref VarString lpDeviceID, string lpszDeviceClass);

        [DllImport(Tapi, CharSet = CharSet.Ansi)]
        public static extern LineErrReturn lineMakeCallA(uint hLine, out uint lphCall, string lpszDestAddress, uint dwCountryCode, IntPtr lpCallParams);

        [DllImport(Tapi, CharSet = CharSet.Ansi)]
        public static extern LineErrReturn lineAnswer(uint hCall, string lpsUserUserInfo, uint dwSize);

        [DllImport(Tapi, CharSet = CharSet.Ansi)]
        public static extern LineErrReturn lineDrop(uint hCall, string lpsUserUserInfo, uint dwSize);

        [DllImport(Tapi)]
        public static extern LineErrReturn lineDeallocateCall(uint hCall);

        [DllImport(Tapi)]
        public static extern LineErrReturn lineGetMessage(uint hLineApp, out LineMessage lpMessage, uint dwTimeout);

        [DllImport(Tapi)]
        public static extern LineErrReturn lineGetCallInfoA(uint hCall, ref LineCallInfo lpCallInfo);

        #endregion
    }
}
