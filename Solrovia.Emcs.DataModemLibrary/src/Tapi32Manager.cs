/*
 * Wraps TAPI line handling for data modems behind one shared, process-wide manager. Instance
 * creates the object under a lock and runs Initialize, which calls lineInitializeEx, walks every
 * line device, and records a ModemInfo for each device that supports the data-modem media mode,
 * has a readable line name and reports a port name. The first lineOpen starts a background thread
 * that polls lineGetMessage and turns call-state, reply and close messages into the Connected,
 * Disconnected, RingingDetected and LineClosed events. lineMakeCall and lineAnswer store their
 * asynchronous request ids in connectRequests, so a failing LINE_REPLY can be reported as a
 * disconnect on the right line. Users register through incrementReferenceCount, and Dispose shuts
 * TAPI down only when that count drops below one.
 */
namespace Solrovia.Emcs.DataModemLibrary
{
    using System;

    /// <summary>
    /// Handles TAPI32 specifics. Used by the AvailableModems and DataModem classes.
    /// </summary>
    internal sealed class Tapi32Manager : IDisposable
    {
        /// <summary>
        /// We're using version 2.0 of the API.
        /// </summary>
        private const uint SupportedApiVersion = 0x00020000;

        /// <summary>
        /// Name by which we initialize ourselves with TAPI32.
        /// </summary>
        private const string ApplicationName = "Solrovia Communications Library";

        /// <summary>
        /// Singleton object.
        /// </summary>
        private static Tapi32Manager instance;
        /// <summary>
        /// Guards both creation and initialization in Instance and the reference-count decrement
        /// and teardown in Dispose, so the two cannot interleave.
        /// </summary>
        private static readonly object singletonLock = new object();

        /// <summary>
        /// TAPI32 handle obtained by lineInitialize.
        /// </summary>
        private uint tapiHandle;

        /// <summary>
        /// Data modem array of ArrayList type.
        /// </summary>
        private System.Collections.ArrayList devices;

        /// <summary>
        /// Thread used to obtain message from TAPI32.
        /// </summary>
        private System.Threading.Thread eventHandlerThread;

        /// <summary>
        /// Set to true by Dispose to stop the event handler thread.
        /// </summary>
        private bool shuttingDown;

        /// <summary>
        /// Counts users registered through incrementReferenceCount; Instance does not raise it.
        /// Each Dispose lowers it and TAPI is shut down once it falls below one, so an object
        /// nobody registered is torn down by its first Dispose (0 becomes -1).
        /// </summary>
        private int referenceCount;

        /// <summary>
        /// Connect requests we are waiting for.
        /// </summary>
        private System.Collections.ArrayList connectRequests;

        /// <summary>
        /// True once Initialize has succeeded.
        /// </summary>
        private bool valid;

        /// <summary>
        /// Structure used to store a connect requests while we
        /// wait for a line or a call to be allocated.
        /// </summary>
        private struct ConnectRequest
        {
            /// <summary>
            /// Non-negative value returned by lineMakeCall or lineAnswer, matched against dwParam1
            /// of a later LINE_REPLY message.
            /// </summary>
            public int requestId;
            /// <summary>
            /// Line the request was made on; it goes into the Disconnected event if the reply
            /// reports an error.
            /// </summary>
            public uint lineHandle;
        };

        /// <summary>
        /// Event fired when a call is connected.
        /// </summary>
        public event EventHandler<Tapi32ManagerEventArgs> Connected;

        /// <summary>
        /// Event fired when a line is disconnected.
        /// </summary>
        public event EventHandler<Tapi32ManagerEventArgs> Disconnected;

        /// <summary>
        /// Event fired when ringing is detected.
        /// </summary>
        public event EventHandler<Tapi32ManagerEventArgs> RingingDetected;

        /// <summary>
        /// Event fired when a line is closed.
        /// </summary>
        public event EventHandler<Tapi32ManagerEventArgs> LineClosed;

        /// <summary>
        /// Private constructor to enforce a singleton.
        /// </summary>
        private Tapi32Manager()
        {
            // Do nothing here. Call Initialize() from an Instance() method
        }

