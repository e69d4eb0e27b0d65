/*
 * Sends device management requests for users, the remote user, the hostname, capabilities, the
 * WSDL URL, the endpoint reference and DP addresses over the WCF channel. Most operations come as
 * a blocking call, a Begin/End pair and an event-based Async method. The blocking and Begin/End
 * forms pass the request straight to base.Channel, so faults surface to the caller or at the End
 * call. The event form goes through ClientBase.InvokeAsync, which calls the private OnBegin
 * adapter with a one-element object array, then the OnEnd adapter to wrap the reply, and then
 * posts the OnCompleted handler that raises the public Completed event. Each operation's three
 * delegates are stored in instance fields on first use and reused afterwards.
 */
namespace onvif10_device {
    public partial class DeviceClient : System.ServiceModel.ClientBase<Device>, Device {
        
        /// <summary>
        /// Begin step that InvokeAsync calls. It unpacks the request from slot 0 of the array that
        /// SetDPAddressesAsync builds, which has only that slot, and starts the Begin/End call. The
        /// callback and asyncState come from InvokeAsync, not from the user, so the caller's
        /// userState is not seen here.
        /// </summary>
        private System.IAsyncResult OnBeginSetDPAddresses(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SetDPAddressesRequest inValue0 = ((SetDPAddressesRequest)(inValues[0]));
            return this.BeginSetDPAddresses(inValue0, callback, asyncState);
        }
        
