/*
 * Forwards device-management requests to a WCF channel for the Device contract: system backup,
 * system log, support information, scopes, discovery modes and DP addresses. Each request can be
 * made in up to three styles. Synchronous methods and Begin/End pairs hand the request straight to
 * base.Channel, so faults and transport errors reach the caller directly. Event-based XxxAsync
 * methods go through ClientBase.InvokeAsync instead. There, a private OnBegin adapter unpacks the
 * request from an object array, an OnEnd adapter repacks the response into a one-element array,
 * and an OnXxxCompleted handler raises the operation's Completed event. The three adapter
 * delegates per operation are cached in instance fields on first use and reused afterwards.
 */
namespace onvif10_device {
    using System;
    
    
    public partial class DeviceClient : System.ServiceModel.ClientBase<Device>, Device {
        
        /// <remarks/>
        public void GetSystemBackupAsync(GetSystemBackupRequest request) {
            // Passes a null userState, so the completion event's UserState is null. Handlers then
            // cannot tell overlapping GetSystemBackup calls apart; use the two-argument overload
            // with a distinct token when several may be in flight.
            this.GetSystemBackupAsync(request, null);
        }
        
        /// <remarks/>
        public void GetSystemBackupAsync(GetSystemBackupRequest request, object userState) {
            // The three delegate fields are built lazily on the first asynchronous call and kept
            // on the instance. Later calls reuse the same delegate objects instead of allocating
            // new ones.
            if ((this.onBeginGetSystemBackupDelegate == null)) {
                this.onBeginGetSystemBackupDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginGetSystemBackup);
            }
            if ((this.onEndGetSystemBackupDelegate == null)) {
                this.onEndGetSystemBackupDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndGetSystemBackup);
            }
            if ((this.onGetSystemBackupCompletedDelegate == null)) {
                this.onGetSystemBackupCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSystemBackupCompleted);
            }
            // InvokeAsync receives the request as the only element of an object array, and the
            // OnBegin adapter reads it back from index 0, so this array shape and that read must
            // stay in step. userState travels unchanged to the completion arguments.
            base.InvokeAsync(this.onBeginGetSystemBackupDelegate, new object[] {
                        request}, this.onEndGetSystemBackupDelegate, this.onGetSystemBackupCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetSystemLogResponse GetSystemLog(GetSystemLogRequest request) {
            // Blocks the calling thread until the device replies. A SOAP fault or communication
            // error is thrown to the caller here rather than reported through an event. Reading
            // base.Channel creates the channel on first use.
            return base.Channel.GetSystemLog(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSystemLog(GetSystemLogRequest request, System.AsyncCallback callback, object asyncState) {
            // Starts the call without blocking and returns the IAsyncResult that must later be
            // passed to EndGetSystemLog. callback runs once the reply or error is available, and
            // asyncState is exposed on the returned IAsyncResult.
            return base.Channel.BeginGetSystemLog(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetSystemLogResponse EndGetSystemLog(System.IAsyncResult result) {
            // Takes the IAsyncResult returned by BeginGetSystemLog on this client. If the call has
            // not finished, it waits; a fault from the remote call is rethrown here rather than
            // inside the Begin method.
            return base.Channel.EndGetSystemLog(result);
        }
        
        /// <summary>
        /// Has the BeginOperationDelegate shape that ClientBase.InvokeAsync calls. Its only job is
        /// to turn the untyped argument array back into a typed request for BeginGetSystemLog.
        /// </summary>
        private System.IAsyncResult OnBeginGetSystemLog(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 holds the request because GetSystemLogAsync packs exactly one element. An
            // array of another shape or element type would fail here on the index or the cast.
            GetSystemLogRequest request = ((GetSystemLogRequest)(inValues[0]));
            return this.BeginGetSystemLog(request, callback, asyncState);
        }
        
        /// <summary>
        /// Has the EndOperationDelegate shape. It finishes the channel call and returns the outputs
        /// as an array, which ClientBase hands to the completion handler as e.Results.
        /// </summary>
        private object[] OnEndGetSystemLog(System.IAsyncResult result) {
            GetSystemLogResponse retVal = this.EndGetSystemLog(result);
            // The array has a single element, so the response sits at position 0 of the Results
            // that GetSystemLogCompletedEventArgs receives.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs as the SendOrPostCallback that ClientBase posts through the synchronization context
        /// captured when InvokeAsync was called. A caller on a UI thread therefore sees the event
        /// on that thread.
        /// </summary>
        private void OnGetSystemLogCompleted(object state) {
            // With no subscriber, the result and any error are dropped. Nothing is thrown to the
            // code that started the call.
            if ((this.GetSystemLogCompleted != null)) {
                // ClientBase passes its InvokeAsyncCompletedEventArgs as the state object, and
                // this cast recovers the typed completion data from it.
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // Results, Error, Cancelled and UserState are copied unchanged into the typed
                // arguments. If the end step threw, the exception arrives in Error instead of
                // propagating, so handlers should check Error before reading the result.
                this.GetSystemLogCompleted(this, new GetSystemLogCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetSystemLogAsync(GetSystemLogRequest request) {
            // Suits callers that have at most one GetSystemLog in flight, since the completion
            // event will carry a null UserState.
            this.GetSystemLogAsync(request, null);
        }
        
        /// <remarks/>
        public void GetSystemLogAsync(GetSystemLogRequest request, object userState) {
            // Each delegate field is checked separately, so a field that is still null gets built
            // without touching the others. Once set, the fields are not cleared anywhere in this
            // code.
            if ((this.onBeginGetSystemLogDelegate == null)) {
                this.onBeginGetSystemLogDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginGetSystemLog);
            }
            if ((this.onEndGetSystemLogDelegate == null)) {
                this.onEndGetSystemLogDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndGetSystemLog);
            }
            if ((this.onGetSystemLogCompletedDelegate == null)) {
                this.onGetSystemLogCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSystemLogCompleted);
            }
            // Example trace: GetSystemLogAsync(req, 7) wraps req as {req}. OnBeginGetSystemLog
            // reads inValues[0] and starts the channel call, and OnEndGetSystemLog returns
            // {response}. OnGetSystemLogCompleted then raises GetSystemLogCompleted with Results
            // {response} and UserState 7.
            base.InvokeAsync(this.onBeginGetSystemLogDelegate, new object[] {
                        request}, this.onEndGetSystemLogDelegate, this.onGetSystemLogCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetSystemSupportInformationResponse GetSystemSupportInformation(GetSystemSupportInformationRequest request) {
            // A synchronous request-response for support information; the caller's thread waits
            // for the whole reply before continuing.
            return base.Channel.GetSystemSupportInformation(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSystemSupportInformation(GetSystemSupportInformationRequest request, System.AsyncCallback callback, object asyncState) {
            // Forwards to the channel only. Unlike the event-based path, no synchronization
            // context is involved here, so callback runs wherever the channel completes the call.
            return base.Channel.BeginGetSystemSupportInformation(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetSystemSupportInformationResponse EndGetSystemSupportInformation(System.IAsyncResult result) {
            // Returns the typed response for the matching Begin call; failures of the remote call
            // surface as exceptions from this method.
            return base.Channel.EndGetSystemSupportInformation(result);
        }
        
        /// <summary>
        /// Called by ClientBase rather than user code, with the argument array built by
        /// GetSystemSupportInformationAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetSystemSupportInformation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The cast fixes the expected request type, and slot 0 matches the single-element
            // array built at the InvokeAsync call below.
            GetSystemSupportInformationRequest request = ((GetSystemSupportInformationRequest)(inValues[0]));
            return this.BeginGetSystemSupportInformation(request, callback, asyncState);
        }
        
        /// <summary>
        /// Wrapping the typed response lets ClientBase treat operations uniformly, with object
        /// arrays going in and coming out.
        /// </summary>
        private object[] OnEndGetSystemSupportInformation(System.IAsyncResult result) {
            GetSystemSupportInformationResponse retVal = this.EndGetSystemSupportInformation(result);
            // The position of the response in this array is where the completed-event arguments
            // expect to find it.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// The subscriber check happens only at completion, so a handler added after the call
        /// started still receives the event.
        /// </summary>
        private void OnGetSystemSupportInformationCompleted(object state) {
            if ((this.GetSystemSupportInformationCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // The operation-specific event-args type gives handlers a typed view of e.Results,
                // alongside the error, cancellation and user-state data.
                this.GetSystemSupportInformationCompleted(this, new GetSystemSupportInformationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetSystemSupportInformationAsync(GetSystemSupportInformationRequest request) {
            // Behaves like the two-argument form with a null user state.
            this.GetSystemSupportInformationAsync(request, null);
        }
        
        /// <remarks/>
        public void GetSystemSupportInformationAsync(GetSystemSupportInformationRequest request, object userState) {
            // Building the begin adapter once avoids a new delegate on later calls. The cached
            // delegate holds a reference to this client for as long as the field is set.
            if ((this.onBeginGetSystemSupportInformationDelegate == null)) {
                this.onBeginGetSystemSupportInformationDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginGetSystemSupportInformation);
            }
            if ((this.onEndGetSystemSupportInformationDelegate == null)) {
                this.onEndGetSystemSupportInformationDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndGetSystemSupportInformation);
            }
            if ((this.onGetSystemSupportInformationCompletedDelegate == null)) {
                this.onGetSystemSupportInformationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSystemSupportInformationCompleted);
            }
            // Returns immediately and returns nothing; the outcome is reported through
            // GetSystemSupportInformationCompleted.
            base.InvokeAsync(this.onBeginGetSystemSupportInformationDelegate, new object[] {
                        request}, this.onEndGetSystemSupportInformationDelegate, this.onGetSystemSupportInformationCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetScopesResponse GetScopes(GetScopesRequest request) {
            // Sends GetScopesRequest synchronously. Nothing is cached on the client, so each call
            // makes a new round trip over the channel.
            return base.Channel.GetScopes(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetScopes(GetScopesRequest request, System.AsyncCallback callback, object asyncState) {
            // The asyncState given here rides on the returned IAsyncResult. It is separate from
            // the userState used by GetScopesAsync, which travels through InvokeAsync instead.
            return base.Channel.BeginGetScopes(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetScopesResponse EndGetScopes(System.IAsyncResult result) {
            // Completes the call started by BeginGetScopes and rethrows any fault the device
            // returned.
            return base.Channel.EndGetScopes(result);
        }
        
        /// <summary>
        /// Its signature must match BeginOperationDelegate so it can be stored in
        /// onBeginGetScopesDelegate and invoked by InvokeAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetScopes(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Relies on GetScopesAsync having put the request at index 0.
            GetScopesRequest request = ((GetScopesRequest)(inValues[0]));
            return this.BeginGetScopes(request, callback, asyncState);
        }
        
        /// <summary>
        /// Calls EndGetScopes, so a fault from the device is raised inside ClientBase's completion
        /// path, which records it as the Error seen by the Completed event.
        /// </summary>
        private object[] OnEndGetScopes(System.IAsyncResult result) {
            GetScopesResponse retVal = this.EndGetScopes(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs after OnEndGetScopes has produced its array or failed. Either way, the outcome
        /// reaches handlers only through GetScopesCompleted.
        /// </summary>
        private void OnGetScopesCompleted(object state) {
            if ((this.GetScopesCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // The sender passed to handlers is this client instance, which lets one handler
                // serve several DeviceClient objects.
                this.GetScopesCompleted(this, new GetScopesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetScopesAsync(GetScopesRequest request) {
            // Delegates to the overload below with null, so UserState in GetScopesCompleted is
            // null.
            this.GetScopesAsync(request, null);
        }
        
        /// <remarks/>
        public void GetScopesAsync(GetScopesRequest request, object userState) {
            // On a first call all three fields are null and all three are created; on later calls
            // none of the branches run.
            if ((this.onBeginGetScopesDelegate == null)) {
                this.onBeginGetScopesDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginGetScopes);
            }
            if ((this.onEndGetScopesDelegate == null)) {
                this.onEndGetScopesDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndGetScopes);
            }
            if ((this.onGetScopesCompletedDelegate == null)) {
                this.onGetScopesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetScopesCompleted);
            }
            // userState is the only link between this call and its completion event, because the
            // same object comes back as e.UserState.
            base.InvokeAsync(this.onBeginGetScopesDelegate, new object[] {
                        request}, this.onEndGetScopesDelegate, this.onGetScopesCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public SetScopesResponse SetScopes(SetScopesRequest request) {
            // Sends SetScopesRequest and waits for the SetScopesResponse; an error from the device
            // is thrown here.
            return base.Channel.SetScopes(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetScopes(SetScopesRequest request, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start; the caller owns the returned IAsyncResult and must pass it to
            // EndSetScopes to obtain the response or the fault.
            return base.Channel.BeginSetScopes(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetScopesResponse EndSetScopes(System.IAsyncResult result) {
            // If the call failed, the exception appears here rather than in BeginSetScopes.
            return base.Channel.EndSetScopes(result);
        }
        
        /// <summary>
        /// Adapter invoked by InvokeAsync with the array built in SetScopesAsync.
        /// </summary>
        private System.IAsyncResult OnBeginSetScopes(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // A cast to SetScopesRequest; any other element type at index 0 would throw here.
            SetScopesRequest request = ((SetScopesRequest)(inValues[0]));
            return this.BeginSetScopes(request, callback, asyncState);
        }
        
        /// <summary>
        /// Turns the typed SetScopesResponse into the object array ClientBase expects from an end
        /// adapter.
        /// </summary>
        private object[] OnEndSetScopes(System.IAsyncResult result) {
            SetScopesResponse retVal = this.EndSetScopes(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Posted back by ClientBase after the end adapter returns or throws.
        /// </summary>
        private void OnSetScopesCompleted(object state) {
            // Without subscribers the outcome of SetScopes is discarded.
            if ((this.SetScopesCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // Handlers get the response, any error and the caller's user state in one
                // SetScopesCompletedEventArgs.
                this.SetScopesCompleted(this, new SetScopesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetScopesAsync(SetScopesRequest request) {
            // Use the two-argument form when overlapping SetScopes calls need to be told apart.
            this.SetScopesAsync(request, null);
        }
        
        /// <remarks/>
        public void SetScopesAsync(SetScopesRequest request, object userState) {
            // Lazily creates and caches the begin adapter; the end and completion delegates follow
            // the same rule.
            if ((this.onBeginSetScopesDelegate == null)) {
                this.onBeginSetScopesDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginSetScopes);
            }
            if ((this.onEndSetScopesDelegate == null)) {
                this.onEndSetScopesDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndSetScopes);
            }
            if ((this.onSetScopesCompletedDelegate == null)) {
                this.onSetScopesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetScopesCompleted);
            }
            // Starts the operation; the request is boxed into a one-element array that
            // OnBeginSetScopes unpacks.
            base.InvokeAsync(this.onBeginSetScopesDelegate, new object[] {
                        request}, this.onEndSetScopesDelegate, this.onSetScopesCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public AddScopesResponse AddScopes(AddScopesRequest request) {
            // Sends AddScopesRequest synchronously and returns the device's typed response.
            return base.Channel.AddScopes(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddScopes(AddScopesRequest request, System.AsyncCallback callback, object asyncState) {
            // Returns at once; pair it with EndAddScopes on the same IAsyncResult.
            return base.Channel.BeginAddScopes(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public AddScopesResponse EndAddScopes(System.IAsyncResult result) {
            // Retrieves the AddScopes result, waiting if it is not yet available and rethrowing
            // any fault.
            return base.Channel.EndAddScopes(result);
        }
        
        /// <summary>
        /// Bridges InvokeAsync's untyped arguments to the typed BeginAddScopes.
        /// </summary>
        private System.IAsyncResult OnBeginAddScopes(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 is where AddScopesAsync placed the request.
            AddScopesRequest request = ((AddScopesRequest)(inValues[0]));
            return this.BeginAddScopes(request, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call and repackages the result for ClientBase.
        /// </summary>
        private object[] OnEndAddScopes(System.IAsyncResult result) {
            AddScopesResponse retVal = this.EndAddScopes(result);
            // With one element, e.Results[0] in the completion arguments is the AddScopesResponse.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Executes on the context captured at InvokeAsync time.
        /// </summary>
        private void OnAddScopesCompleted(object state) {
            if ((this.AddScopesCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // Errors and cancellation are forwarded to handlers in the event arguments, not
                // thrown.
                this.AddScopesCompleted(this, new AddScopesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddScopesAsync(AddScopesRequest request) {
            // The null user state means handlers cannot match overlapping AddScopes calls.
            this.AddScopesAsync(request, null);
        }
        
        /// <remarks/>
        public void AddScopesAsync(AddScopesRequest request, object userState) {
            // The cached delegate avoids a fresh allocation on repeated AddScopes calls.
            if ((this.onBeginAddScopesDelegate == null)) {
                this.onBeginAddScopesDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginAddScopes);
            }
            if ((this.onEndAddScopesDelegate == null)) {
                this.onEndAddScopesDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndAddScopes);
            }
            if ((this.onAddScopesCompletedDelegate == null)) {
                this.onAddScopesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddScopesCompleted);
            }
            // Starts the asynchronous AddScopes; its outcome surfaces only through
            // AddScopesCompleted.
            base.InvokeAsync(this.onBeginAddScopesDelegate, new object[] {
                        request}, this.onEndAddScopesDelegate, this.onAddScopesCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public RemoveScopesResponse RemoveScopes(RemoveScopesRequest request) {
            // Sends RemoveScopesRequest and blocks until the device answers or the call fails.
            return base.Channel.RemoveScopes(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRemoveScopes(RemoveScopesRequest request, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start without the event machinery; the callback and asyncState are
            // handled by the channel.
            return base.Channel.BeginRemoveScopes(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RemoveScopesResponse EndRemoveScopes(System.IAsyncResult result) {
            // Must be given the IAsyncResult from BeginRemoveScopes; it yields the typed response
            // or throws the call's exception.
            return base.Channel.EndRemoveScopes(result);
        }
        
        /// <summary>
        /// Called through onBeginRemoveScopesDelegate by InvokeAsync.
        /// </summary>
        private System.IAsyncResult OnBeginRemoveScopes(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Reads back the single request packed in RemoveScopesAsync.
            RemoveScopesRequest request = ((RemoveScopesRequest)(inValues[0]));
            return this.BeginRemoveScopes(request, callback, asyncState);
        }
        
        /// <summary>
        /// Any fault raised by EndRemoveScopes here is captured by ClientBase and surfaces as
        /// e.Error.
        /// </summary>
        private object[] OnEndRemoveScopes(System.IAsyncResult result) {
            RemoveScopesResponse retVal = this.EndRemoveScopes(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds the typed event arguments only if someone is listening.
        /// </summary>
        private void OnRemoveScopesCompleted(object state) {
            if ((this.RemoveScopesCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // Raises RemoveScopesCompleted with this client as sender.
                this.RemoveScopesCompleted(this, new RemoveScopesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void RemoveScopesAsync(RemoveScopesRequest request) {
            // Convenience form with no user state.
            this.RemoveScopesAsync(request, null);
        }
        
        /// <remarks/>
        public void RemoveScopesAsync(RemoveScopesRequest request, object userState) {
            // A delegate field that is still null is built here and then reused for the lifetime
            // of the client.
            if ((this.onBeginRemoveScopesDelegate == null)) {
                this.onBeginRemoveScopesDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginRemoveScopes);
            }
            if ((this.onEndRemoveScopesDelegate == null)) {
                this.onEndRemoveScopesDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndRemoveScopes);
            }
            if ((this.onRemoveScopesCompletedDelegate == null)) {
                this.onRemoveScopesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveScopesCompleted);
            }
            // Example: RemoveScopesAsync(req, "a") followed by RemoveScopesAsync(req2, "b") raises
            // RemoveScopesCompleted twice, with UserState "a" and "b", which is how handlers match
            // each reply.
            base.InvokeAsync(this.onBeginRemoveScopesDelegate, new object[] {
                        request}, this.onEndRemoveScopesDelegate, this.onRemoveScopesCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetDiscoveryModeResponse GetDiscoveryMode(GetDiscoveryModeRequest request) {
            // Synchronous call that returns the GetDiscoveryModeResponse from the device.
            return base.Channel.GetDiscoveryMode(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDiscoveryMode(GetDiscoveryModeRequest request, System.AsyncCallback callback, object asyncState) {
            // Begins the call; the returned IAsyncResult is the handle EndGetDiscoveryMode needs.
            return base.Channel.BeginGetDiscoveryMode(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetDiscoveryModeResponse EndGetDiscoveryMode(System.IAsyncResult result) {
            // Completes GetDiscoveryMode and rethrows failures from the remote call.
            return base.Channel.EndGetDiscoveryMode(result);
        }
        
        /// <summary>
        /// Adapter so InvokeAsync can start GetDiscoveryMode from an untyped argument list.
        /// </summary>
        private System.IAsyncResult OnBeginGetDiscoveryMode(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The request is expected at index 0, matching GetDiscoveryModeAsync.
            GetDiscoveryModeRequest request = ((GetDiscoveryModeRequest)(inValues[0]));
            return this.BeginGetDiscoveryMode(request, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the response wrapped so ClientBase can carry it to the completion handler.
        /// </summary>
        private object[] OnEndGetDiscoveryMode(System.IAsyncResult result) {
            GetDiscoveryModeResponse retVal = this.EndGetDiscoveryMode(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Completion handler invoked through the SendOrPostCallback cached for this operation.
        /// </summary>
        private void OnGetDiscoveryModeCompleted(object state) {
            if ((this.GetDiscoveryModeCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // Copies the four completion values into GetDiscoveryModeCompletedEventArgs for
                // typed access by handlers.
                this.GetDiscoveryModeCompleted(this, new GetDiscoveryModeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetDiscoveryModeAsync(GetDiscoveryModeRequest request) {
            // Equivalent to passing null as userState.
            this.GetDiscoveryModeAsync(request, null);
        }
        
        /// <remarks/>
        public void GetDiscoveryModeAsync(GetDiscoveryModeRequest request, object userState) {
            // Cached on first use; later GetDiscoveryModeAsync calls reuse this delegate.
            if ((this.onBeginGetDiscoveryModeDelegate == null)) {
                this.onBeginGetDiscoveryModeDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginGetDiscoveryMode);
            }
            if ((this.onEndGetDiscoveryModeDelegate == null)) {
                this.onEndGetDiscoveryModeDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndGetDiscoveryMode);
            }
            if ((this.onGetDiscoveryModeCompletedDelegate == null)) {
                this.onGetDiscoveryModeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDiscoveryModeCompleted);
            }
            // Wraps the request, pairs it with the begin, end and completion delegates, and hands
            // everything to InvokeAsync.
            base.InvokeAsync(this.onBeginGetDiscoveryModeDelegate, new object[] {
                        request}, this.onEndGetDiscoveryModeDelegate, this.onGetDiscoveryModeCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public SetDiscoveryModeResponse SetDiscoveryMode(SetDiscoveryModeRequest request) {
            // Sends SetDiscoveryModeRequest and waits for the acknowledgement object.
            return base.Channel.SetDiscoveryMode(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetDiscoveryMode(SetDiscoveryModeRequest request, System.AsyncCallback callback, object asyncState) {
            // Starts SetDiscoveryMode without blocking the caller.
            return base.Channel.BeginSetDiscoveryMode(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetDiscoveryModeResponse EndSetDiscoveryMode(System.IAsyncResult result) {
            // Finishes SetDiscoveryMode; the exception of a failed call is rethrown here.
            return base.Channel.EndSetDiscoveryMode(result);
        }
        
        /// <summary>
        /// Invoked by ClientBase to begin SetDiscoveryMode from the packed arguments.
        /// </summary>
        private System.IAsyncResult OnBeginSetDiscoveryMode(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The single request element is read from slot 0.
            SetDiscoveryModeRequest request = ((SetDiscoveryModeRequest)(inValues[0]));
            return this.BeginSetDiscoveryMode(request, callback, asyncState);
        }
        
        /// <summary>
        /// The EndOperationDelegate result must be an array, so the response is wrapped.
        /// </summary>
        private object[] OnEndSetDiscoveryMode(System.IAsyncResult result) {
            SetDiscoveryModeResponse retVal = this.EndSetDiscoveryMode(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Posted by ClientBase once the end step has run or thrown.
        /// </summary>
        private void OnSetDiscoveryModeCompleted(object state) {
            if ((this.SetDiscoveryModeCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // Handlers receive the response, error, cancellation flag and user state together.
                this.SetDiscoveryModeCompleted(this, new SetDiscoveryModeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetDiscoveryModeAsync(SetDiscoveryModeRequest request) {
            // Forwards with null user state.
            this.SetDiscoveryModeAsync(request, null);
        }
        
        /// <remarks/>
        public void SetDiscoveryModeAsync(SetDiscoveryModeRequest request, object userState) {
            // Creating the adapters only when null keeps one delegate instance per client for this
            // operation.
            if ((this.onBeginSetDiscoveryModeDelegate == null)) {
                this.onBeginSetDiscoveryModeDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginSetDiscoveryMode);
            }
            if ((this.onEndSetDiscoveryModeDelegate == null)) {
                this.onEndSetDiscoveryModeDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndSetDiscoveryMode);
            }
            if ((this.onSetDiscoveryModeCompletedDelegate == null)) {
                this.onSetDiscoveryModeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetDiscoveryModeCompleted);
            }
            // Dispatches SetDiscoveryMode asynchronously; its result arrives via
            // SetDiscoveryModeCompleted.
            base.InvokeAsync(this.onBeginSetDiscoveryModeDelegate, new object[] {
                        request}, this.onEndSetDiscoveryModeDelegate, this.onSetDiscoveryModeCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetRemoteDiscoveryModeResponse GetRemoteDiscoveryMode(GetRemoteDiscoveryModeRequest request) {
            // Blocking call that returns the GetRemoteDiscoveryModeResponse.
            return base.Channel.GetRemoteDiscoveryMode(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRemoteDiscoveryMode(GetRemoteDiscoveryModeRequest request, System.AsyncCallback callback, object asyncState) {
            // The asynchronous start; completion is observed through callback or the returned
            // IAsyncResult.
            return base.Channel.BeginGetRemoteDiscoveryMode(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetRemoteDiscoveryModeResponse EndGetRemoteDiscoveryMode(System.IAsyncResult result) {
            // Retrieves the response, or rethrows the remote failure, for the matching Begin call.
            return base.Channel.EndGetRemoteDiscoveryMode(result);
        }
        
        /// <summary>
        /// Bridge from InvokeAsync's object array to BeginGetRemoteDiscoveryMode.
        /// </summary>
        private System.IAsyncResult OnBeginGetRemoteDiscoveryMode(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Depends on GetRemoteDiscoveryModeAsync packing exactly the request at index 0.
            GetRemoteDiscoveryModeRequest request = ((GetRemoteDiscoveryModeRequest)(inValues[0]));
            return this.BeginGetRemoteDiscoveryMode(request, callback, asyncState);
        }
        
        /// <summary>
        /// Converts the typed response into the results array.
        /// </summary>
        private object[] OnEndGetRemoteDiscoveryMode(System.IAsyncResult result) {
            GetRemoteDiscoveryModeResponse retVal = this.EndGetRemoteDiscoveryMode(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raised on the synchronization context captured when the call was started.
        /// </summary>
        private void OnGetRemoteDiscoveryModeCompleted(object state) {
            if ((this.GetRemoteDiscoveryModeCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // The typed arguments expose the response from e.Results together with error and
                // state.
                this.GetRemoteDiscoveryModeCompleted(this, new GetRemoteDiscoveryModeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetRemoteDiscoveryModeAsync(GetRemoteDiscoveryModeRequest request) {
            // A null user state is passed on to the completion event.
            this.GetRemoteDiscoveryModeAsync(request, null);
        }
        
        /// <remarks/>
        public void GetRemoteDiscoveryModeAsync(GetRemoteDiscoveryModeRequest request, object userState) {
            // The first call fills the three cached delegate fields; subsequent calls skip these
            // branches.
            if ((this.onBeginGetRemoteDiscoveryModeDelegate == null)) {
                this.onBeginGetRemoteDiscoveryModeDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginGetRemoteDiscoveryMode);
            }
            if ((this.onEndGetRemoteDiscoveryModeDelegate == null)) {
                this.onEndGetRemoteDiscoveryModeDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndGetRemoteDiscoveryMode);
            }
            if ((this.onGetRemoteDiscoveryModeCompletedDelegate == null)) {
                this.onGetRemoteDiscoveryModeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRemoteDiscoveryModeCompleted);
            }
            // Queues the remote-discovery-mode read; the request travels as {request}.
            base.InvokeAsync(this.onBeginGetRemoteDiscoveryModeDelegate, new object[] {
                        request}, this.onEndGetRemoteDiscoveryModeDelegate, this.onGetRemoteDiscoveryModeCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public SetRemoteDiscoveryModeResponse SetRemoteDiscoveryMode(SetRemoteDiscoveryModeRequest request) {
            // Sends SetRemoteDiscoveryModeRequest synchronously; the caller waits for the reply or
            // an exception.
            return base.Channel.SetRemoteDiscoveryMode(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetRemoteDiscoveryMode(SetRemoteDiscoveryModeRequest request, System.AsyncCallback callback, object asyncState) {
            // Begins SetRemoteDiscoveryMode; keep the IAsyncResult for EndSetRemoteDiscoveryMode.
            return base.Channel.BeginSetRemoteDiscoveryMode(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetRemoteDiscoveryModeResponse EndSetRemoteDiscoveryMode(System.IAsyncResult result) {
            // Ends the call and returns its typed response, rethrowing a failure.
            return base.Channel.EndSetRemoteDiscoveryMode(result);
        }
        
        /// <summary>
        /// Start adapter stored in onBeginSetRemoteDiscoveryModeDelegate.
        /// </summary>
        private System.IAsyncResult OnBeginSetRemoteDiscoveryMode(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The request comes from index 0 of the array built in SetRemoteDiscoveryModeAsync.
            SetRemoteDiscoveryModeRequest request = ((SetRemoteDiscoveryModeRequest)(inValues[0]));
            return this.BeginSetRemoteDiscoveryMode(request, callback, asyncState);
        }
        
        /// <summary>
        /// The response is placed in a one-element results array.
        /// </summary>
        private object[] OnEndSetRemoteDiscoveryMode(System.IAsyncResult result) {
            SetRemoteDiscoveryModeResponse retVal = this.EndSetRemoteDiscoveryMode(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Turns ClientBase's generic completion data into the operation's own event.
        /// </summary>
        private void OnSetRemoteDiscoveryModeCompleted(object state) {
            if ((this.SetRemoteDiscoveryModeCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // Handlers should inspect Error and Cancelled before reading the response.
                this.SetRemoteDiscoveryModeCompleted(this, new SetRemoteDiscoveryModeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetRemoteDiscoveryModeAsync(SetRemoteDiscoveryModeRequest request) {
            // Calls the overload with null userState.
            this.SetRemoteDiscoveryModeAsync(request, null);
        }
        
        /// <remarks/>
        public void SetRemoteDiscoveryModeAsync(SetRemoteDiscoveryModeRequest request, object userState) {
            // The delegate is cached so repeated asynchronous calls share one instance.
            if ((this.onBeginSetRemoteDiscoveryModeDelegate == null)) {
                this.onBeginSetRemoteDiscoveryModeDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginSetRemoteDiscoveryMode);
            }
            if ((this.onEndSetRemoteDiscoveryModeDelegate == null)) {
                this.onEndSetRemoteDiscoveryModeDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndSetRemoteDiscoveryMode);
            }
            if ((this.onSetRemoteDiscoveryModeCompletedDelegate == null)) {
                this.onSetRemoteDiscoveryModeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetRemoteDiscoveryModeCompleted);
            }
            // Hands the begin, end and completion delegates to InvokeAsync together with the
            // wrapped request and userState.
            base.InvokeAsync(this.onBeginSetRemoteDiscoveryModeDelegate, new object[] {
                        request}, this.onEndSetRemoteDiscoveryModeDelegate, this.onSetRemoteDiscoveryModeCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetDPAddressesResponse GetDPAddresses(GetDPAddressesRequest request) {
            // Synchronous call that returns the GetDPAddressesResponse from the channel.
            return base.Channel.GetDPAddresses(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDPAddresses(GetDPAddressesRequest request, System.AsyncCallback callback, object asyncState) {
            // Starts GetDPAddresses asynchronously; the result is claimed with EndGetDPAddresses.
            return base.Channel.BeginGetDPAddresses(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetDPAddressesResponse EndGetDPAddresses(System.IAsyncResult result) {
            // Returns the response for the given IAsyncResult, or throws the call's error.
            return base.Channel.EndGetDPAddresses(result);
        }
        
        /// <summary>
        /// Adapter invoked by InvokeAsync for GetDPAddresses.
        /// </summary>
        private System.IAsyncResult OnBeginGetDPAddresses(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Reads the request from the single slot filled by GetDPAddressesAsync.
            GetDPAddressesRequest request = ((GetDPAddressesRequest)(inValues[0]));
            return this.BeginGetDPAddresses(request, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the typed response for the completion handler.
        /// </summary>
        private object[] OnEndGetDPAddresses(System.IAsyncResult result) {
            GetDPAddressesResponse retVal = this.EndGetDPAddresses(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetDPAddressesCompleted on the captured context when a handler is attached.
        /// </summary>
        private void OnGetDPAddressesCompleted(object state) {
            if ((this.GetDPAddressesCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // e.Results is the one-element array from OnEndGetDPAddresses.
                this.GetDPAddressesCompleted(this, new GetDPAddressesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetDPAddressesAsync(GetDPAddressesRequest request) {
            // No user state is supplied, so the event's UserState is null.
            this.GetDPAddressesAsync(request, null);
        }
        
        /// <remarks/>
        public void GetDPAddressesAsync(GetDPAddressesRequest request, object userState) {
            // The first call creates the cached adapters used by InvokeAsync below.
            if ((this.onBeginGetDPAddressesDelegate == null)) {
                this.onBeginGetDPAddressesDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginGetDPAddresses);
            }
            if ((this.onEndGetDPAddressesDelegate == null)) {
                this.onEndGetDPAddressesDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndGetDPAddresses);
            }
            if ((this.onGetDPAddressesCompletedDelegate == null)) {
                this.onGetDPAddressesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDPAddressesCompleted);
            }
            // Starts the asynchronous GetDPAddresses; the request is packed as a single-element
            // array.
            base.InvokeAsync(this.onBeginGetDPAddressesDelegate, new object[] {
                        request}, this.onEndGetDPAddressesDelegate, this.onGetDPAddressesCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public SetDPAddressesResponse SetDPAddresses(SetDPAddressesRequest request) {
            // Sends SetDPAddressesRequest synchronously and returns the device's response object.
            return base.Channel.SetDPAddresses(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetDPAddresses(SetDPAddressesRequest request, System.AsyncCallback callback, object asyncState) {
            // Begins SetDPAddresses without blocking; the IAsyncResult is the token for
            // EndSetDPAddresses.
            return base.Channel.BeginSetDPAddresses(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetDPAddressesResponse EndSetDPAddresses(System.IAsyncResult result) {
            // Completes SetDPAddresses for the matching Begin call, rethrowing any remote failure.
            return base.Channel.EndSetDPAddresses(result);
        }
    }
}