        /// <summary>
        /// Thread to receive and deliver messages from TAPI32
        /// </summary>
        private void EventHandlerThread()
        {
            // Runs until Dispose(true) sets shuttingDown or TAPI reports the application handle as
            // invalid, which is what lineShutdown leads to.
            while( !shuttingDown )
            {
                // Any exception, including one thrown by an event handler, is swallowed so the
                // thread keeps polling.
                try
                {
                    NativeMethods.LineMessage lineMessage;

                    // The 20 ms timeout keeps each wait short so shuttingDown is rechecked often;
                    // a timeout returns a non-OK code and the loop simply repeats.
                    NativeMethods.LineErrReturn result = NativeMethods.lineGetMessage( tapiHandle, out lineMessage, 20 );

                    // Once the application handle is gone no further messages can arrive, so the
                    // thread exits instead of spinning.
                    if( result == NativeMethods.LineErrReturn.LINEERR_INVALAPPHANDLE )
                        break;

                    if( result == NativeMethods.LineErrReturn.LINEERR_OK )
                    {
                        // Only LINE_CALLSTATE, LINE_CLOSE and LINE_REPLY produce events; every
                        // other message id listed here is consumed with no action.
                        switch( lineMessage.dwMessageID )
                        {
                            case NativeMethods.LineMessageId.LINE_ADDRESSSTATE:
                                break;

                            case NativeMethods.LineMessageId.LINE_CALLINFO:
                                break;

                            case NativeMethods.LineMessageId.LINE_CALLSTATE:
                                // For call-state messages hDevice is the call handle;
                                // lineGetCallInfoA supplies the owning line so the event carries
                                // both handles. dwTotalSize tells TAPI how large the structure is.
                                NativeMethods.LineCallInfo info = new NativeMethods.LineCallInfo();
                                info.dwTotalSize = (uint) System.Runtime.InteropServices.Marshal.SizeOf( typeof( NativeMethods.LineCallInfo ) );
                                NativeMethods.lineGetCallInfoA( lineMessage.hDevice, ref info );

                                // dwParam1 holds the new call state: CONNECTED raises Connected,
                                // IDLE or DISCONNECTED raises Disconnected, OFFERING (an incoming
                                // call) raises RingingDetected, and any other state is dropped.
                                if( lineMessage.dwParam1.ToInt32() == NativeMethods.LineCallState.LINECALLSTATE_CONNECTED )
                                    onConnected( new Tapi32ManagerEventArgs( (uint) info.hLine, lineMessage.hDevice ) );
                                else
                                    if( (lineMessage.dwParam1.ToInt32() == NativeMethods.LineCallState.LINECALLSTATE_IDLE) ||
                                        (lineMessage.dwParam1.ToInt32() == NativeMethods.LineCallState.LINECALLSTATE_DISCONNECTED) )
                                        onDisconnected( new Tapi32ManagerEventArgs( (uint) info.hLine, lineMessage.hDevice ) );
                                    else
                                        if( lineMessage.dwParam1.ToInt32() == NativeMethods.LineCallState.LINECALLSTATE_OFFERING )
                                            onRingingDetected( new Tapi32ManagerEventArgs( (uint) info.hLine, lineMessage.hDevice ) );
                                break;

                            case NativeMethods.LineMessageId.LINE_CLOSE:
                                // For LINE_CLOSE hDevice is the line handle, so it fills the line
                                // slot and the call handle is 0.
                                onLineClosed( new Tapi32ManagerEventArgs( lineMessage.hDevice, 0 ) );
                                break;

                            case NativeMethods.LineMessageId.LINE_DEVSPECIFIC:
                                break;

                            case NativeMethods.LineMessageId.LINE_DEVSPECIFICFEATURE:
                                break;

                            case NativeMethods.LineMessageId.LINE_GATHERDIGITS:
                                break;

                            case NativeMethods.LineMessageId.LINE_GENERATE:
                                break;

                            case NativeMethods.LineMessageId.LINE_LINEDEVSTATE:
                                break;

                            case NativeMethods.LineMessageId.LINE_MONITORDIGITS:
                                break;

                            case NativeMethods.LineMessageId.LINE_MONITORMEDIA:
                                break;

                            case NativeMethods.LineMessageId.LINE_MONITORTONE:
                                break;

                            case NativeMethods.LineMessageId.LINE_REPLY:
                                // dwParam1 is the id of the completed asynchronous request and
                                // dwParam2 its result; a negative result means the dial or answer
                                // failed and is reported as Disconnected on the recorded line.
                                // Replies with no matching id are ignored.
                                foreach( ConnectRequest request in connectRequests )
                                {
                                    if( request.requestId == lineMessage.dwParam1.ToInt32() )
                                    {
                                        if( lineMessage.dwParam2.ToInt32() < 0 )
                                            onDisconnected( new Tapi32ManagerEventArgs( request.lineHandle, 0 ) );

                                        // The entry is removed whether the request succeeded or
                                        // failed; the break right after Remove ends the
                                        // enumeration before the changed list would be enumerated
                                        // again.
                                        connectRequests.Remove( request );
                                        break;
                                    }
                                }
                                break;

                            case NativeMethods.LineMessageId.LINE_REQUEST:
                                break;

                            case NativeMethods.LineMessageId.PHONE_BUTTON:
                                break;

                            case NativeMethods.LineMessageId.PHONE_CLOSE:
                                break;

                            case NativeMethods.LineMessageId.PHONE_DEVSPECIFIC:
                                break;

                            case NativeMethods.LineMessageId.PHONE_REPLY:
                                break;

                            case NativeMethods.LineMessageId.PHONE_STATE:
                                break;

                            case NativeMethods.LineMessageId.LINE_CREATE:
                                break;

                            case NativeMethods.LineMessageId.LINE_PROXYREQUEST:
                                break;

                            case NativeMethods.LineMessageId.LINE_REMOVE:
                                break;

                            case NativeMethods.LineMessageId.PHONE_CREATE:
                                break;

                            case NativeMethods.LineMessageId.PHONE_REMOVE:
                                break;

                            case NativeMethods.LineMessageId.LINE_AGENTSTATUS:
                                break;

                            case NativeMethods.LineMessageId.LINE_APPNEWCALL:
                                break;

                            case NativeMethods.LineMessageId.LINE_PROXYSTATUS:
                                break;

                            case NativeMethods.LineMessageId.LINE_AGENTSTATUSEX:
                                break;

                            case NativeMethods.LineMessageId.LINE_CALLDEVSPECIFICFEATURE:
                                break;

                            case NativeMethods.LineMessageId.LINE_DEVSPECIFICEX:
                                break;
                        }
                    }
                }
                catch
                {
                    // Do nothing
                }
            }
        }

