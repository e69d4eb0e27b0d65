/*
 * Forwards a series of remote device operations to the WCF channel that ClientBase holds, with no
 * request or response handling of its own. Most operations appear three ways: a blocking call, an
 * IAsyncResult Begin/End pair, and an event-based Async method. The event path runs through
 * private OnBegin, OnEnd and OnCompleted helpers that ClientBase.InvokeAsync drives. A typed
 * request is packed into a one-element object array, unpacked by OnBegin and sent with the Begin
 * method; OnEnd returns the response as a one-element array, and OnCompleted wraps it into
 * operation-specific event args. The only state touched here is a set of lazily created delegate
 * fields, three per operation, reused by every later Async call on the same client instance.
 */
namespace onvif10_device {
    using System;

    /// <remarks/>
    public partial class DeviceClient : System.ServiceModel.ClientBase<Device>, Device {
        
        /// <summary>
        /// Starts the gateway-setting call on the channel without blocking. The caller must later
        /// pass the returned IAsyncResult, usually from inside the callback, to
        /// EndSetNetworkDefaultGateway to get the response or see its error. The Advanced attribute
        /// only hides the method from code completion; it stays public and callable.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetNetworkDefaultGateway(SetNetworkDefaultGatewayRequest request, System.AsyncCallback callback, object asyncState) {
            // Under the standard Begin/End pattern, asyncState comes back unchanged as
            // IAsyncResult.AsyncState, so the callback can recover whatever context the caller
            // attached.
            return base.Channel.BeginSetNetworkDefaultGateway(request, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call tied to result finishes and returns its typed response. Under the
        /// Begin/End pattern, a communication error or service fault surfaces here as an exception
        /// rather than in Begin.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetNetworkDefaultGatewayResponse EndSetNetworkDefaultGateway(System.IAsyncResult result) {
            return base.Channel.EndSetNetworkDefaultGateway(result);
        }
        
        /// <summary>
        /// Adapter with the BeginOperationDelegate shape that InvokeAsync expects. It receives the
        /// argument array built in SetNetworkDefaultGatewayAsync and starts the same Begin call
        /// that the public API exposes.
        /// </summary>
        private System.IAsyncResult OnBeginSetNetworkDefaultGateway(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 always exists because the Async method packs exactly one element. A null
            // request casts to null and is passed on as it is.
            SetNetworkDefaultGatewayRequest request = ((SetNetworkDefaultGatewayRequest)(inValues[0]));
            return this.BeginSetNetworkDefaultGateway(request, callback, asyncState);
        }
        
