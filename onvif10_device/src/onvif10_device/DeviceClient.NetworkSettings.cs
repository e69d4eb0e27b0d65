/*
 * Exposes the device service's network settings operations (hostname from DHCP, DNS, NTP, dynamic
 * DNS, network interfaces, network protocols, default gateway), with most offered in three calling
 * styles that all end at base.Channel: a blocking call, an IAsyncResult Begin/End pair, and an
 * event-based Async method. The event-based path runs through ClientBase.InvokeAsync. It calls an
 * OnBegin adapter with the request packed in an object array. When the call finishes, it calls an
 * OnEnd adapter that packs the response back into an array, then posts an OnCompleted handler that
 * wraps those results in typed event arguments and raises the matching event. Each operation's
 * three adapter delegates live in instance fields and are built lazily on the first Async call,
 * then reused. The userState given to an Async call comes back in the event arguments, so a
 * handler can match an event to the call that started it.
 */
#pragma warning disable 1591

namespace onvif10_device {
    
    public partial class DeviceClient : System.ServiceModel.ClientBase<Device>, Device {
        
        /// <summary>
        /// Runs as the SendOrPostCallback that InvokeAsync posts once the call has ended. state
        /// holds the array from the end delegate, any exception raised while ending the call, the
        /// cancelled flag and the caller's userState. With no handler attached it does nothing, so
        /// the outcome of an unobserved call is dropped.
        /// </summary>
        private void OnSetHostnameFromDHCPCompleted(object state) {
            if ((this.SetHostnameFromDHCPCompleted != null)) {
                // The cast relies on state being the arguments object that ClientBase.InvokeAsync
                // posts with this callback; posting the callback with any other state would throw
                // InvalidCastException here.
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // Re-wraps the untyped results into operation-specific event arguments. A failure
                // from ending the call reaches the handler in Error instead of being thrown on
                // this thread.
                this.SetHostnameFromDHCPCompleted(this, new SetHostnameFromDHCPCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards null as userState. With it, several overlapping SetHostnameFromDHCP calls
        /// cannot be told apart by their event arguments.
        /// </summary>
        public void SetHostnameFromDHCPAsync(SetHostnameFromDHCPRequest request) {
            this.SetHostnameFromDHCPAsync(request, null);
        }
        
        /// <summary>
        /// Starts the call without blocking and reports through SetHostnameFromDHCPCompleted.
        /// Failures raised while finishing the remote call surface in the event's Error, not as
        /// exceptions from this method.
        /// </summary>
        public void SetHostnameFromDHCPAsync(SetHostnameFromDHCPRequest request, object userState) {
            // The three adapter delegates are created once and cached in fields, so repeated calls
            // reuse them instead of allocating. If two threads start calls at once, each may build
            // its own delegate, and either copy wraps the same method.
            if ((this.onBeginSetHostnameFromDHCPDelegate == null)) {
                this.onBeginSetHostnameFromDHCPDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginSetHostnameFromDHCP);
            }
            if ((this.onEndSetHostnameFromDHCPDelegate == null)) {
                this.onEndSetHostnameFromDHCPDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndSetHostnameFromDHCP);
            }
            if ((this.onSetHostnameFromDHCPCompletedDelegate == null)) {
                this.onSetHostnameFromDHCPCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetHostnameFromDHCPCompleted);
            }
            // The request is packed as element 0, the slot the begin adapter reads back.
            // InvokeAsync creates an AsyncOperation for userState, so the completed callback is
            // posted to the synchronization context current at this call, such as a UI thread.
            this.InvokeAsync(this.onBeginSetHostnameFromDHCPDelegate, new object[] {
                        request}, this.onEndSetHostnameFromDHCPDelegate, this.onSetHostnameFromDHCPCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetDNSResponse GetDNS(GetDNSRequest request) {
            // Blocks the calling thread until the device replies. base.Channel is the proxy that
            // ClientBase creates on first access, and a fault returned by the service is thrown
            // here as an exception.
            return base.Channel.GetDNS(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDNS(GetDNSRequest request, System.AsyncCallback callback, object asyncState) {
            // Returns at once with an IAsyncResult. callback fires when the reply arrives, and
            // asyncState comes back in the result's AsyncState. The EditorBrowsable attribute
            // hides this pair from default IntelliSense in favour of GetDNS and GetDNSAsync.
            return base.Channel.BeginGetDNS(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetDNSResponse EndGetDNS(System.IAsyncResult result) {
            // Must receive the IAsyncResult that BeginGetDNS returned. It blocks if the call is
            // still running and rethrows any failure of that call.
            return base.Channel.EndGetDNS(result);
        }
        
        /// <summary>
        /// Matches ClientBase's BeginOperationDelegate. It unpacks the request from the array built
        /// in GetDNSAsync and starts the call through BeginGetDNS, so the event path and the
        /// Begin/End path share one channel call.
        /// </summary>
        private System.IAsyncResult OnBeginGetDNS(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetDNSRequest request = ((GetDNSRequest)(inValues[0]));
            return this.BeginGetDNS(request, callback, asyncState);
        }
        
        /// <summary>
        /// Matches EndOperationDelegate. It finishes the call and boxes the response into a
        /// one-element array, which becomes e.Results in OnGetDNSCompleted. An exception thrown by
        /// EndGetDNS here is caught by InvokeAsync and delivered as the event's Error.
        /// </summary>
        private object[] OnEndGetDNS(System.IAsyncResult result) {
            GetDNSResponse retVal = this.EndGetDNS(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// For a failed call, e.Results is null while e.Error holds the exception, so a handler
        /// must check Error before reading the response.
        /// </summary>
        private void OnGetDNSCompleted(object state) {
            if ((this.GetDNSCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDNSCompleted(this, new GetDNSCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetDNSAsync(GetDNSRequest request) {
            // Starts GetDNS with no user state attached to the eventual event.
            this.GetDNSAsync(request, null);
        }
        
        /// <remarks/>
        public void GetDNSAsync(GetDNSRequest request, object userState) {
            // Trace: a first GetDNSAsync(req, tok) fills the three GetDNS delegate fields.
            // InvokeAsync then calls OnBeginGetDNS with {req}, OnEndGetDNS later returns
            // {response}, and OnGetDNSCompleted raises GetDNSCompleted with e.UserState equal to
            // tok. A second call skips all three assignments.
            if ((this.onBeginGetDNSDelegate == null)) {
                this.onBeginGetDNSDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginGetDNS);
            }
            if ((this.onEndGetDNSDelegate == null)) {
                this.onEndGetDNSDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndGetDNS);
            }
            if ((this.onGetDNSCompletedDelegate == null)) {
                this.onGetDNSCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDNSCompleted);
            }
            // The method returns nothing, so the outcome is only observable through the
            // GetDNSCompleted event, or through an exception thrown while the call is being
            // started.
            this.InvokeAsync(this.onBeginGetDNSDelegate, new object[] {
                        request}, this.onEndGetDNSDelegate, this.onGetDNSCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public SetDNSResponse SetDNS(SetDNSRequest request) {
            // Sends the DNS settings carried in the request and waits for the device's reply. No
            // checks are added on this side, so validation is left to the request type and the
            // service.
            return base.Channel.SetDNS(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetDNS(SetDNSRequest request, System.AsyncCallback callback, object asyncState) {
            // The callback may run on a thread other than the caller's. Moving back to a UI
            // context is the caller's job on this path, unlike SetDNSAsync, which posts its
            // completion through the captured context.
            return base.Channel.BeginSetDNS(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetDNSResponse EndSetDNS(System.IAsyncResult result) {
            // The SetDNS response or fault can only be read out here, from the IAsyncResult that
            // BeginSetDNS returned.
            return base.Channel.EndSetDNS(result);
        }
        
        /// <summary>
        /// Index 0 holds the request because SetDNSAsync builds the array with exactly that one
        /// element. A null request passes the cast unchanged and reaches the channel as is.
        /// </summary>
        private System.IAsyncResult OnBeginSetDNS(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SetDNSRequest request = ((SetDNSRequest)(inValues[0]));
            return this.BeginSetDNS(request, callback, asyncState);
        }
        
        /// <summary>
        /// Wrapping the response in an object array lets InvokeAsync handle every operation the
        /// same way, whatever its response type.
        /// </summary>
        private object[] OnEndSetDNS(System.IAsyncResult result) {
            SetDNSResponse retVal = this.EndSetDNS(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// A handler attached after the call started still receives this event, because the null
        /// test happens when the completion is posted, not when SetDNSAsync runs.
        /// </summary>
        private void OnSetDNSCompleted(object state) {
            if ((this.SetDNSCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // The SetDNSCompletedEventArgs receives e.Results unchanged, so it carries the
                // one-element array built by OnEndSetDNS.
                this.SetDNSCompleted(this, new SetDNSCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetDNSAsync(SetDNSRequest request) {
            // Overload for callers that do not need to correlate SetDNSCompleted events with
            // calls.
            this.SetDNSAsync(request, null);
        }
        
        /// <remarks/>
        public void SetDNSAsync(SetDNSRequest request, object userState) {
            // Each cached delegate is checked separately, so one field left null is rebuilt on its
            // own without touching the other two.
            if ((this.onBeginSetDNSDelegate == null)) {
                this.onBeginSetDNSDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginSetDNS);
            }
            if ((this.onEndSetDNSDelegate == null)) {
                this.onEndSetDNSDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndSetDNS);
            }
            if ((this.onSetDNSCompletedDelegate == null)) {
                this.onSetDNSCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetDNSCompleted);
            }
            // Hands the cached SetDNS adapters and userState to InvokeAsync and returns without
            // waiting for the device.
            this.InvokeAsync(this.onBeginSetDNSDelegate, new object[] {
                        request}, this.onEndSetDNSDelegate, this.onSetDNSCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetNTPResponse GetNTP(GetNTPRequest request) {
            // Same blocking pattern as GetDNS. The thread stays parked until the reply, a fault,
            // or the binding's timeout ends the call.
            return base.Channel.GetNTP(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetNTP(GetNTPRequest request, System.AsyncCallback callback, object asyncState) {
            // asyncState is returned unchanged in the IAsyncResult. When reached through
            // InvokeAsync, this slot carries ClientBase's own context object instead of a caller
            // value.
            return base.Channel.BeginGetNTP(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetNTPResponse EndGetNTP(System.IAsyncResult result) {
            // Returns the same response type as GetNTP, so code can switch between the blocking
            // and Begin/End forms without changing how it reads the result.
            return base.Channel.EndGetNTP(result);
        }
        
        /// <summary>
        /// Called by InvokeAsync for GetNTPAsync. It routes through BeginGetNTP rather than the
        /// channel directly, which keeps one asynchronous entry point per operation.
        /// </summary>
        private System.IAsyncResult OnBeginGetNTP(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetNTPRequest request = ((GetNTPRequest)(inValues[0]));
            return this.BeginGetNTP(request, callback, asyncState);
        }
        
        /// <summary>
        /// Example: if the device answers with a GetNTPResponse r, this returns {r}, and
        /// GetNTPCompletedEventArgs later receives that array as its results.
        /// </summary>
        private object[] OnEndGetNTP(System.IAsyncResult result) {
            GetNTPResponse retVal = this.EndGetNTP(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Posted through the AsyncOperation created for the call, so under a UI synchronization
        /// context this runs on the UI thread and handlers may update controls directly.
        /// </summary>
        private void OnGetNTPCompleted(object state) {
            if ((this.GetNTPCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // The sender passed is this client, so one handler can serve several DeviceClient
                // instances and tell them apart by sender.
                this.GetNTPCompleted(this, new GetNTPCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetNTPAsync(GetNTPRequest request) {
            // Without user state, all concurrent GetNTP calls raise GetNTPCompleted with
            // e.UserState null.
            this.GetNTPAsync(request, null);
        }
        
        /// <remarks/>
        public void GetNTPAsync(GetNTPRequest request, object userState) {
            // No GetNTP delegate field is set until the first event-based GetNTP call, so a client
            // that never uses GetNTPAsync never allocates them.
            if ((this.onBeginGetNTPDelegate == null)) {
                this.onBeginGetNTPDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginGetNTP);
            }
            if ((this.onEndGetNTPDelegate == null)) {
                this.onEndGetNTPDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndGetNTP);
            }
            if ((this.onGetNTPCompletedDelegate == null)) {
                this.onGetNTPCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNTPCompleted);
            }
            // Starts the NTP query through InvokeAsync. Completion flows OnBeginGetNTP, then
            // OnEndGetNTP, then OnGetNTPCompleted.
            this.InvokeAsync(this.onBeginGetNTPDelegate, new object[] {
                        request}, this.onEndGetNTPDelegate, this.onGetNTPCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public SetNTPResponse SetNTP(SetNTPRequest request) {
            // Sends new NTP settings and blocks until the device replies with a SetNTPResponse.
            return base.Channel.SetNTP(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetNTP(SetNTPRequest request, System.AsyncCallback callback, object asyncState) {
            // Thin pass-through to the channel's asynchronous method; nothing on this class tracks
            // the outstanding call.
            return base.Channel.BeginSetNTP(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetNTPResponse EndSetNTP(System.IAsyncResult result) {
            // Blocks until the SetNTP call has finished if it is still running, then returns its
            // response or rethrows its failure.
            return base.Channel.EndSetNTP(result);
        }
        
        /// <summary>
        /// inValues comes from the array SetNTPAsync builds. The index read here and the array
        /// built there must change together if the operation ever takes more arguments.
        /// </summary>
        private System.IAsyncResult OnBeginSetNTP(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SetNTPRequest request = ((SetNTPRequest)(inValues[0]));
            return this.BeginSetNTP(request, callback, asyncState);
        }
        
        /// <summary>
        /// The response is boxed as element 0 for the shared InvokeAsync completion path.
        /// </summary>
        private object[] OnEndSetNTP(System.IAsyncResult result) {
            SetNTPResponse retVal = this.EndSetNTP(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Checks for subscribers only at completion time, so detaching every handler before the
        /// reply arrives silently discards the SetNTP outcome.
        /// </summary>
        private void OnSetNTPCompleted(object state) {
            if ((this.SetNTPCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                this.SetNTPCompleted(this, new SetNTPCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetNTPAsync(SetNTPRequest request) {
            // Forwards null as userState to the full overload.
            this.SetNTPAsync(request, null);
        }
        
        /// <remarks/>
        public void SetNTPAsync(SetNTPRequest request, object userState) {
            if ((this.onBeginSetNTPDelegate == null)) {
                this.onBeginSetNTPDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginSetNTP);
            }
            if ((this.onEndSetNTPDelegate == null)) {
                this.onEndSetNTPDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndSetNTP);
            }
            if ((this.onSetNTPCompletedDelegate == null)) {
                this.onSetNTPCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetNTPCompleted);
            }
            // Starts SetNTP through InvokeAsync; the outcome arrives through OnSetNTPCompleted as
            // the SetNTPCompleted event.
            this.InvokeAsync(this.onBeginSetNTPDelegate, new object[] {
                        request}, this.onEndSetNTPDelegate, this.onSetNTPCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetDynamicDNSResponse GetDynamicDNS(GetDynamicDNSRequest request) {
            // Reads the dynamic DNS settings synchronously through the channel, blocking until the
            // reply or a fault.
            return base.Channel.GetDynamicDNS(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDynamicDNS(GetDynamicDNSRequest request, System.AsyncCallback callback, object asyncState) {
            // Begin half of the dynamic DNS query. Each IAsyncResult it returns must be finished
            // with EndGetDynamicDNS to obtain the settings.
            return base.Channel.BeginGetDynamicDNS(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetDynamicDNSResponse EndGetDynamicDNS(System.IAsyncResult result) {
            // Rethrows here any exception the dynamic DNS call produced, rather than at Begin
            // time.
            return base.Channel.EndGetDynamicDNS(result);
        }
        
        /// <summary>
        /// Unpacks the single request element placed by GetDynamicDNSAsync and starts the call.
        /// </summary>
        private System.IAsyncResult OnBeginGetDynamicDNS(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetDynamicDNSRequest request = ((GetDynamicDNSRequest)(inValues[0]));
            return this.BeginGetDynamicDNS(request, callback, asyncState);
        }
        
        /// <summary>
        /// Produces the one-element results array that InvokeAsync stores for the completion step.
        /// </summary>
        private object[] OnEndGetDynamicDNS(System.IAsyncResult result) {
            GetDynamicDNSResponse retVal = this.EndGetDynamicDNS(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs after the end adapter, in the captured context. It raises GetDynamicDNSCompleted
        /// only if someone is subscribed.
        /// </summary>
        private void OnGetDynamicDNSCompleted(object state) {
            if ((this.GetDynamicDNSCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDynamicDNSCompleted(this, new GetDynamicDNSCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetDynamicDNSAsync(GetDynamicDNSRequest request) {
            this.GetDynamicDNSAsync(request, null);
        }
        
        /// <remarks/>
        public void GetDynamicDNSAsync(GetDynamicDNSRequest request, object userState) {
            // The first call per client instance builds the dynamic DNS adapters; later calls find
            // the fields set and go straight to InvokeAsync.
            if ((this.onBeginGetDynamicDNSDelegate == null)) {
                this.onBeginGetDynamicDNSDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginGetDynamicDNS);
            }
            if ((this.onEndGetDynamicDNSDelegate == null)) {
                this.onEndGetDynamicDNSDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndGetDynamicDNS);
            }
            if ((this.onGetDynamicDNSCompletedDelegate == null)) {
                this.onGetDynamicDNSCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDynamicDNSCompleted);
            }
            // userState passes through InvokeAsync untouched and reappears as e.UserState in
            // GetDynamicDNSCompleted.
            this.InvokeAsync(this.onBeginGetDynamicDNSDelegate, new object[] {
                        request}, this.onEndGetDynamicDNSDelegate, this.onGetDynamicDNSCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public SetDynamicDNSResponse SetDynamicDNS(SetDynamicDNSRequest request) {
            // Applies dynamic DNS settings and waits for the device's response.
            return base.Channel.SetDynamicDNS(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetDynamicDNS(SetDynamicDNSRequest request, System.AsyncCallback callback, object asyncState) {
            // Starts the dynamic DNS update without blocking; the channel owns the outstanding
            // call until EndSetDynamicDNS is called.
            return base.Channel.BeginSetDynamicDNS(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetDynamicDNSResponse EndSetDynamicDNS(System.IAsyncResult result) {
            // Completes the update begun by BeginSetDynamicDNS, rethrowing any failure.
            return base.Channel.EndSetDynamicDNS(result);
        }
        
        /// <summary>
        /// Example: SetDynamicDNSAsync(req) builds {req}, so inValues[0] is req and the cast yields
        /// it back.
        /// </summary>
        private System.IAsyncResult OnBeginSetDynamicDNS(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SetDynamicDNSRequest request = ((SetDynamicDNSRequest)(inValues[0]));
            return this.BeginSetDynamicDNS(request, callback, asyncState);
        }
        
        /// <summary>
        /// Finishing the call here, inside the end adapter, lets InvokeAsync catch its exception
        /// and report it as Error.
        /// </summary>
        private object[] OnEndSetDynamicDNS(System.IAsyncResult result) {
            SetDynamicDNSResponse retVal = this.EndSetDynamicDNS(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Translates ClientBase's generic completion arguments into
        /// SetDynamicDNSCompletedEventArgs for subscribers.
        /// </summary>
        private void OnSetDynamicDNSCompleted(object state) {
            if ((this.SetDynamicDNSCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                this.SetDynamicDNSCompleted(this, new SetDynamicDNSCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetDynamicDNSAsync(SetDynamicDNSRequest request) {
            this.SetDynamicDNSAsync(request, null);
        }
        
        /// <remarks/>
        public void SetDynamicDNSAsync(SetDynamicDNSRequest request, object userState) {
            // Lazy creation of the three SetDynamicDNS adapters, reused on every later call.
            if ((this.onBeginSetDynamicDNSDelegate == null)) {
                this.onBeginSetDynamicDNSDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginSetDynamicDNS);
            }
            if ((this.onEndSetDynamicDNSDelegate == null)) {
                this.onEndSetDynamicDNSDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndSetDynamicDNS);
            }
            if ((this.onSetDynamicDNSCompletedDelegate == null)) {
                this.onSetDynamicDNSCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetDynamicDNSCompleted);
            }
            // Returns immediately; the SetDynamicDNS outcome arrives only through
            // SetDynamicDNSCompleted.
            this.InvokeAsync(this.onBeginSetDynamicDNSDelegate, new object[] {
                        request}, this.onEndSetDynamicDNSDelegate, this.onSetDynamicDNSCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetNetworkInterfacesResponse GetNetworkInterfaces(GetNetworkInterfacesRequest request) {
            // Blocks until the device returns its network interface list in a
            // GetNetworkInterfacesResponse.
            return base.Channel.GetNetworkInterfaces(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetNetworkInterfaces(GetNetworkInterfacesRequest request, System.AsyncCallback callback, object asyncState) {
            // Starts the interface query; the callback signals that EndGetNetworkInterfaces can
            // return without waiting.
            return base.Channel.BeginGetNetworkInterfaces(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetNetworkInterfacesResponse EndGetNetworkInterfaces(System.IAsyncResult result) {
            // Yields the response from BeginGetNetworkInterfaces's call, or throws the call's
            // failure.
            return base.Channel.EndGetNetworkInterfaces(result);
        }
        
        /// <summary>
        /// Bridges InvokeAsync's untyped argument array to the typed Begin method.
        /// </summary>
        private System.IAsyncResult OnBeginGetNetworkInterfaces(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetNetworkInterfacesRequest request = ((GetNetworkInterfacesRequest)(inValues[0]));
            return this.BeginGetNetworkInterfaces(request, callback, asyncState);
        }
        
        /// <summary>
        /// The interface response travels in this array to OnGetNetworkInterfacesCompleted as
        /// e.Results.
        /// </summary>
        private object[] OnEndGetNetworkInterfaces(System.IAsyncResult result) {
            GetNetworkInterfacesResponse retVal = this.EndGetNetworkInterfaces(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Each posted completion raises GetNetworkInterfacesCompleted at most once, and only when
        /// a handler is attached at that moment.
        /// </summary>
        private void OnGetNetworkInterfacesCompleted(object state) {
            if ((this.GetNetworkInterfacesCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                this.GetNetworkInterfacesCompleted(this, new GetNetworkInterfacesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetNetworkInterfacesAsync(GetNetworkInterfacesRequest request) {
            this.GetNetworkInterfacesAsync(request, null);
        }
        
        /// <remarks/>
        public void GetNetworkInterfacesAsync(GetNetworkInterfacesRequest request, object userState) {
            // The interface query delegates are built once per client and kept for its lifetime.
            if ((this.onBeginGetNetworkInterfacesDelegate == null)) {
                this.onBeginGetNetworkInterfacesDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginGetNetworkInterfaces);
            }
            if ((this.onEndGetNetworkInterfacesDelegate == null)) {
                this.onEndGetNetworkInterfacesDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndGetNetworkInterfaces);
            }
            if ((this.onGetNetworkInterfacesCompletedDelegate == null)) {
                this.onGetNetworkInterfacesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNetworkInterfacesCompleted);
            }
            // Queues the interface query through InvokeAsync with the cached adapters.
            this.InvokeAsync(this.onBeginGetNetworkInterfacesDelegate, new object[] {
                        request}, this.onEndGetNetworkInterfacesDelegate, this.onGetNetworkInterfacesCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public SetNetworkInterfacesResponse SetNetworkInterfaces(SetNetworkInterfacesRequest request) {
            // Pushes new interface settings and blocks for the device's
            // SetNetworkInterfacesResponse.
            return base.Channel.SetNetworkInterfaces(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetNetworkInterfaces(SetNetworkInterfacesRequest request, System.AsyncCallback callback, object asyncState) {
            // Begin half of the interface update; asyncState comes back in the returned
            // IAsyncResult.
            return base.Channel.BeginSetNetworkInterfaces(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetNetworkInterfacesResponse EndSetNetworkInterfaces(System.IAsyncResult result) {
            // Finishes the interface update and surfaces its fault, if any.
            return base.Channel.EndSetNetworkInterfaces(result);
        }
        
        private System.IAsyncResult OnBeginSetNetworkInterfaces(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The cast assumes the array came from SetNetworkInterfacesAsync, whose only element
            // is the request.
            SetNetworkInterfacesRequest request = ((SetNetworkInterfacesRequest)(inValues[0]));
            return this.BeginSetNetworkInterfaces(request, callback, asyncState);
        }
        
        private object[] OnEndSetNetworkInterfaces(System.IAsyncResult result) {
            // Boxed into an array so the shared completion path can carry it.
            SetNetworkInterfacesResponse retVal = this.EndSetNetworkInterfaces(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SetNetworkInterfacesCompleted on the context captured when
        /// SetNetworkInterfacesAsync ran.
        /// </summary>
        private void OnSetNetworkInterfacesCompleted(object state) {
            if ((this.SetNetworkInterfacesCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                this.SetNetworkInterfacesCompleted(this, new SetNetworkInterfacesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetNetworkInterfacesAsync(SetNetworkInterfacesRequest request) {
            this.SetNetworkInterfacesAsync(request, null);
        }
        
        /// <remarks/>
        public void SetNetworkInterfacesAsync(SetNetworkInterfacesRequest request, object userState) {
            // The three interface update adapters are created on first use only.
            if ((this.onBeginSetNetworkInterfacesDelegate == null)) {
                this.onBeginSetNetworkInterfacesDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginSetNetworkInterfaces);
            }
            if ((this.onEndSetNetworkInterfacesDelegate == null)) {
                this.onEndSetNetworkInterfacesDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndSetNetworkInterfaces);
            }
            if ((this.onSetNetworkInterfacesCompletedDelegate == null)) {
                this.onSetNetworkInterfacesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetNetworkInterfacesCompleted);
            }
            // Starts the interface update asynchronously; the result comes back through the
            // SetNetworkInterfacesCompleted event.
            this.InvokeAsync(this.onBeginSetNetworkInterfacesDelegate, new object[] {
                        request}, this.onEndSetNetworkInterfacesDelegate, this.onSetNetworkInterfacesCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetNetworkProtocolsResponse GetNetworkProtocols(GetNetworkProtocolsRequest request) {
            // Synchronous query of the device's network protocol settings.
            return base.Channel.GetNetworkProtocols(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetNetworkProtocols(GetNetworkProtocolsRequest request, System.AsyncCallback callback, object asyncState) {
            // Starts the protocols query and returns at once with its IAsyncResult.
            return base.Channel.BeginGetNetworkProtocols(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetNetworkProtocolsResponse EndGetNetworkProtocols(System.IAsyncResult result) {
            // Blocks until the protocols query has finished, then returns its response or rethrows
            // its error.
            return base.Channel.EndGetNetworkProtocols(result);
        }
        
        /// <summary>
        /// Reads the request from slot 0 of the array built by GetNetworkProtocolsAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetNetworkProtocols(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetNetworkProtocolsRequest request = ((GetNetworkProtocolsRequest)(inValues[0]));
            return this.BeginGetNetworkProtocols(request, callback, asyncState);
        }
        
        /// <summary>
        /// One-element results array; the protocols response is at index 0.
        /// </summary>
        private object[] OnEndGetNetworkProtocols(System.IAsyncResult result) {
            GetNetworkProtocolsResponse retVal = this.EndGetNetworkProtocols(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Wraps the results, error, cancelled flag and userState for GetNetworkProtocolsCompleted.
        /// </summary>
        private void OnGetNetworkProtocolsCompleted(object state) {
            if ((this.GetNetworkProtocolsCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                this.GetNetworkProtocolsCompleted(this, new GetNetworkProtocolsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetNetworkProtocolsAsync(GetNetworkProtocolsRequest request) {
            this.GetNetworkProtocolsAsync(request, null);
        }
        
        /// <remarks/>
        public void GetNetworkProtocolsAsync(GetNetworkProtocolsRequest request, object userState) {
            // Delegates for the protocols query are built on the first call and reused afterwards.
            if ((this.onBeginGetNetworkProtocolsDelegate == null)) {
                this.onBeginGetNetworkProtocolsDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginGetNetworkProtocols);
            }
            if ((this.onEndGetNetworkProtocolsDelegate == null)) {
                this.onEndGetNetworkProtocolsDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndGetNetworkProtocols);
            }
            if ((this.onGetNetworkProtocolsCompletedDelegate == null)) {
                this.onGetNetworkProtocolsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNetworkProtocolsCompleted);
            }
            // Hands the protocols query to InvokeAsync along with the caller's userState.
            this.InvokeAsync(this.onBeginGetNetworkProtocolsDelegate, new object[] {
                        request}, this.onEndGetNetworkProtocolsDelegate, this.onGetNetworkProtocolsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public SetNetworkProtocolsResponse SetNetworkProtocols(SetNetworkProtocolsRequest request) {
            // Sends new protocol settings and blocks until the device answers.
            return base.Channel.SetNetworkProtocols(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetNetworkProtocols(SetNetworkProtocolsRequest request, System.AsyncCallback callback, object asyncState) {
            // Begin half of the protocols update, passed straight to the channel.
            return base.Channel.BeginSetNetworkProtocols(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetNetworkProtocolsResponse EndSetNetworkProtocols(System.IAsyncResult result) {
            // End half of the protocols update; exceptions from the call surface here.
            return base.Channel.EndSetNetworkProtocols(result);
        }
        
        private System.IAsyncResult OnBeginSetNetworkProtocols(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Casts the lone argument back to SetNetworkProtocolsRequest.
            SetNetworkProtocolsRequest request = ((SetNetworkProtocolsRequest)(inValues[0]));
            return this.BeginSetNetworkProtocols(request, callback, asyncState);
        }
        
        private object[] OnEndSetNetworkProtocols(System.IAsyncResult result) {
            // Finishing inside the adapter lets InvokeAsync turn a failure into the event's Error.
            SetNetworkProtocolsResponse retVal = this.EndSetNetworkProtocols(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SetNetworkProtocolsCompleted only if at least one handler is attached when the
        /// completion is posted.
        /// </summary>
        private void OnSetNetworkProtocolsCompleted(object state) {
            if ((this.SetNetworkProtocolsCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                this.SetNetworkProtocolsCompleted(this, new SetNetworkProtocolsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetNetworkProtocolsAsync(SetNetworkProtocolsRequest request) {
            this.SetNetworkProtocolsAsync(request, null);
        }
        
        /// <remarks/>
        public void SetNetworkProtocolsAsync(SetNetworkProtocolsRequest request, object userState) {
            // Lazy setup of the protocols update adapters, shared by all later
            // SetNetworkProtocolsAsync calls.
            if ((this.onBeginSetNetworkProtocolsDelegate == null)) {
                this.onBeginSetNetworkProtocolsDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginSetNetworkProtocols);
            }
            if ((this.onEndSetNetworkProtocolsDelegate == null)) {
                this.onEndSetNetworkProtocolsDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndSetNetworkProtocols);
            }
            if ((this.onSetNetworkProtocolsCompletedDelegate == null)) {
                this.onSetNetworkProtocolsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetNetworkProtocolsCompleted);
            }
            // Starts the protocols update; completion is reported through
            // SetNetworkProtocolsCompleted.
            this.InvokeAsync(this.onBeginSetNetworkProtocolsDelegate, new object[] {
                        request}, this.onEndSetNetworkProtocolsDelegate, this.onSetNetworkProtocolsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetNetworkDefaultGatewayResponse GetNetworkDefaultGateway(GetNetworkDefaultGatewayRequest request) {
            // Blocks until the device returns its default gateway settings.
            return base.Channel.GetNetworkDefaultGateway(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetNetworkDefaultGateway(GetNetworkDefaultGatewayRequest request, System.AsyncCallback callback, object asyncState) {
            // Starts the gateway query and returns its IAsyncResult immediately.
            return base.Channel.BeginGetNetworkDefaultGateway(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetNetworkDefaultGatewayResponse EndGetNetworkDefaultGateway(System.IAsyncResult result) {
            // Returns the gateway response for the call started by BeginGetNetworkDefaultGateway,
            // blocking if it is still running.
            return base.Channel.EndGetNetworkDefaultGateway(result);
        }
        
        private System.IAsyncResult OnBeginGetNetworkDefaultGateway(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unpacks the gateway request that GetNetworkDefaultGatewayAsync placed at index 0.
            GetNetworkDefaultGatewayRequest request = ((GetNetworkDefaultGatewayRequest)(inValues[0]));
            return this.BeginGetNetworkDefaultGateway(request, callback, asyncState);
        }
        
        private object[] OnEndGetNetworkDefaultGateway(System.IAsyncResult result) {
            // Boxes the gateway response for delivery through e.Results.
            GetNetworkDefaultGatewayResponse retVal = this.EndGetNetworkDefaultGateway(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Converts ClientBase's completion arguments into
        /// GetNetworkDefaultGatewayCompletedEventArgs for subscribers.
        /// </summary>
        private void OnGetNetworkDefaultGatewayCompleted(object state) {
            if ((this.GetNetworkDefaultGatewayCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                this.GetNetworkDefaultGatewayCompleted(this, new GetNetworkDefaultGatewayCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetNetworkDefaultGatewayAsync(GetNetworkDefaultGatewayRequest request) {
            this.GetNetworkDefaultGatewayAsync(request, null);
        }
        
        /// <remarks/>
        public void GetNetworkDefaultGatewayAsync(GetNetworkDefaultGatewayRequest request, object userState) {
            // The gateway query adapters are created the first time this method runs and cached
            // afterwards.
            if ((this.onBeginGetNetworkDefaultGatewayDelegate == null)) {
                this.onBeginGetNetworkDefaultGatewayDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginGetNetworkDefaultGateway);
            }
            if ((this.onEndGetNetworkDefaultGatewayDelegate == null)) {
                this.onEndGetNetworkDefaultGatewayDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndGetNetworkDefaultGateway);
            }
            if ((this.onGetNetworkDefaultGatewayCompletedDelegate == null)) {
                this.onGetNetworkDefaultGatewayCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNetworkDefaultGatewayCompleted);
            }
            // Starts the gateway query via InvokeAsync and returns without waiting.
            this.InvokeAsync(this.onBeginGetNetworkDefaultGatewayDelegate, new object[] {
                        request}, this.onEndGetNetworkDefaultGatewayDelegate, this.onGetNetworkDefaultGatewayCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public SetNetworkDefaultGatewayResponse SetNetworkDefaultGateway(SetNetworkDefaultGatewayRequest request) {
            // Sets the default gateway synchronously. Like the other synchronous calls in this
            // class, it blocks until the reply arrives and throws on a fault.
            return base.Channel.SetNetworkDefaultGateway(request);
        }
    }
}

#pragma warning restore 1591