        /// <summary>
        /// Event connected handler.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        private void onConnected( Tapi32ManagerEventArgs e )
        {
            // Handlers run synchronously on the calling thread, which is the message thread for
            // TAPI messages.
            if( Connected != null )
                Connected( this, e );
        }

        /// <summary>
        /// Event disconnected handler.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        private void onDisconnected( Tapi32ManagerEventArgs e )
        {
            // Also called from lineDisconnect, so Disconnected handlers can run on either the
            // message thread or the caller's thread.
            if( Disconnected != null )
                Disconnected( this, e );
        }

        /// <summary>
        /// Event RingingDetected handler.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        private void onRingingDetected( Tapi32ManagerEventArgs e )
        {
            // Raised for an offered incoming call; the handler receives the call handle that
            // lineAnswer needs.
            if( RingingDetected != null )
                RingingDetected( this, e );
        }

        /// <summary>
        /// Event LineClosed handler.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        private void onLineClosed( Tapi32ManagerEventArgs e )
        {
            // The event args carry the line handle and a call handle of 0.
            if( LineClosed != null )
                LineClosed( this, e );
        }

        /// <summary>
        /// Determine if an available device supports data modem calls.
        /// </summary>
        /// <param name="devCaps">Data structure with info about the device.</param>
        /// <returns>Boolean if available device supports the data modem media mode.</returns>
        private static bool usableLine( NativeMethods.LineDevCaps devCaps )
        {
            // Tests the data-modem bit in the media-mode mask; a device that reports only voice or
            // fax modes is rejected.
            if( (devCaps.dwMediaModes & (uint)NativeMethods.LineMediaMode.LINEMEDIAMODE_DATAMODEM) == 0 )
                return false;

            return true;
        }

        /// <summary>
        /// Property interface to retrieve all available data modem devices.
        /// </summary>
        public ModemInfo[] Devices
        {
            // ArrayList.ToArray builds a new array on each read, so callers cannot change the
            // stored list through it.
            get { return (ModemInfo[])devices.ToArray( typeof( ModemInfo ) ); }
        }