        /// <summary>
        /// Adapter with the EndOperationDelegate shape. InvokeAsync calls it once the remote call
        /// completes, and the array it returns becomes the Results seen by the completion args.
        /// </summary>
        private object[] OnEndSetNetworkDefaultGateway(System.IAsyncResult result) {
            // If EndSetNetworkDefaultGateway throws, InvokeAsync catches the exception and reports
            // it as the completed event's Error instead of throwing it at the caller.
            SetNetworkDefaultGatewayResponse retVal = this.EndSetNetworkDefaultGateway(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// SendOrPostCallback that InvokeAsync posts with an InvokeAsyncCompletedEventArgs as its
        /// state. It turns that into the operation-specific args and raises
        /// SetNetworkDefaultGatewayCompleted.
        /// </summary>
        private void OnSetNetworkDefaultGatewayCompleted(object state) {
            // With no subscriber the completion is dropped. A response or error from an Async call
            // is lost unless a handler is attached before the call ends.
            if ((this.SetNetworkDefaultGatewayCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // Results, Error, Cancelled and UserState are copied across one for one, so the
                // userState given to the Async call reaches the handler unchanged.
                this.SetNetworkDefaultGatewayCompleted(this, new SetNetworkDefaultGatewayCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetNetworkDefaultGatewayAsync(SetNetworkDefaultGatewayRequest request) {
            // A null userState means handlers cannot tell overlapping calls of this operation
            // apart by UserState.
            this.SetNetworkDefaultGatewayAsync(request, null);
        }
        
        /// <remarks/>
        public void SetNetworkDefaultGatewayAsync(SetNetworkDefaultGatewayRequest request, object userState) {
            // Each of the three delegates is built on the first Async call for this client
            // instance and cached in its field; later calls reuse it instead of allocating a new
            // one.
            if ((this.onBeginSetNetworkDefaultGatewayDelegate == null)) {
                this.onBeginSetNetworkDefaultGatewayDelegate = new BeginOperationDelegate(this.OnBeginSetNetworkDefaultGateway);
            }
            if ((this.onEndSetNetworkDefaultGatewayDelegate == null)) {
                this.onEndSetNetworkDefaultGatewayDelegate = new EndOperationDelegate(this.OnEndSetNetworkDefaultGateway);
            }
            if ((this.onSetNetworkDefaultGatewayCompletedDelegate == null)) {
                this.onSetNetworkDefaultGatewayCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetNetworkDefaultGatewayCompleted);
            }
            // InvokeAsync runs the begin delegate with the one-element array, calls the end
            // delegate when the call finishes, then posts the completed delegate with userState.
            // This method returns before the remote call is done.
            base.InvokeAsync(this.onBeginSetNetworkDefaultGatewayDelegate, new object[] {
                        request}, this.onEndSetNetworkDefaultGatewayDelegate, this.onSetNetworkDefaultGatewayCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetZeroConfigurationResponse GetZeroConfiguration(GetZeroConfigurationRequest request) {
            // Synchronous form: the calling thread waits on the channel until the
            // zero-configuration response arrives or the call throws.
            return base.Channel.GetZeroConfiguration(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetZeroConfiguration(GetZeroConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            // Forwards straight to the channel. When this is reached through
            // OnBeginGetZeroConfiguration, the callback and asyncState are the ones InvokeAsync
            // supplies, not the user's.
            return base.Channel.BeginGetZeroConfiguration(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetZeroConfigurationResponse EndGetZeroConfiguration(System.IAsyncResult result) {
            // Must receive the IAsyncResult returned by BeginGetZeroConfiguration on this client.
            // It completes that call and yields the typed response.
            return base.Channel.EndGetZeroConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginGetZeroConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unpacks the request from the array built in GetZeroConfigurationAsync. The cast
            // fails only if that array were filled with a different type.
            GetZeroConfigurationRequest request = ((GetZeroConfigurationRequest)(inValues[0]));
            return this.BeginGetZeroConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndGetZeroConfiguration(System.IAsyncResult result) {
            GetZeroConfigurationResponse retVal = this.EndGetZeroConfiguration(result);
            // Wraps the response in a fresh one-element array so that handlers find it at
            // Results[0].
            return new object[] {
                    retVal};
        }
        
        private void OnGetZeroConfigurationCompleted(object state) {
            // The subscriber list is read when the callback runs, so a handler attached after
            // completion receives nothing for this call.
            if ((this.GetZeroConfigurationCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // The raw results array goes to GetZeroConfigurationCompletedEventArgs. When the
                // call failed, e.Error carries the exception for the handler to inspect.
                this.GetZeroConfigurationCompleted(this, new GetZeroConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetZeroConfigurationAsync(GetZeroConfigurationRequest request) {
            // Convenience overload that behaves exactly like the two-argument form with a null
            // userState.
            this.GetZeroConfigurationAsync(request, null);
        }
        
        /// <remarks/>
        public void GetZeroConfigurationAsync(GetZeroConfigurationRequest request, object userState) {
            // Lazy creation keeps delegate allocation to one per operation per client, rather than
            // one per call.
            if ((this.onBeginGetZeroConfigurationDelegate == null)) {
                this.onBeginGetZeroConfigurationDelegate = new BeginOperationDelegate(this.OnBeginGetZeroConfiguration);
            }
            if ((this.onEndGetZeroConfigurationDelegate == null)) {
                this.onEndGetZeroConfigurationDelegate = new EndOperationDelegate(this.OnEndGetZeroConfiguration);
            }
            if ((this.onGetZeroConfigurationCompletedDelegate == null)) {
                this.onGetZeroConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetZeroConfigurationCompleted);
            }
            // The request travels inside an object array, not as a typed argument, which is why
            // OnBeginGetZeroConfiguration has to cast it back.
            base.InvokeAsync(this.onBeginGetZeroConfigurationDelegate, new object[] {
                        request}, this.onEndGetZeroConfigurationDelegate, this.onGetZeroConfigurationCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public SetZeroConfigurationResponse SetZeroConfiguration(SetZeroConfigurationRequest request) {
            // Blocking call that sends the zero-configuration settings and returns the service's
            // response object.
            return base.Channel.SetZeroConfiguration(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetZeroConfiguration(SetZeroConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of SetZeroConfiguration. Each call here should be matched by
            // exactly one EndSetZeroConfiguration on the returned IAsyncResult.
            return base.Channel.BeginSetZeroConfiguration(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetZeroConfigurationResponse EndSetZeroConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetZeroConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginSetZeroConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // inValues comes from SetZeroConfigurationAsync, whose array holds the request at
            // index 0 and nothing else.
            SetZeroConfigurationRequest request = ((SetZeroConfigurationRequest)(inValues[0]));
            return this.BeginSetZeroConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndSetZeroConfiguration(System.IAsyncResult result) {
            // On the event path, an exception thrown here does not reach user code directly; it
            // becomes the Error seen by SetZeroConfigurationCompleted handlers.
            SetZeroConfigurationResponse retVal = this.EndSetZeroConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetZeroConfigurationCompleted(object state) {
            // InvokeAsync posts this through the synchronization context captured when
            // SetZeroConfigurationAsync was called. Handlers therefore run in that context, not on
            // the thread that finished the I/O.
            if ((this.SetZeroConfigurationCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetZeroConfigurationCompleted(this, new SetZeroConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetZeroConfigurationAsync(SetZeroConfigurationRequest request) {
            this.SetZeroConfigurationAsync(request, null);
        }
        
        /// <remarks/>
        public void SetZeroConfigurationAsync(SetZeroConfigurationRequest request, object userState) {
            // The begin, end and completion delegates are cached independently, and each null
            // check creates only the one that is missing.
            if ((this.onBeginSetZeroConfigurationDelegate == null)) {
                this.onBeginSetZeroConfigurationDelegate = new BeginOperationDelegate(this.OnBeginSetZeroConfiguration);
            }
            if ((this.onEndSetZeroConfigurationDelegate == null)) {
                this.onEndSetZeroConfigurationDelegate = new EndOperationDelegate(this.OnEndSetZeroConfiguration);
            }
            if ((this.onSetZeroConfigurationCompletedDelegate == null)) {
                this.onSetZeroConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetZeroConfigurationCompleted);
            }
            // Worked trace: SetZeroConfigurationAsync(req, 7) packs { req }.
            // OnBeginSetZeroConfiguration casts req back and starts the call,
            // OnEndSetZeroConfiguration returns { response }, and the handler sees Results[0] =
            // response and UserState = 7.
            base.InvokeAsync(this.onBeginSetZeroConfigurationDelegate, new object[] {
                        request}, this.onEndSetZeroConfigurationDelegate, this.onSetZeroConfigurationCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetIPAddressFilterResponse GetIPAddressFilter(GetIPAddressFilterRequest request) {
            // Blocking read of the IP address filter through the channel. Nothing is cached here,
            // so every call goes to the channel again.
            return base.Channel.GetIPAddressFilter(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetIPAddressFilter(GetIPAddressFilterRequest request, System.AsyncCallback callback, object asyncState) {
            // Begin half of the filter read. The callback fires when the response is ready or the
            // call fails, and EndGetIPAddressFilter then has to be called with the same
            // IAsyncResult.
            return base.Channel.BeginGetIPAddressFilter(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetIPAddressFilterResponse EndGetIPAddressFilter(System.IAsyncResult result) {
            return base.Channel.EndGetIPAddressFilter(result);
        }
        
        private System.IAsyncResult OnBeginGetIPAddressFilter(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Same unpacking as the other OnBegin adapters; the element type must match the one
            // GetIPAddressFilterAsync puts into the array.
            GetIPAddressFilterRequest request = ((GetIPAddressFilterRequest)(inValues[0]));
            return this.BeginGetIPAddressFilter(request, callback, asyncState);
        }
        
        private object[] OnEndGetIPAddressFilter(System.IAsyncResult result) {
            GetIPAddressFilterResponse retVal = this.EndGetIPAddressFilter(result);
            // One-element result array, matching the single response that the completion args
            // expect at index 0.
            return new object[] {
                    retVal};
        }
        
        private void OnGetIPAddressFilterCompleted(object state) {
            // Completion is silently discarded when no handler is attached to
            // GetIPAddressFilterCompleted.
            if ((this.GetIPAddressFilterCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetIPAddressFilterCompleted(this, new GetIPAddressFilterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetIPAddressFilterAsync(GetIPAddressFilterRequest request) {
            this.GetIPAddressFilterAsync(request, null);
        }
        
        /// <remarks/>
        public void GetIPAddressFilterAsync(GetIPAddressFilterRequest request, object userState) {
            // The delegates are bound to this instance's private helpers, so the cached fields tie
            // completion back to this client's GetIPAddressFilterCompleted event.
            if ((this.onBeginGetIPAddressFilterDelegate == null)) {
                this.onBeginGetIPAddressFilterDelegate = new BeginOperationDelegate(this.OnBeginGetIPAddressFilter);
            }
            if ((this.onEndGetIPAddressFilterDelegate == null)) {
                this.onEndGetIPAddressFilterDelegate = new EndOperationDelegate(this.OnEndGetIPAddressFilter);
            }
            if ((this.onGetIPAddressFilterCompletedDelegate == null)) {
                this.onGetIPAddressFilterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetIPAddressFilterCompleted);
            }
            // Control returns at once; the filter arrives later through
            // GetIPAddressFilterCompleted, carrying the userState passed here.
            base.InvokeAsync(this.onBeginGetIPAddressFilterDelegate, new object[] {
                        request}, this.onEndGetIPAddressFilterDelegate, this.onGetIPAddressFilterCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public SetIPAddressFilterResponse SetIPAddressFilter(SetIPAddressFilterRequest request) {
            // Blocking call that sends a SetIPAddressFilterRequest and returns the response the
            // channel produces.
            return base.Channel.SetIPAddressFilter(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetIPAddressFilter(SetIPAddressFilterRequest request, System.AsyncCallback callback, object asyncState) {
            // Starts the set-filter call asynchronously; the caller keeps the returned
            // IAsyncResult for EndSetIPAddressFilter.
            return base.Channel.BeginSetIPAddressFilter(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetIPAddressFilterResponse EndSetIPAddressFilter(System.IAsyncResult result) {
            return base.Channel.EndSetIPAddressFilter(result);
        }
        
        private System.IAsyncResult OnBeginSetIPAddressFilter(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The cast mirrors the single element that SetIPAddressFilterAsync packs.
            SetIPAddressFilterRequest request = ((SetIPAddressFilterRequest)(inValues[0]));
            return this.BeginSetIPAddressFilter(request, callback, asyncState);
        }
        
        private object[] OnEndSetIPAddressFilter(System.IAsyncResult result) {
            // An error raised while ending the call is routed by InvokeAsync into the completion
            // args rather than thrown here to user code.
            SetIPAddressFilterResponse retVal = this.EndSetIPAddressFilter(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetIPAddressFilterCompleted(object state) {
            // Raising is skipped entirely when nobody listens, and no args object is built in that
            // case.
            if ((this.SetIPAddressFilterCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetIPAddressFilterCompleted(this, new SetIPAddressFilterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetIPAddressFilterAsync(SetIPAddressFilterRequest request) {
            // userState defaults to null for callers that use this overload.
            this.SetIPAddressFilterAsync(request, null);
        }
        
        /// <remarks/>
        public void SetIPAddressFilterAsync(SetIPAddressFilterRequest request, object userState) {
            // Only a call on a fresh client pays for creating these delegates; after that the
            // fields are reused.
            if ((this.onBeginSetIPAddressFilterDelegate == null)) {
                this.onBeginSetIPAddressFilterDelegate = new BeginOperationDelegate(this.OnBeginSetIPAddressFilter);
            }
            if ((this.onEndSetIPAddressFilterDelegate == null)) {
                this.onEndSetIPAddressFilterDelegate = new EndOperationDelegate(this.OnEndSetIPAddressFilter);
            }
            if ((this.onSetIPAddressFilterCompletedDelegate == null)) {
                this.onSetIPAddressFilterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetIPAddressFilterCompleted);
            }
            // The request goes in as the sole element of the argument array handed to InvokeAsync.
            base.InvokeAsync(this.onBeginSetIPAddressFilterDelegate, new object[] {
                        request}, this.onEndSetIPAddressFilterDelegate, this.onSetIPAddressFilterCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public AddIPAddressFilterResponse AddIPAddressFilter(AddIPAddressFilterRequest request) {
            // Blocking call that sends an AddIPAddressFilterRequest and returns the channel's
            // AddIPAddressFilterResponse.
            return base.Channel.AddIPAddressFilter(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddIPAddressFilter(AddIPAddressFilterRequest request, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of the add call; completion is signalled through the callback and
            // the returned IAsyncResult.
            return base.Channel.BeginAddIPAddressFilter(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public AddIPAddressFilterResponse EndAddIPAddressFilter(System.IAsyncResult result) {
            return base.Channel.EndAddIPAddressFilter(result);
        }
        
        private System.IAsyncResult OnBeginAddIPAddressFilter(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Recovers the typed request that AddIPAddressFilterAsync placed at index 0.
            AddIPAddressFilterRequest request = ((AddIPAddressFilterRequest)(inValues[0]));
            return this.BeginAddIPAddressFilter(request, callback, asyncState);
        }
        
        private object[] OnEndAddIPAddressFilter(System.IAsyncResult result) {
            // Completes the call and hands back the response, which InvokeAsync exposes as
            // Results[0].
            AddIPAddressFilterResponse retVal = this.EndAddIPAddressFilter(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddIPAddressFilterCompleted(object state) {
            // No handler means the outcome of the add call, including any error, goes unreported.
            if ((this.AddIPAddressFilterCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AddIPAddressFilterCompleted(this, new AddIPAddressFilterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddIPAddressFilterAsync(AddIPAddressFilterRequest request) {
            this.AddIPAddressFilterAsync(request, null);
        }
        
        /// <remarks/>
        public void AddIPAddressFilterAsync(AddIPAddressFilterRequest request, object userState) {
            // The cached delegates for this operation are separate from those of every other
            // operation, so each Async method keeps its own trio.
            if ((this.onBeginAddIPAddressFilterDelegate == null)) {
                this.onBeginAddIPAddressFilterDelegate = new BeginOperationDelegate(this.OnBeginAddIPAddressFilter);
            }
            if ((this.onEndAddIPAddressFilterDelegate == null)) {
                this.onEndAddIPAddressFilterDelegate = new EndOperationDelegate(this.OnEndAddIPAddressFilter);
            }
            if ((this.onAddIPAddressFilterCompletedDelegate == null)) {
                this.onAddIPAddressFilterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddIPAddressFilterCompleted);
            }
            // userState flows through untouched to AddIPAddressFilterCompleted.
            base.InvokeAsync(this.onBeginAddIPAddressFilterDelegate, new object[] {
                        request}, this.onEndAddIPAddressFilterDelegate, this.onAddIPAddressFilterCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public RemoveIPAddressFilterResponse RemoveIPAddressFilter(RemoveIPAddressFilterRequest request) {
            // Blocking call that sends a RemoveIPAddressFilterRequest and returns the channel's
            // response.
            return base.Channel.RemoveIPAddressFilter(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRemoveIPAddressFilter(RemoveIPAddressFilterRequest request, System.AsyncCallback callback, object asyncState) {
            // Begin half of the remove call; pair it with EndRemoveIPAddressFilter.
            return base.Channel.BeginRemoveIPAddressFilter(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RemoveIPAddressFilterResponse EndRemoveIPAddressFilter(System.IAsyncResult result) {
            return base.Channel.EndRemoveIPAddressFilter(result);
        }
        
        private System.IAsyncResult OnBeginRemoveIPAddressFilter(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Single-element unpack matching the array built in RemoveIPAddressFilterAsync.
            RemoveIPAddressFilterRequest request = ((RemoveIPAddressFilterRequest)(inValues[0]));
            return this.BeginRemoveIPAddressFilter(request, callback, asyncState);
        }
        
        private object[] OnEndRemoveIPAddressFilter(System.IAsyncResult result) {
            RemoveIPAddressFilterResponse retVal = this.EndRemoveIPAddressFilter(result);
            // Returned array length is always one, the response itself.
            return new object[] {
                    retVal};
        }
        
        private void OnRemoveIPAddressFilterCompleted(object state) {
            // The event is raised only when at least one handler is attached.
            if ((this.RemoveIPAddressFilterCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RemoveIPAddressFilterCompleted(this, new RemoveIPAddressFilterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void RemoveIPAddressFilterAsync(RemoveIPAddressFilterRequest request) {
            this.RemoveIPAddressFilterAsync(request, null);
        }
        
        /// <remarks/>
        public void RemoveIPAddressFilterAsync(RemoveIPAddressFilterRequest request, object userState) {
            // First use on this client builds the begin delegate; later calls skip straight to
            // reuse.
            if ((this.onBeginRemoveIPAddressFilterDelegate == null)) {
                this.onBeginRemoveIPAddressFilterDelegate = new BeginOperationDelegate(this.OnBeginRemoveIPAddressFilter);
            }
            if ((this.onEndRemoveIPAddressFilterDelegate == null)) {
                this.onEndRemoveIPAddressFilterDelegate = new EndOperationDelegate(this.OnEndRemoveIPAddressFilter);
            }
            if ((this.onRemoveIPAddressFilterCompletedDelegate == null)) {
                this.onRemoveIPAddressFilterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveIPAddressFilterCompleted);
            }
            // Hands InvokeAsync the request array, the three cached delegates and userState, then
            // returns without waiting.
            base.InvokeAsync(this.onBeginRemoveIPAddressFilterDelegate, new object[] {
                        request}, this.onEndRemoveIPAddressFilterDelegate, this.onRemoveIPAddressFilterCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetAccessPolicyResponse GetAccessPolicy(GetAccessPolicyRequest request) {
            // Blocking read of the access policy; the caller waits for the channel's response or
            // an exception.
            return base.Channel.GetAccessPolicy(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAccessPolicy(GetAccessPolicyRequest request, System.AsyncCallback callback, object asyncState) {
            // Non-blocking read; EndGetAccessPolicy retrieves the result once the callback signals
            // completion.
            return base.Channel.BeginGetAccessPolicy(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetAccessPolicyResponse EndGetAccessPolicy(System.IAsyncResult result) {
            return base.Channel.EndGetAccessPolicy(result);
        }
        
        private System.IAsyncResult OnBeginGetAccessPolicy(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Casts back the request that GetAccessPolicyAsync wrapped in the argument array.
            GetAccessPolicyRequest request = ((GetAccessPolicyRequest)(inValues[0]));
            return this.BeginGetAccessPolicy(request, callback, asyncState);
        }
        
        private object[] OnEndGetAccessPolicy(System.IAsyncResult result) {
            // The response read here ends up at Results[0] in GetAccessPolicyCompletedEventArgs.
            GetAccessPolicyResponse retVal = this.EndGetAccessPolicy(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAccessPolicyCompleted(object state) {
            // The completion is dropped when GetAccessPolicyCompleted has no subscribers.
            if ((this.GetAccessPolicyCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAccessPolicyCompleted(this, new GetAccessPolicyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetAccessPolicyAsync(GetAccessPolicyRequest request) {
            this.GetAccessPolicyAsync(request, null);
        }
        
        /// <remarks/>
        public void GetAccessPolicyAsync(GetAccessPolicyRequest request, object userState) {
            // Delegates are created on demand and kept for the client's lifetime.
            if ((this.onBeginGetAccessPolicyDelegate == null)) {
                this.onBeginGetAccessPolicyDelegate = new BeginOperationDelegate(this.OnBeginGetAccessPolicy);
            }
            if ((this.onEndGetAccessPolicyDelegate == null)) {
                this.onEndGetAccessPolicyDelegate = new EndOperationDelegate(this.OnEndGetAccessPolicy);
            }
            if ((this.onGetAccessPolicyCompletedDelegate == null)) {
                this.onGetAccessPolicyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAccessPolicyCompleted);
            }
            // Results arrive through GetAccessPolicyCompleted, not through a return value.
            base.InvokeAsync(this.onBeginGetAccessPolicyDelegate, new object[] {
                        request}, this.onEndGetAccessPolicyDelegate, this.onGetAccessPolicyCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public SetAccessPolicyResponse SetAccessPolicy(SetAccessPolicyRequest request) {
            // Blocking call that sends a SetAccessPolicyRequest and returns the channel's
            // response.
            return base.Channel.SetAccessPolicy(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetAccessPolicy(SetAccessPolicyRequest request, System.AsyncCallback callback, object asyncState) {
            // Starts the set-policy call; a matching EndSetAccessPolicy must be made with the
            // returned IAsyncResult.
            return base.Channel.BeginSetAccessPolicy(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetAccessPolicyResponse EndSetAccessPolicy(System.IAsyncResult result) {
            return base.Channel.EndSetAccessPolicy(result);
        }
        
        private System.IAsyncResult OnBeginSetAccessPolicy(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Request extracted from index 0 of the array that SetAccessPolicyAsync built.
            SetAccessPolicyRequest request = ((SetAccessPolicyRequest)(inValues[0]));
            return this.BeginSetAccessPolicy(request, callback, asyncState);
        }
        
        private object[] OnEndSetAccessPolicy(System.IAsyncResult result) {
            // Failure while ending the call shows up as Error in the completed event's args.
            SetAccessPolicyResponse retVal = this.EndSetAccessPolicy(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetAccessPolicyCompleted(object state) {
            // With no listener the completion, success or failure, is ignored.
            if ((this.SetAccessPolicyCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetAccessPolicyCompleted(this, new SetAccessPolicyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetAccessPolicyAsync(SetAccessPolicyRequest request) {
            this.SetAccessPolicyAsync(request, null);
        }
        
        /// <remarks/>
        public void SetAccessPolicyAsync(SetAccessPolicyRequest request, object userState) {
            // Each missing delegate is filled in separately before the call is dispatched.
            if ((this.onBeginSetAccessPolicyDelegate == null)) {
                this.onBeginSetAccessPolicyDelegate = new BeginOperationDelegate(this.OnBeginSetAccessPolicy);
            }
            if ((this.onEndSetAccessPolicyDelegate == null)) {
                this.onEndSetAccessPolicyDelegate = new EndOperationDelegate(this.OnEndSetAccessPolicy);
            }
            if ((this.onSetAccessPolicyCompletedDelegate == null)) {
                this.onSetAccessPolicyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetAccessPolicyCompleted);
            }
            // Same dispatch as the other Async methods, with this operation's three delegates and
            // the caller's userState.
            base.InvokeAsync(this.onBeginSetAccessPolicyDelegate, new object[] {
                        request}, this.onEndSetAccessPolicyDelegate, this.onSetAccessPolicyCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public CreateCertificateResponse CreateCertificate(CreateCertificateRequest request) {
            // Blocking call that sends a CreateCertificateRequest and returns the
            // CreateCertificateResponse from the channel.
            return base.Channel.CreateCertificate(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateCertificate(CreateCertificateRequest request, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of CreateCertificate, ended with EndCreateCertificate on the
            // returned IAsyncResult.
            return base.Channel.BeginCreateCertificate(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CreateCertificateResponse EndCreateCertificate(System.IAsyncResult result) {
            return base.Channel.EndCreateCertificate(result);
        }
        
        private System.IAsyncResult OnBeginCreateCertificate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Pulls the typed request out of the single-element array from CreateCertificateAsync.
            CreateCertificateRequest request = ((CreateCertificateRequest)(inValues[0]));
            return this.BeginCreateCertificate(request, callback, asyncState);
        }
        
        private object[] OnEndCreateCertificate(System.IAsyncResult result) {
            // Response wrapped so that handlers read it from Results[0].
            CreateCertificateResponse retVal = this.EndCreateCertificate(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCreateCertificateCompleted(object state) {
            // The handler is invoked only when CreateCertificateCompleted has a subscriber.
            if ((this.CreateCertificateCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CreateCertificateCompleted(this, new CreateCertificateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CreateCertificateAsync(CreateCertificateRequest request) {
            this.CreateCertificateAsync(request, null);
        }
        
        /// <remarks/>
        public void CreateCertificateAsync(CreateCertificateRequest request, object userState) {
            // Lazily binds the begin adapter once per client instance.
            if ((this.onBeginCreateCertificateDelegate == null)) {
                this.onBeginCreateCertificateDelegate = new BeginOperationDelegate(this.OnBeginCreateCertificate);
            }
            if ((this.onEndCreateCertificateDelegate == null)) {
                this.onEndCreateCertificateDelegate = new EndOperationDelegate(this.OnEndCreateCertificate);
            }
            if ((this.onCreateCertificateCompletedDelegate == null)) {
                this.onCreateCertificateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateCertificateCompleted);
            }
            // The call proceeds in the background; outcome and userState come back through
            // CreateCertificateCompleted.
            base.InvokeAsync(this.onBeginCreateCertificateDelegate, new object[] {
                        request}, this.onEndCreateCertificateDelegate, this.onCreateCertificateCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetCertificatesResponse GetCertificates(GetCertificatesRequest request) {
            // Blocking call that sends a GetCertificatesRequest and returns the
            // GetCertificatesResponse from the channel.
            return base.Channel.GetCertificates(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCertificates(GetCertificatesRequest request, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of the certificate listing; complete it with EndGetCertificates.
            return base.Channel.BeginGetCertificates(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetCertificatesResponse EndGetCertificates(System.IAsyncResult result) {
            return base.Channel.EndGetCertificates(result);
        }
        
        private System.IAsyncResult OnBeginGetCertificates(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The request sits at index 0 of the array built in GetCertificatesAsync.
            GetCertificatesRequest request = ((GetCertificatesRequest)(inValues[0]));
            return this.BeginGetCertificates(request, callback, asyncState);
        }
        
        private object[] OnEndGetCertificates(System.IAsyncResult result) {
            // Ends the call; its response becomes the single entry of the result array.
            GetCertificatesResponse retVal = this.EndGetCertificates(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCertificatesCompleted(object state) {
            // Skipped when GetCertificatesCompleted has no handlers, so the result is discarded.
            if ((this.GetCertificatesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCertificatesCompleted(this, new GetCertificatesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetCertificatesAsync(GetCertificatesRequest request) {
            this.GetCertificatesAsync(request, null);
        }
        
        /// <remarks/>
        public void GetCertificatesAsync(GetCertificatesRequest request, object userState) {
            // Cached delegates avoid rebuilding adapters on repeated GetCertificatesAsync calls.
            if ((this.onBeginGetCertificatesDelegate == null)) {
                this.onBeginGetCertificatesDelegate = new BeginOperationDelegate(this.OnBeginGetCertificates);
            }
            if ((this.onEndGetCertificatesDelegate == null)) {
                this.onEndGetCertificatesDelegate = new EndOperationDelegate(this.OnEndGetCertificates);
            }
            if ((this.onGetCertificatesCompletedDelegate == null)) {
                this.onGetCertificatesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCertificatesCompleted);
            }
            // Dispatches through InvokeAsync with the one-element request array and userState.
            base.InvokeAsync(this.onBeginGetCertificatesDelegate, new object[] {
                        request}, this.onEndGetCertificatesDelegate, this.onGetCertificatesCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetCertificatesStatusResponse GetCertificatesStatus(GetCertificatesStatusRequest request) {
            // Blocking call that sends a GetCertificatesStatusRequest and returns the channel's
            // response.
            return base.Channel.GetCertificatesStatus(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCertificatesStatus(GetCertificatesStatusRequest request, System.AsyncCallback callback, object asyncState) {
            // Starts the status query; the callback fires on completion and the IAsyncResult
            // identifies the call.
            return base.Channel.BeginGetCertificatesStatus(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetCertificatesStatusResponse EndGetCertificatesStatus(System.IAsyncResult result) {
            // Completes the status query started by BeginGetCertificatesStatus and returns its
            // typed response, or throws the call's error.
            return base.Channel.EndGetCertificatesStatus(result);
        }
    }
}