        /// <summary>
        /// End step that InvokeAsync calls, possibly on the thread that completed the I/O rather
        /// than the caller's thread. EndSetDPAddresses waits for the reply or throws the call's
        /// failure, and InvokeAsync reports that failure as e.Error. The reply is wrapped as
        /// element 0 of a one-element array because InvokeAsync carries results as object[] and
        /// passes them on as e.Results.
        /// </summary>
        private object[] OnEndSetDPAddresses(System.IAsyncResult result) {
            SetDPAddressesResponse retVal = this.EndSetDPAddresses(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs through the SendOrPostCallback that InvokeAsync posts to the synchronization
        /// context captured when the call started. With a UI context it runs on the UI thread. With
        /// no subscriber the outcome, including any error, is dropped without notice.
        /// </summary>
        private void OnSetDPAddressesCompleted(object state) {
            if ((this.SetDPAddressesCompleted != null)) {
                // The cast holds because InvokeAsync passes its InvokeAsyncCompletedEventArgs as
                // the posted state. Results, Error, Cancelled and UserState are handed to the
                // typed event args unchanged, so on failure Results may be null while Error is
                // set.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetDPAddressesCompleted(this, new SetDPAddressesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState, so handlers can't tell overlapping calls to this operation
        /// apart by their state.
        /// </summary>
        public void SetDPAddressesAsync(SetDPAddressesRequest request) {
            this.SetDPAddressesAsync(request, null);
        }
        
        /// <summary>
        /// Returns at once, and the result arrives only through SetDPAddressesCompleted. userState
        /// comes back as e.UserState. For example, two calls tagged 1 and 2 let a handler match
        /// each reply to its request in whichever order they finish.
        /// </summary>
        public void SetDPAddressesAsync(SetDPAddressesRequest request, object userState) {
            // The three delegates are built on the first call and kept in fields, so later calls
            // reuse them instead of allocating new ones each time.
            if ((this.onBeginSetDPAddressesDelegate == null)) {
                this.onBeginSetDPAddressesDelegate = new BeginOperationDelegate(this.OnBeginSetDPAddresses);
            }
            if ((this.onEndSetDPAddressesDelegate == null)) {
                this.onEndSetDPAddressesDelegate = new EndOperationDelegate(this.OnEndSetDPAddresses);
            }
            if ((this.onSetDPAddressesCompletedDelegate == null)) {
                this.onSetDPAddressesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetDPAddressesCompleted);
            }
            // The request travels as a one-element array, and OnBeginSetDPAddresses reads it back
            // from index 0, so both sides must keep the same layout. Exceptions thrown while
            // starting or ending the call are caught by InvokeAsync and reported as e.Error rather
            // than thrown from here.
            this.InvokeAsync(this.onBeginSetDPAddressesDelegate, new object[] {
                        request}, this.onEndSetDPAddressesDelegate, this.onSetDPAddressesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that forwards the request to the channel ClientBase creates for this proxy
        /// and returns the reply. SOAP faults and transport errors are thrown directly to the
        /// caller.
        /// </summary>
        public GetEndpointReferenceResponse GetEndpointReference(GetEndpointReferenceRequest request) {
            return base.Channel.GetEndpointReference(request);
        }
        
        /// <summary>
        /// EditorBrowsable(Advanced) hides this Begin/End pair from code completion by default.
        /// Begin starts the call without blocking and invokes callback when the reply is ready,
        /// passing asyncState through in the IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetEndpointReference(GetEndpointReferenceRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetEndpointReference(request, callback, asyncState);
        }
        
        /// <summary>
        /// Expects the IAsyncResult returned by BeginGetEndpointReference. It waits if the call is
        /// still running and throws any fault the call produced.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetEndpointReferenceResponse EndGetEndpointReference(System.IAsyncResult result) {
            return base.Channel.EndGetEndpointReference(result);
        }
        
        /// <summary>
        /// Begin adapter for InvokeAsync. inValues always comes from GetEndpointReferenceAsync,
        /// whose array holds the request at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginGetEndpointReference(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetEndpointReferenceRequest inValue0 = ((GetEndpointReferenceRequest)(inValues[0]));
            return this.BeginGetEndpointReference(inValue0, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the single response so InvokeAsync can carry it as e.Results[0].
        /// GetEndpointReferenceCompletedEventArgs receives that array.
        /// </summary>
        private object[] OnEndGetEndpointReference(System.IAsyncResult result) {
            GetEndpointReferenceResponse retVal = this.EndGetEndpointReference(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Reads the event field once for the null check and again for the call. With no handler
        /// attached the completed reply is discarded.
        /// </summary>
        private void OnGetEndpointReferenceCompleted(object state) {
            if ((this.GetEndpointReferenceCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetEndpointReferenceCompleted(this, new GetEndpointReferenceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetEndpointReferenceAsync(GetEndpointReferenceRequest request) {
            this.GetEndpointReferenceAsync(request, null);
        }
        
        /// <summary>
        /// Starts GetEndpointReference without blocking and signals the outcome only through
        /// GetEndpointReferenceCompleted. Subscribe before calling so the event has a handler when
        /// the reply is posted.
        /// </summary>
        public void GetEndpointReferenceAsync(GetEndpointReferenceRequest request, object userState) {
            if ((this.onBeginGetEndpointReferenceDelegate == null)) {
                this.onBeginGetEndpointReferenceDelegate = new BeginOperationDelegate(this.OnBeginGetEndpointReference);
            }
            if ((this.onEndGetEndpointReferenceDelegate == null)) {
                this.onEndGetEndpointReferenceDelegate = new EndOperationDelegate(this.OnEndGetEndpointReference);
            }
            if ((this.onGetEndpointReferenceCompletedDelegate == null)) {
                this.onGetEndpointReferenceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetEndpointReferenceCompleted);
            }
            // InvokeAsync calls the begin delegate, then the end delegate when the reply arrives,
            // then posts the completed delegate with userState attached.
            this.InvokeAsync(this.onBeginGetEndpointReferenceDelegate, new object[] {
                        request}, this.onEndGetEndpointReferenceDelegate, this.onGetEndpointReferenceCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking forward to the channel. The caller's thread waits until the reply or an
        /// exception arrives.
        /// </summary>
        public GetRemoteUserResponse GetRemoteUser(GetRemoteUserRequest request) {
            return base.Channel.GetRemoteUser(request);
        }
        
        /// <summary>
        /// Begin half of the asynchronous pattern. Pair every call with EndGetRemoteUser so the
        /// reply or error is collected.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRemoteUser(GetRemoteUserRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRemoteUser(request, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the typed response or throws the error the call ended with. It blocks if called
        /// before the operation finishes.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetRemoteUserResponse EndGetRemoteUser(System.IAsyncResult result) {
            return base.Channel.EndGetRemoteUser(result);
        }
        
        /// <summary>
        /// Casts slot 0 back to GetRemoteUserRequest. A null request passes the cast and goes on to
        /// BeginGetRemoteUser as null.
        /// </summary>
        private System.IAsyncResult OnBeginGetRemoteUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetRemoteUserRequest inValue0 = ((GetRemoteUserRequest)(inValues[0]));
            return this.BeginGetRemoteUser(inValue0, callback, asyncState);
        }
        
        /// <summary>
        /// A one-element array is what EndOperationDelegate must return.
        /// GetRemoteUserCompletedEventArgs receives it as the results.
        /// </summary>
        private object[] OnEndGetRemoteUser(System.IAsyncResult result) {
            GetRemoteUserResponse retVal = this.EndGetRemoteUser(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetRemoteUserCompleted on the context captured when GetRemoteUserAsync was
        /// called, so handlers on a UI thread may touch controls directly.
        /// </summary>
        private void OnGetRemoteUserCompleted(object state) {
            if ((this.GetRemoteUserCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetRemoteUserCompleted(this, new GetRemoteUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without state. It forwards a null userState.
        /// </summary>
        public void GetRemoteUserAsync(GetRemoteUserRequest request) {
            this.GetRemoteUserAsync(request, null);
        }
        
        /// <summary>
        /// Lazily creates the begin, end and completed delegates for this operation, then hands
        /// them to InvokeAsync. Nothing is returned, so results come only through the event.
        /// </summary>
        public void GetRemoteUserAsync(GetRemoteUserRequest request, object userState) {
            if ((this.onBeginGetRemoteUserDelegate == null)) {
                this.onBeginGetRemoteUserDelegate = new BeginOperationDelegate(this.OnBeginGetRemoteUser);
            }
            if ((this.onEndGetRemoteUserDelegate == null)) {
                this.onEndGetRemoteUserDelegate = new EndOperationDelegate(this.OnEndGetRemoteUser);
            }
            if ((this.onGetRemoteUserCompletedDelegate == null)) {
                this.onGetRemoteUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRemoteUserCompleted);
            }
            // userState is given to InvokeAsync and comes back in e.UserState, not to
            // OnBeginGetRemoteUser, which receives InvokeAsync's own state object.
            this.InvokeAsync(this.onBeginGetRemoteUserDelegate, new object[] {
                        request}, this.onEndGetRemoteUserDelegate, this.onGetRemoteUserCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Synchronous forward of the request to the channel, returning the response object as the
        /// channel produced it.
        /// </summary>
        public SetRemoteUserResponse SetRemoteUser(SetRemoteUserRequest request) {
            return base.Channel.SetRemoteUser(request);
        }
        
        /// <summary>
        /// Starts the call without waiting. callback is invoked when the channel finishes, possibly
        /// on a pool thread.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetRemoteUser(SetRemoteUserRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetRemoteUser(request, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call started by BeginSetRemoteUser and rethrows any failure from it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetRemoteUserResponse EndSetRemoteUser(System.IAsyncResult result) {
            return base.Channel.EndSetRemoteUser(result);
        }
        
        /// <summary>
        /// The inValues array always has length 1, built in SetRemoteUserAsync, so index 0 is the
        /// only valid slot.
        /// </summary>
        private System.IAsyncResult OnBeginSetRemoteUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SetRemoteUserRequest inValue0 = ((SetRemoteUserRequest)(inValues[0]));
            return this.BeginSetRemoteUser(inValue0, callback, asyncState);
        }
        
        /// <summary>
        /// Any exception thrown by EndSetRemoteUser propagates out of this adapter, and InvokeAsync
        /// turns it into e.Error with no results.
        /// </summary>
        private object[] OnEndSetRemoteUser(System.IAsyncResult result) {
            SetRemoteUserResponse retVal = this.EndSetRemoteUser(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Converts the generic completion state into SetRemoteUserCompletedEventArgs for
        /// subscribers. Handlers should check e.Error before reading the result.
        /// </summary>
        private void OnSetRemoteUserCompleted(object state) {
            if ((this.SetRemoteUserCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetRemoteUserCompleted(this, new SetRemoteUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetRemoteUserAsync(SetRemoteUserRequest request) {
            this.SetRemoteUserAsync(request, null);
        }
        
        /// <summary>
        /// Delegate fields are only assigned when null, so the first call builds all three and
        /// every later call reuses them.
        /// </summary>
        public void SetRemoteUserAsync(SetRemoteUserRequest request, object userState) {
            if ((this.onBeginSetRemoteUserDelegate == null)) {
                this.onBeginSetRemoteUserDelegate = new BeginOperationDelegate(this.OnBeginSetRemoteUser);
            }
            if ((this.onEndSetRemoteUserDelegate == null)) {
                this.onEndSetRemoteUserDelegate = new EndOperationDelegate(this.OnEndSetRemoteUser);
            }
            if ((this.onSetRemoteUserCompletedDelegate == null)) {
                this.onSetRemoteUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetRemoteUserCompleted);
            }
            // Packs the request into a one-element array for InvokeAsync. The order of the
            // delegate arguments is begin, end, completed.
            this.InvokeAsync(this.onBeginSetRemoteUserDelegate, new object[] {
                        request}, this.onEndSetRemoteUserDelegate, this.onSetRemoteUserCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call. It waits on the channel and returns GetUsersResponse or throws the call's
        /// error.
        /// </summary>
        public GetUsersResponse GetUsers(GetUsersRequest request) {
            return base.Channel.GetUsers(request);
        }
        
        /// <summary>
        /// Advanced APM entry point. The returned IAsyncResult must be passed to EndGetUsers to
        /// obtain the reply.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUsers(GetUsersRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUsers(request, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the GetUsers call has finished, then returns its response or throws.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetUsersResponse EndGetUsers(System.IAsyncResult result) {
            return base.Channel.EndGetUsers(result);
        }
        
        /// <summary>
        /// Begin adapter. It unwraps the request that GetUsersAsync placed at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginGetUsers(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetUsersRequest inValue0 = ((GetUsersRequest)(inValues[0]));
            return this.BeginGetUsers(inValue0, callback, asyncState);
        }
        
        /// <summary>
        /// The response becomes element 0 of the results array that GetUsersCompletedEventArgs
        /// receives.
        /// </summary>
        private object[] OnEndGetUsers(System.IAsyncResult result) {
            GetUsersResponse retVal = this.EndGetUsers(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Without a GetUsersCompleted subscriber nothing happens, and an error from the call is
        /// not reported anywhere.
        /// </summary>
        private void OnGetUsersCompleted(object state) {
            if ((this.GetUsersCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetUsersCompleted(this, new GetUsersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetUsersAsync(GetUsersRequest request) {
            this.GetUsersAsync(request, null);
        }
        
        /// <summary>
        /// The three per-operation delegates are cached on first use. The call itself starts on the
        /// caller's thread, and the reply comes back via the captured context.
        /// </summary>
        public void GetUsersAsync(GetUsersRequest request, object userState) {
            if ((this.onBeginGetUsersDelegate == null)) {
                this.onBeginGetUsersDelegate = new BeginOperationDelegate(this.OnBeginGetUsers);
            }
            if ((this.onEndGetUsersDelegate == null)) {
                this.onEndGetUsersDelegate = new EndOperationDelegate(this.OnEndGetUsers);
            }
            if ((this.onGetUsersCompletedDelegate == null)) {
                this.onGetUsersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUsersCompleted);
            }
            // For example, GetUsersAsync(request, "a") followed by GetUsersAsync(request, "b")
            // raises GetUsersCompleted twice, with e.UserState "a" and "b" respectively.
            this.InvokeAsync(this.onBeginGetUsersDelegate, new object[] {
                        request}, this.onEndGetUsersDelegate, this.onGetUsersCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the request to the channel and returns its reply. Errors surface here as
        /// exceptions.
        /// </summary>
        public CreateUsersResponse CreateUsers(CreateUsersRequest request) {
            return base.Channel.CreateUsers(request);
        }
        
        /// <summary>
        /// Starts CreateUsers without blocking. asyncState is returned to the caller through the
        /// IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateUsers(CreateUsersRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateUsers(request, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginCreateUsers. It returns the typed reply or
        /// throws.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CreateUsersResponse EndCreateUsers(System.IAsyncResult result) {
            return base.Channel.EndCreateUsers(result);
        }
        
        /// <summary>
        /// Unwraps slot 0 of the single-element array from CreateUsersAsync and starts the call.
        /// </summary>
        private System.IAsyncResult OnBeginCreateUsers(object[] inValues, System.AsyncCallback callback, object asyncState) {
            CreateUsersRequest inValue0 = ((CreateUsersRequest)(inValues[0]));
            return this.BeginCreateUsers(inValue0, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the reply for InvokeAsync. If EndCreateUsers throws, no array is built and the
        /// error goes to e.Error.
        /// </summary>
        private object[] OnEndCreateUsers(System.IAsyncResult result) {
            CreateUsersResponse retVal = this.EndCreateUsers(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds CreateUsersCompletedEventArgs from the posted state and raises the event only if
        /// a handler is attached.
        /// </summary>
        private void OnCreateUsersCompleted(object state) {
            if ((this.CreateUsersCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CreateUsersCompleted(this, new CreateUsersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateUsersAsync(CreateUsersRequest request) {
            this.CreateUsersAsync(request, null);
        }
        
        /// <summary>
        /// Fire-and-notify entry point. The outcome arrives only through CreateUsersCompleted.
        /// </summary>
        public void CreateUsersAsync(CreateUsersRequest request, object userState) {
            if ((this.onBeginCreateUsersDelegate == null)) {
                this.onBeginCreateUsersDelegate = new BeginOperationDelegate(this.OnBeginCreateUsers);
            }
            if ((this.onEndCreateUsersDelegate == null)) {
                this.onEndCreateUsersDelegate = new EndOperationDelegate(this.OnEndCreateUsers);
            }
            if ((this.onCreateUsersCompletedDelegate == null)) {
                this.onCreateUsersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateUsersCompleted);
            }
            // InvokeAsync reports failures from both the begin and end steps through the completed
            // event instead of throwing from this method.
            this.InvokeAsync(this.onBeginCreateUsersDelegate, new object[] {
                        request}, this.onEndCreateUsersDelegate, this.onCreateUsersCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking forward to the channel for DeleteUsers.
        /// </summary>
        public DeleteUsersResponse DeleteUsers(DeleteUsersRequest request) {
            return base.Channel.DeleteUsers(request);
        }
        
        /// <summary>
        /// Begin half of the APM pair. callback fires once the channel completes.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteUsers(DeleteUsersRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteUsers(request, callback, asyncState);
        }
        
        /// <summary>
        /// End half. It waits if needed and throws any fault from the call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DeleteUsersResponse EndDeleteUsers(System.IAsyncResult result) {
            return base.Channel.EndDeleteUsers(result);
        }
        
        /// <summary>
        /// The cast relies on DeleteUsersAsync putting a DeleteUsersRequest, or null, at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginDeleteUsers(object[] inValues, System.AsyncCallback callback, object asyncState) {
            DeleteUsersRequest inValue0 = ((DeleteUsersRequest)(inValues[0]));
            return this.BeginDeleteUsers(inValue0, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the reply as the only element of the results array.
        /// </summary>
        private object[] OnEndDeleteUsers(System.IAsyncResult result) {
            DeleteUsersResponse retVal = this.EndDeleteUsers(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the captured synchronization context and raises DeleteUsersCompleted with the
        /// results, error, cancel flag and user state.
        /// </summary>
        private void OnDeleteUsersCompleted(object state) {
            if ((this.DeleteUsersCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteUsersCompleted(this, new DeleteUsersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteUsersAsync(DeleteUsersRequest request) {
            this.DeleteUsersAsync(request, null);
        }
        
        /// <summary>
        /// Creates the begin, end and completed delegates once and stores them for later calls.
        /// </summary>
        public void DeleteUsersAsync(DeleteUsersRequest request, object userState) {
            if ((this.onBeginDeleteUsersDelegate == null)) {
                this.onBeginDeleteUsersDelegate = new BeginOperationDelegate(this.OnBeginDeleteUsers);
            }
            if ((this.onEndDeleteUsersDelegate == null)) {
                this.onEndDeleteUsersDelegate = new EndOperationDelegate(this.OnEndDeleteUsers);
            }
            if ((this.onDeleteUsersCompletedDelegate == null)) {
                this.onDeleteUsersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteUsersCompleted);
            }
            // Hands the one-element request array and the cached delegates to InvokeAsync, which
            // correlates them through its own operation context.
            this.InvokeAsync(this.onBeginDeleteUsersDelegate, new object[] {
                        request}, this.onEndDeleteUsersDelegate, this.onDeleteUsersCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Synchronous SetUser call through the channel. It returns the response or throws.
        /// </summary>
        public SetUserResponse SetUser(SetUserRequest request) {
            return base.Channel.SetUser(request);
        }
        
        /// <summary>
        /// Starts SetUser asynchronously. The IAsyncResult carries asyncState back to the caller.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetUser(SetUserRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetUser(request, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the SetUser reply for the given IAsyncResult, blocking if it is not yet done.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetUserResponse EndSetUser(System.IAsyncResult result) {
            return base.Channel.EndSetUser(result);
        }
        
        /// <summary>
        /// Begin adapter with the same single-slot array layout that SetUserAsync builds.
        /// </summary>
        private System.IAsyncResult OnBeginSetUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SetUserRequest inValue0 = ((SetUserRequest)(inValues[0]));
            return this.BeginSetUser(inValue0, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the response so SetUserCompletedEventArgs can receive it as results.
        /// </summary>
        private object[] OnEndSetUser(System.IAsyncResult result) {
            SetUserResponse retVal = this.EndSetUser(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// A missing subscriber means the completion is silently ignored.
        /// </summary>
        private void OnSetUserCompleted(object state) {
            if ((this.SetUserCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetUserCompleted(this, new SetUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetUserAsync(SetUserRequest request) {
            this.SetUserAsync(request, null);
        }
        
        /// <summary>
        /// Lazy delegate setup followed by InvokeAsync. The reply arrives as SetUserCompleted.
        /// </summary>
        public void SetUserAsync(SetUserRequest request, object userState) {
            if ((this.onBeginSetUserDelegate == null)) {
                this.onBeginSetUserDelegate = new BeginOperationDelegate(this.OnBeginSetUser);
            }
            if ((this.onEndSetUserDelegate == null)) {
                this.onEndSetUserDelegate = new EndOperationDelegate(this.OnEndSetUser);
            }
            if ((this.onSetUserCompletedDelegate == null)) {
                this.onSetUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetUserCompleted);
            }
            this.InvokeAsync(this.onBeginSetUserDelegate, new object[] {
                        request}, this.onEndSetUserDelegate, this.onSetUserCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking forward of GetWsdlUrl to the channel.
        /// </summary>
        public GetWsdlUrlResponse GetWsdlUrl(GetWsdlUrlRequest request) {
            return base.Channel.GetWsdlUrl(request);
        }
        
        /// <summary>
        /// APM begin. The call runs while the caller continues, and callback signals completion.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetWsdlUrl(GetWsdlUrlRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetWsdlUrl(request, callback, asyncState);
        }
        
        /// <summary>
        /// APM end. It returns the reply or throws the failure from the call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetWsdlUrlResponse EndGetWsdlUrl(System.IAsyncResult result) {
            return base.Channel.EndGetWsdlUrl(result);
        }
        
        /// <summary>
        /// Reads the request from index 0 of the array that GetWsdlUrlAsync creates.
        /// </summary>
        private System.IAsyncResult OnBeginGetWsdlUrl(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetWsdlUrlRequest inValue0 = ((GetWsdlUrlRequest)(inValues[0]));
            return this.BeginGetWsdlUrl(inValue0, callback, asyncState);
        }
        
        /// <summary>
        /// One-element results array. Index 0 holds the GetWsdlUrlResponse.
        /// </summary>
        private object[] OnEndGetWsdlUrl(System.IAsyncResult result) {
            GetWsdlUrlResponse retVal = this.EndGetWsdlUrl(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetWsdlUrlCompleted on the captured context. The state is always an
        /// InvokeAsyncCompletedEventArgs from InvokeAsync.
        /// </summary>
        private void OnGetWsdlUrlCompleted(object state) {
            if ((this.GetWsdlUrlCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetWsdlUrlCompleted(this, new GetWsdlUrlCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetWsdlUrlAsync(GetWsdlUrlRequest request) {
            this.GetWsdlUrlAsync(request, null);
        }
        
        /// <summary>
        /// Builds the three delegates on the first call only, then starts the call through
        /// InvokeAsync and returns immediately.
        /// </summary>
        public void GetWsdlUrlAsync(GetWsdlUrlRequest request, object userState) {
            if ((this.onBeginGetWsdlUrlDelegate == null)) {
                this.onBeginGetWsdlUrlDelegate = new BeginOperationDelegate(this.OnBeginGetWsdlUrl);
            }
            if ((this.onEndGetWsdlUrlDelegate == null)) {
                this.onEndGetWsdlUrlDelegate = new EndOperationDelegate(this.OnEndGetWsdlUrl);
            }
            if ((this.onGetWsdlUrlCompletedDelegate == null)) {
                this.onGetWsdlUrlCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetWsdlUrlCompleted);
            }
            this.InvokeAsync(this.onBeginGetWsdlUrlDelegate, new object[] {
                        request}, this.onEndGetWsdlUrlDelegate, this.onGetWsdlUrlCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Synchronous GetCapabilities. The caller waits for the channel's reply.
        /// </summary>
        public GetCapabilitiesResponse GetCapabilities(GetCapabilitiesRequest request) {
            return base.Channel.GetCapabilities(request);
        }
        
        /// <summary>
        /// Starts GetCapabilities asynchronously and returns its IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCapabilities(GetCapabilitiesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCapabilities(request, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes GetCapabilities for the given IAsyncResult and returns the reply or throws.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetCapabilitiesResponse EndGetCapabilities(System.IAsyncResult result) {
            return base.Channel.EndGetCapabilities(result);
        }
        
        /// <summary>
        /// Begin adapter that unwraps slot 0 and starts the channel call.
        /// </summary>
        private System.IAsyncResult OnBeginGetCapabilities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetCapabilitiesRequest inValue0 = ((GetCapabilitiesRequest)(inValues[0]));
            return this.BeginGetCapabilities(inValue0, callback, asyncState);
        }
        
        /// <summary>
        /// Results array of length 1. The typed event args receive it.
        /// </summary>
        private object[] OnEndGetCapabilities(System.IAsyncResult result) {
            GetCapabilitiesResponse retVal = this.EndGetCapabilities(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Passes the generic completion data into GetCapabilitiesCompletedEventArgs and raises the
        /// event if anyone subscribed.
        /// </summary>
        private void OnGetCapabilitiesCompleted(object state) {
            if ((this.GetCapabilitiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCapabilitiesCompleted(this, new GetCapabilitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCapabilitiesAsync(GetCapabilitiesRequest request) {
            this.GetCapabilitiesAsync(request, null);
        }
        
        /// <summary>
        /// Starts GetCapabilities without blocking. The result and any error arrive only through
        /// GetCapabilitiesCompleted.
        /// </summary>
        public void GetCapabilitiesAsync(GetCapabilitiesRequest request, object userState) {
            if ((this.onBeginGetCapabilitiesDelegate == null)) {
                this.onBeginGetCapabilitiesDelegate = new BeginOperationDelegate(this.OnBeginGetCapabilities);
            }
            if ((this.onEndGetCapabilitiesDelegate == null)) {
                this.onEndGetCapabilitiesDelegate = new EndOperationDelegate(this.OnEndGetCapabilities);
            }
            if ((this.onGetCapabilitiesCompletedDelegate == null)) {
                this.onGetCapabilitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCapabilitiesCompleted);
            }
            this.InvokeAsync(this.onBeginGetCapabilitiesDelegate, new object[] {
                        request}, this.onEndGetCapabilitiesDelegate, this.onGetCapabilitiesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking GetHostname through the channel.
        /// </summary>
        public GetHostnameResponse GetHostname(GetHostnameRequest request) {
            return base.Channel.GetHostname(request);
        }
        
        /// <summary>
        /// Begin half for GetHostname. asyncState is carried in the returned IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetHostname(GetHostnameRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetHostname(request, callback, asyncState);
        }
        
        /// <summary>
        /// End half. It waits and returns the GetHostname reply or throws.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetHostnameResponse EndGetHostname(System.IAsyncResult result) {
            return base.Channel.EndGetHostname(result);
        }
        
        /// <summary>
        /// Casts the single array element back to GetHostnameRequest.
        /// </summary>
        private System.IAsyncResult OnBeginGetHostname(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetHostnameRequest inValue0 = ((GetHostnameRequest)(inValues[0]));
            return this.BeginGetHostname(inValue0, callback, asyncState);
        }
        
        /// <summary>
        /// The response is wrapped at index 0 for InvokeAsync.
        /// </summary>
        private object[] OnEndGetHostname(System.IAsyncResult result) {
            GetHostnameResponse retVal = this.EndGetHostname(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetHostnameCompleted on the captured context. With no handler attached the reply
        /// is lost.
        /// </summary>
        private void OnGetHostnameCompleted(object state) {
            if ((this.GetHostnameCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetHostnameCompleted(this, new GetHostnameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetHostnameAsync(GetHostnameRequest request) {
            this.GetHostnameAsync(request, null);
        }
        
        /// <summary>
        /// Caches the begin, end and completed delegates on first use, then starts the call and
        /// returns.
        /// </summary>
        public void GetHostnameAsync(GetHostnameRequest request, object userState) {
            if ((this.onBeginGetHostnameDelegate == null)) {
                this.onBeginGetHostnameDelegate = new BeginOperationDelegate(this.OnBeginGetHostname);
            }
            if ((this.onEndGetHostnameDelegate == null)) {
                this.onEndGetHostnameDelegate = new EndOperationDelegate(this.OnEndGetHostname);
            }
            if ((this.onGetHostnameCompletedDelegate == null)) {
                this.onGetHostnameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetHostnameCompleted);
            }
            this.InvokeAsync(this.onBeginGetHostnameDelegate, new object[] {
                        request}, this.onEndGetHostnameDelegate, this.onGetHostnameCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Synchronous SetHostname forwarded to the channel. Errors are thrown to the caller.
        /// </summary>
        public SetHostnameResponse SetHostname(SetHostnameRequest request) {
            return base.Channel.SetHostname(request);
        }
        
        /// <summary>
        /// APM begin for SetHostname. It does not block.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetHostname(SetHostnameRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetHostname(request, callback, asyncState);
        }
        
        /// <summary>
        /// APM end for SetHostname. It blocks until done and rethrows any failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetHostnameResponse EndSetHostname(System.IAsyncResult result) {
            return base.Channel.EndSetHostname(result);
        }
        
        /// <summary>
        /// Begin adapter. The array built by SetHostnameAsync has exactly one slot, holding the
        /// request.
        /// </summary>
        private System.IAsyncResult OnBeginSetHostname(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SetHostnameRequest inValue0 = ((SetHostnameRequest)(inValues[0]));
            return this.BeginSetHostname(inValue0, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the reply. An exception from EndSetHostname becomes e.Error in
        /// SetHostnameCompleted.
        /// </summary>
        private object[] OnEndSetHostname(System.IAsyncResult result) {
            SetHostnameResponse retVal = this.EndSetHostname(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds the typed event args from the posted InvokeAsyncCompletedEventArgs and raises
        /// SetHostnameCompleted if a handler is attached.
        /// </summary>
        private void OnSetHostnameCompleted(object state) {
            if ((this.SetHostnameCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetHostnameCompleted(this, new SetHostnameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetHostnameAsync(SetHostnameRequest request) {
            this.SetHostnameAsync(request, null);
        }
        
        /// <summary>
        /// Lazily creates the delegates, then lets InvokeAsync run begin, end and the posted
        /// completion in that order.
        /// </summary>
        public void SetHostnameAsync(SetHostnameRequest request, object userState) {
            if ((this.onBeginSetHostnameDelegate == null)) {
                this.onBeginSetHostnameDelegate = new BeginOperationDelegate(this.OnBeginSetHostname);
            }
            if ((this.onEndSetHostnameDelegate == null)) {
                this.onEndSetHostnameDelegate = new EndOperationDelegate(this.OnEndSetHostname);
            }
            if ((this.onSetHostnameCompletedDelegate == null)) {
                this.onSetHostnameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetHostnameCompleted);
            }
            this.InvokeAsync(this.onBeginSetHostnameDelegate, new object[] {
                        request}, this.onEndSetHostnameDelegate, this.onSetHostnameCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking SetHostnameFromDHCP through the channel. It returns the reply or throws.
        /// </summary>
        public SetHostnameFromDHCPResponse SetHostnameFromDHCP(SetHostnameFromDHCPRequest request) {
            return base.Channel.SetHostnameFromDHCP(request);
        }
        
        /// <summary>
        /// Starts SetHostnameFromDHCP without blocking. callback fires when the channel finishes.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetHostnameFromDHCP(SetHostnameFromDHCPRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetHostnameFromDHCP(request, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call started by BeginSetHostnameFromDHCP, waiting if needed and rethrowing any
        /// failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetHostnameFromDHCPResponse EndSetHostnameFromDHCP(System.IAsyncResult result) {
            return base.Channel.EndSetHostnameFromDHCP(result);
        }
        
        /// <summary>
        /// Begin adapter in the InvokeAsync shape. It expects the request at index 0 of a
        /// one-element array.
        /// </summary>
        private System.IAsyncResult OnBeginSetHostnameFromDHCP(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SetHostnameFromDHCPRequest inValue0 = ((SetHostnameFromDHCPRequest)(inValues[0]));
            return this.BeginSetHostnameFromDHCP(inValue0, callback, asyncState);
        }
        
        /// <summary>
        /// End adapter in the InvokeAsync shape. It returns the reply as the only element of the
        /// results array, or lets EndSetHostnameFromDHCP's exception propagate.
        /// </summary>
        private object[] OnEndSetHostnameFromDHCP(System.IAsyncResult result) {
            SetHostnameFromDHCPResponse retVal = this.EndSetHostnameFromDHCP(result);
            return new object[] {
                    retVal};
        }
    }
}