        /// <summary>
        /// Tasks getting the singleton object.
        /// </summary>
        /// <returns>Singleton object.</returns>
        public static Tapi32Manager Instance( ModemCounters counters )
        {
            // Holding the lock across both steps means concurrent callers share one object and
            // Initialize is not run twice at once.
            lock( singletonLock )
            {
                if( instance == null )
                    instance = new Tapi32Manager();

                // If an earlier Initialize failed, valid is still false and every later call
                // retries it; after Dispose clears instance, the next call builds a new manager.
                if( !instance.valid )
                    instance.Initialize( counters );
            }

            // Returned even when initialization failed; the line methods then return false because
            // valid is false.
            return instance;
        }

        /// <summary>
        /// Open a line for handling by TAPI32.
        /// </summary>
        /// <param name="deviceId">Device ID.</param>
        /// <param name="lineHandle">Retrieve line handle.</param>
        /// <returns>Success.</returns>
        public bool lineOpen( uint deviceId, out uint lineHandle, ModemCounters counters )
        {
            try
            {
                // Fails without touching TAPI when initialization did not succeed; the out handle
                // must still be assigned.
                if( !valid )
                {
                    lineHandle = 0;
                    return false;
                }

                // The message thread starts lazily on the first lineOpen, so no polling happens
                // until a line is in use; later calls reuse the same thread.
                if( eventHandlerThread == null )
                {
                    eventHandlerThread = new System.Threading.Thread( EventHandlerThread );
                    eventHandlerThread.Start();
                }

                // Opens with owner privilege and the data-modem media mode, so TAPI offers this
                // application incoming data calls on the line and lets it answer them.
                NativeMethods.LineErrReturn result = NativeMethods.lineOpenA( tapiHandle, deviceId, out lineHandle, SupportedApiVersion, 0, null, NativeMethods.LineCallPrivilege.LINECALLPRIVILEGE_OWNER, NativeMethods.LineMediaMode.LINEMEDIAMODE_DATAMODEM, null );

                if( result != NativeMethods.LineErrReturn.LINEERR_OK )
                {
                    // The TAPI error code name is added to the counter message.
                    counters.IncrementErrorsCounter( "Call to lineOpen failed with " + result.ToString() );
                    return false;
                }

                return true;
            }
            catch
            {
            }

            // Reached only when an exception was thrown; the out parameter is assigned 0 on that
            // path as well.
            lineHandle = 0;
            return false;
        }

        /// <summary>
        /// Makes a call.
        /// </summary>
        /// <param name="phoneNumber">Phone number to dial.</param>
        /// <param name="lineHandle">Line handle.</param>
        /// <param name="callHandle">Retreived call handle.</param>
        /// <returns>Success.</returns>
        public bool lineMakeCall( string phoneNumber, uint lineHandle, out uint callHandle, ModemCounters counters )
        {
            try
            {
                // Fails without calling TAPI when initialization did not succeed.
                if( !valid )
                {
                    callHandle = 0;
                    return false;
                }

                // Call parameters request a data-modem call capped at 115200, with voice bearer
                // mode and the address chosen by id, left at its default.
                NativeMethods.LineCallParams callParams = new NativeMethods.LineCallParams();
                callParams.dwTotalSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf( typeof( NativeMethods.LineCallParams ) );
                callParams.dwMediaMode = (uint)NativeMethods.LineMediaMode.LINEMEDIAMODE_DATAMODEM;
                callParams.dwMaxRate = 115200;
                callParams.dwCallParamFlags = NativeMethods.LineCallParamFlags.LINECALLPARAMFLAGS_IDLE;
                callParams.dwBearerMode = NativeMethods.BearerMode.LINEBEARERMODE_VOICE;
                callParams.dwAddressMode = NativeMethods.AddressMode.LINEADDRESSMODE_ADDRESSID;

                // lineMakeCallA takes the parameters through a pointer, so the structure is copied
                // to unmanaged memory and freed as soon as the call returns.
                nint pParams = System.Runtime.InteropServices.Marshal.AllocHGlobal( (int)callParams.dwTotalSize );
                System.Runtime.InteropServices.Marshal.StructureToPtr( callParams, pParams, true );

                // Dials with country code 0.
                NativeMethods.LineErrReturn result = NativeMethods.lineMakeCallA( lineHandle, out callHandle, phoneNumber, 0, pParams );

                System.Runtime.InteropServices.Marshal.FreeHGlobal( pParams );

                // lineMakeCall is asynchronous: a negative return is an immediate error, while a
                // non-negative one is a request id whose final result comes later as LINE_REPLY.
                if( (int)result < 0 )
                {
                    counters.IncrementErrorsCounter( "Call to lineMakeCall failed." );
                    return false;
                }

                // The request is recorded so the message thread can turn a failing reply into
                // Disconnected for this line; a successful connection arrives separately as a
                // CONNECTED call state.
                ConnectRequest request = new ConnectRequest();
                request.requestId = (int)result;
                request.lineHandle = lineHandle;
                connectRequests.Add( request );

                return true;
            }
            catch
            {
            }

            // Exception path; the out call handle is set to 0.
            callHandle = 0;
            return false;
        }

        /// <summary>
        /// Answers a call.
        /// </summary>
        /// <param name="lineHandle">Line handle.</param>
        /// <param name="callHandle">Call handle.</param>
        /// <returns>Success.</returns>
        public bool lineAnswer( uint lineHandle, uint callHandle, ModemCounters counters )
        {
            try
            {
                // Fails without calling TAPI when initialization did not succeed.
                if( !valid )
                    return false;

                // Answers with no user-to-user data.
                NativeMethods.LineErrReturn result = NativeMethods.lineAnswer( callHandle, null, 0 );

                // Same asynchronous convention as lineMakeCall: negative means failure now,
                // anything else is a request id.
                if( (int)result < 0 )
                {
                    counters.IncrementErrorsCounter( "Call to lineAnswer failed." );
                    return false;
                }

                // Tracked like a dial request, so a failed answer reply is reported as
                // Disconnected on this line.
                ConnectRequest request = new ConnectRequest();
                request.requestId = (int)result;
                request.lineHandle = lineHandle;
                connectRequests.Add( request );

                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Disconnects a call and deallocates memory.
        /// </summary>
        /// <param name="lineHandle">Line handle.</param>
        /// <param name="callHandle">Call handle.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults" )]
        public void lineDisconnect( uint lineHandle, ref uint callHandle )
        {
            try
            {
                // The caller's handle is zeroed even though no TAPI call is made.
                if( !valid )
                {
                    callHandle = 0;
                    return;
                }

                // Drops the call and then releases its handle; both results are ignored, which the
                // attribute above acknowledges.
                NativeMethods.lineDrop( callHandle, null, 0 );
                NativeMethods.lineDeallocateCall( callHandle );
                // Disconnected is raised on the caller's thread, using the handle value from
                // before it is zeroed.
                onDisconnected( new Tapi32ManagerEventArgs( lineHandle, callHandle ) );
                // If an exception is thrown before this point, the caller's handle keeps its old
                // value.
                callHandle = 0;
            }
            catch
            {
                // Ignore exceptions
            }
        }

        /// <summary>
        /// Closes a line and frees resources allocated by TAPI32.
        /// </summary>
        /// <param name="lineHandle">Line handle.</param>
        public void lineClose( ref uint lineHandle )
        {
            try
            {
                // When not valid the handle is still zeroed, without calling TAPI.
                if( valid )
                    NativeMethods.lineClose( lineHandle );

                // Zeroing the caller's variable means a repeated lineClose passes 0 instead of a
                // stale handle.
                lineHandle = 0;
            }
            catch
            {
                // Ignore exceptions
            }
        }

        /// <summary>
        /// Retrieves comm handle for a call.
        /// </summary>
        /// <param name="callHandle">Call handle.</param>
        /// <param name="lineHandle">Line handle.</param>
        /// <returns>Comm handle.</returns>
        public nint getCommsHandle( uint callHandle, uint lineHandle, ModemCounters counters )
        {
            try
            {
                // Returns a zero handle when initialization did not succeed.
                if( !valid )
                    return System.IntPtr.Zero;

                // VarString receives TAPI's variable-length reply; dwTotalSize gives the size of
                // the marshalled structure, including its 1024-byte buffer.
                NativeMethods.VarString deviceId = new NativeMethods.VarString();
                deviceId.buffer = new byte[ 1024 ];
                deviceId.dwTotalSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf( typeof( NativeMethods.VarString ) );

                // The comm/datamodem device class asks TAPI for the communications handle of the
                // call's port; LINECALLSELECT_LINE selects the line given by lineHandle.
                NativeMethods.LineErrReturn result = NativeMethods.lineGetID( lineHandle, 0, callHandle, NativeMethods.LineSelect.LINECALLSELECT_LINE, ref deviceId, "comm/datamodem" );

                if( result != NativeMethods.LineErrReturn.LINEERR_OK )
                {
                    counters.IncrementErrorsCounter( "Call to lineGetID failed with " + result.ToString() );
                    return System.IntPtr.Zero;
                }

                // The first four bytes of buffer are read as a 32-bit value and widened into an
                // IntPtr.
                return new System.IntPtr( System.BitConverter.ToInt32( deviceId.buffer, 0 ) );
            }
            catch
            {
            }

            // The exception path returns zero, the same as a failed lookup.
            return new System.IntPtr( 0 );
        }

        /// <summary>
        /// Increments our internal count of DataModem objects that reference us.
        /// </summary>
        public void incrementReferenceCount()
        {
            // Each call needs a matching Dispose, since teardown happens only when the count drops
            // below one.
            referenceCount++;
        }

        /// <summary>
        /// Initializes the TAPI32 interface by retrieving a TAPI32 Handle and all available data modem devices.
        /// </summary>
        /// <returns>Boolean on success or failure.</returns>
        public bool Initialize( ModemCounters counters )
        {
            try
            {
                uint dwNumDevs;
                uint dwSupportedVersion = SupportedApiVersion;

                // Both lists are recreated on every attempt, so a retry after a failed Initialize
                // starts empty.
                devices = new System.Collections.ArrayList();
                connectRequests = new System.Collections.ArrayList();

                NativeMethods.LineInitializeExParams params_ = new NativeMethods.LineInitializeExParams();
                params_.dwTotalSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf( typeof( NativeMethods.LineInitializeExParams ) );
                params_.dwNeededSize = 0;
                params_.dwUsedSize = 0;
                // The event option makes TAPI queue messages for lineGetMessage, which is what the
                // message thread polls, so no window or callback is needed.
                params_.dwOptions = NativeMethods.LineInitializeOption.LINEINITIALIZEEXOPTION_USEEVENT;
                params_.hEvent = System.IntPtr.Zero;
                params_.dwCompletionKey = 0;

                // dwSupportedVersion goes in as 2.0 and comes back as the version TAPI agrees to;
                // dwNumDevs receives the number of line devices, each with an id from 0 upward.
                NativeMethods.LineErrReturn result = NativeMethods.lineInitializeExA( out tapiHandle, System.IntPtr.Zero, null, ApplicationName, out dwNumDevs, ref dwSupportedVersion, ref params_ );

                if( result != NativeMethods.LineErrReturn.LINEERR_OK )
                {
                    counters.IncrementErrorsCounter( "Call to lineInitializeEx failed with " + result.ToString() );
                    return false;
                }

                for( uint deviceID = 0; deviceID < dwNumDevs; deviceID++ )
                {
                    NativeMethods.LineExtensionId extension = new NativeMethods.LineExtensionId();

                    // Low and high version are both dwSupportedVersion, and the agreed version is
                    // written back into the same variable, so each device's result becomes the
                    // input for the next. Devices that fail negotiation are skipped silently.
                    result = NativeMethods.lineNegotiateAPIVersion( tapiHandle, deviceID, dwSupportedVersion, dwSupportedVersion, out dwSupportedVersion, out extension );

                    if( result == NativeMethods.LineErrReturn.LINEERR_OK )
                    {
                        NativeMethods.LineDevCaps devCaps = new NativeMethods.LineDevCaps();
                        // The first lineGetDevCaps call uses a buffer the size of the fixed
                        // structure only, so TAPI reports the full size, including variable-length
                        // strings, in dwNeededSize.
                        devCaps.dwTotalSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf( typeof( NativeMethods.LineDevCaps ) );

                        nint pCaps = System.Runtime.InteropServices.Marshal.AllocHGlobal( (int)devCaps.dwTotalSize );
                        // StructureToPtr puts dwTotalSize at the start of the unmanaged buffer,
                        // which is how TAPI learns the buffer size.
                        System.Runtime.InteropServices.Marshal.StructureToPtr( devCaps, pCaps, true );

                        result = NativeMethods.lineGetDevCapsA( tapiHandle, deviceID, dwSupportedVersion, 0, pCaps );

                        // Any caps failure aborts the whole enumeration: TAPI is shut down, false
                        // is returned and valid stays false.
                        if( result != NativeMethods.LineErrReturn.LINEERR_OK )
                        {
                            System.Runtime.InteropServices.Marshal.FreeHGlobal( pCaps );

                            counters.IncrementErrorsCounter( "Call to lineGetDevCaps failed with " + result.ToString() );
                            NativeMethods.lineShutdown( tapiHandle );
                            return false;
                        }

                        // Reads the fixed part back, giving dwNeededSize and the media modes.
                        System.Runtime.InteropServices.Marshal.PtrToStructure( pCaps, devCaps );
                        System.Runtime.InteropServices.Marshal.FreeHGlobal( pCaps );

                        // Only data-modem lines get the second, full-size query.
                        if( usableLine( devCaps ) )
                        {
                            // The second buffer is sized to dwNeededSize and only its first four
                            // bytes are written, e.g. a needed size of 600 is stored as the
                            // leading dwTotalSize so TAPI knows it has 600 bytes.
                            pCaps = System.Runtime.InteropServices.Marshal.AllocHGlobal( (int)devCaps.dwNeededSize );

                            byte[] devCapsSize = System.BitConverter.GetBytes( devCaps.dwNeededSize );
                            System.Runtime.InteropServices.Marshal.Copy( devCapsSize, 0, pCaps, devCapsSize.Length );

                            result = NativeMethods.lineGetDevCapsA( tapiHandle, deviceID, dwSupportedVersion, 0, pCaps );

                            if( result != NativeMethods.LineErrReturn.LINEERR_OK )
                            {
                                System.Runtime.InteropServices.Marshal.FreeHGlobal( pCaps );

                                counters.IncrementErrorsCounter( "Call to lineGetDevCaps failed with " + result.ToString() );
                                NativeMethods.lineShutdown( tapiHandle );
                                return false;
                            }

                            // The raw bytes are copied out because the line name is located by a
                            // byte offset from the start of the structure.
                            byte[] data = new byte[ (int)devCaps.dwNeededSize ];
                            System.Runtime.InteropServices.Marshal.Copy( pCaps, data, 0, (int)devCaps.dwNeededSize );

                            // Re-reads the fixed fields from the full buffer before it is freed.
                            System.Runtime.InteropServices.Marshal.PtrToStructure( pCaps, devCaps );
                            System.Runtime.InteropServices.Marshal.FreeHGlobal( pCaps );

                            string name = "";
                            // The name is decoded only when TAPI reports an offset, a size and an
                            // ASCII or Unicode format; since port discovery also lives inside this
                            // block, devices failing this test are never added.
                            if( (devCaps.dwLineNameOffset > 0) &&
                                (devCaps.dwLineNameSize > 0) &&
                                ((devCaps.dwStringFormat == NativeMethods.StringFormat.STRINGFORMAT_ASCII) ||
                                    (devCaps.dwStringFormat == NativeMethods.StringFormat.STRINGFORMAT_UNICODE)) )
                            {
                                System.Text.Encoding encoding = null;

                                if( devCaps.dwStringFormat == NativeMethods.StringFormat.STRINGFORMAT_ASCII )
                                    encoding = System.Text.Encoding.ASCII;
                                else
                                    if( devCaps.dwStringFormat == NativeMethods.StringFormat.STRINGFORMAT_UNICODE )
                                    encoding = System.Text.Encoding.Unicode;

                                // Offset and size are in bytes, e.g. offset 200 and size 20 in
                                // Unicode give 10 characters, including any trailing null.
                                if( encoding != null )
                                    name = encoding.GetString( data, (int)devCaps.dwLineNameOffset, (int)devCaps.dwLineNameSize );

                                // Null characters left from the native string are removed.
                                name = name.Replace( "\0", "" );

                                // We must discover the port from the device.
                                // The line handle is only required for the lineGetID operation.
                                NativeMethods.VarString deviceId = new NativeMethods.VarString();
                                deviceId.buffer = new byte[ 1024 ];
                                deviceId.dwTotalSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf( typeof( NativeMethods.VarString ) );

                                uint lineHandle;
                                // Opened with no privilege and media mode 0 only to make the port
                                // query; this line handle is closed again below.
                                result = NativeMethods.lineOpenA( tapiHandle, deviceID, out lineHandle, SupportedApiVersion, 0,
                                    null, NativeMethods.LineCallPrivilege.LINECALLPRIVILEGE_NONE, 0, null );

                                if( result == NativeMethods.LineErrReturn.LINEERR_OK )
                                {
                                    // The comm/datamodem/portname class asks TAPI for the port
                                    // name; call handle 0 with LINECALLSELECT_LINE selects the
                                    // line itself.
                                    result = NativeMethods.lineGetID( lineHandle, 0, 0, NativeMethods.LineSelect.LINECALLSELECT_LINE, ref deviceId,
                                        "comm/datamodem/portname" );

                                    if( result == NativeMethods.LineErrReturn.LINEERR_OK )
                                    {
                                        string port = "";

                                        // The encoding variable is reused, so if the port string
                                        // is in neither format it keeps the one chosen for the
                                        // line name.
                                        if( deviceId.dwStringFormat == NativeMethods.StringFormat.STRINGFORMAT_ASCII )
                                            encoding = System.Text.Encoding.ASCII;
                                        else
                                            if( deviceId.dwStringFormat == NativeMethods.StringFormat.STRINGFORMAT_UNICODE )
                                            encoding = System.Text.Encoding.Unicode;

                                        // Decodes dwStringSize bytes from the start of buffer.
                                        if( encoding != null )
                                            port = encoding.GetString( deviceId.buffer, 0, (int)deviceId.dwStringSize );

                                        port = port.Replace( "\0", "" );

                                        // ModemInfo keeps the device id that lineOpen takes later,
                                        // plus name, maximum rate, permanent line GUID and port.
                                        devices.Add( new ModemInfo( (int)deviceID, name, (int)devCaps.dwMaxRate, devCaps.PermanentLineGuid, port ) );
                                    }

                                    // The query line is closed whether or not the port lookup
                                    // succeeded.
                                    NativeMethods.lineClose( lineHandle );
                                }
                            }
                        }
                    }
                }

                // Set only after all devices are walked; devices whose negotiation, open or port
                // lookup failed are simply absent from devices.
                valid = true;
                return true;
            }
            catch
            {
            }

            // Exception path; valid is cleared so the next Instance call retries.
            valid = false;
            return false;
        }

        /// <summary>
        /// Dispose method.  Signals shutdown, as well as actual cleanup of what was passed to us (and what we allocated).
        /// </summary>
        /// <param name="disposing">False if invoked from the finalizer, else true.</param>
        private void Dispose( bool disposing )
        {
            try
            {
                // Does nothing when Initialize never succeeded, and then the reference count is
                // left unchanged.
                if( valid )
                {
                    lock( singletonLock )
                    {
                        // Runs under singletonLock so Instance cannot reinitialize or hand out the
                        // object in the middle of teardown.
                        referenceCount--;

                        if( referenceCount < 1 )
                        {
                            //
                            // Don't allow finalizer to grab a live hold on us, because we're blocked on
                            // the join.
                            //
                            if( disposing )
                            {
                                // After shuttingDown is set, Join waits for the polling loop to
                                // notice it, at most one 20 ms wait plus any running handler.
                                shuttingDown = true;
                                if( eventHandlerThread != null )
                                    eventHandlerThread.Join();
                            }

                            // lineShutdown ends the TAPI session; zeroing tapiHandle makes a
                            // second teardown skip it.
                            if( tapiHandle != 0 )
                            {
                                NativeMethods.lineShutdown( tapiHandle );
                                tapiHandle = 0;
                            }

                            if( disposing )
                            {
                                // Clearing the singleton lets the next Instance call build a fresh
                                // manager; this is done only on the Dispose path, not from the
                                // finalizer.
                                instance = null;
                            }
                        }
                    }
                }
            }
            catch( Exception exception )
            {
                // Exceptions during teardown are traced and not rethrown.
                System.Diagnostics.Trace.WriteLine( "Unhandled Exception in Tapi32Manager dispose : " + exception.ToString() );
            }
        }

        /// <summary>
        /// Frees resources used by this object.
        /// </summary>
        public void Dispose()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(true) is optimal in terms of
            // readability and maintainability.
            Dispose( true );

            // Stops the finalizer from running Dispose(false) and lowering the reference count a
            // second time.
            System.GC.SuppressFinalize( this );
        }

        /// <summary>
        /// Finalizer - cleans up resources used by this object.
        /// </summary>
        ~Tapi32Manager()
        {
            // With disposing false the thread is not joined and instance is not cleared, but TAPI
            // is still shut down if the count falls below one.
            Dispose( false );

            // Runs only when Dispose was never called, since Dispose suppresses finalization.
            Solrovia.Diagnostics.DebuggingAsserter<Tapi32Manager>.DisplayAlertIfDebuggee( this );
        }
    }
}
