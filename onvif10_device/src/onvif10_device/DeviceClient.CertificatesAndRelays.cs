/*
 * Carries the certificate, client-certificate-mode, relay-output and auxiliary-command operations
 * of the WCF client DeviceClient, each offered as a blocking call, a Begin/End pair and an
 * event-based Async method. The blocking and Begin/End members pass straight through to
 * base.Channel, the proxy that ClientBase builds for the Device contract. The event-based path
 * goes through ClientBase.InvokeAsync, which gets three per-operation delegates held in fields
 * that are created on first use: an OnBegin adapter, an OnEnd adapter and an OnCompleted callback.
 * InvokeAsync calls OnBegin with the request packed in a one-element object array. When the
 * channel finishes, it calls OnEnd, which packs the response back into a one-element array, and
 * then posts OnCompleted through the synchronization context captured when the call started.
 * OnCompleted copies InvokeAsyncCompletedEventArgs into the operation's typed event args and
 * raises its Completed event.
 */
namespace onvif10_device {
    public partial class DeviceClient : System.ServiceModel.ClientBase<Device>, Device
    {
        /// <summary>
        /// Adapter with the BeginOperationDelegate shape, so InvokeAsync can start the call from an
        /// untyped argument array. It unwraps the request and calls BeginGetCertificatesStatus,
        /// passing InvokeAsync's own callback and state through so the framework learns when the
        /// channel call ends.
        /// </summary>
        private System.IAsyncResult OnBeginGetCertificatesStatus(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // The array comes from GetCertificatesStatusAsync, which places the request at index
            // 0. An element of another type would throw InvalidCastException here.
            GetCertificatesStatusRequest request = ((GetCertificatesStatusRequest)(inValues[0]));
            return this.BeginGetCertificatesStatus(request, callback, asyncState);
        }

        /// <summary>
        /// Adapter with the EndOperationDelegate shape. A fault or transport error thrown by
        /// EndGetCertificatesStatus leaves this method, and InvokeAsync records it as the Error of
        /// the completion args instead of throwing it to the code that started the call.
        /// </summary>
        private object[] OnEndGetCertificatesStatus(System.IAsyncResult result)
        {
            GetCertificatesStatusResponse retVal = this.EndGetCertificatesStatus(result);
            // This array becomes Results in InvokeAsyncCompletedEventArgs, so handlers find the
            // typed response at index 0. For example, a successful call yields an array of length
            // 1 whose single entry is retVal.
            return new object[] {
                        retVal};
        }

        /// <summary>
        /// InvokeAsync posts this callback once the operation has ended, whether it succeeded,
        /// failed or was cancelled. It runs on the synchronization context captured at the start,
        /// which for a UI thread is that UI thread.
        /// </summary>
        private void OnGetCertificatesStatusCompleted(object state)
        {
            // If no handler is attached when completion arrives, nothing is raised, so both the
            // response and any error from this call are dropped.
            if ((this.GetCertificatesStatusCompleted != null))
            {
                // state is the InvokeAsyncCompletedEventArgs that InvokeAsync built from
                // OnEndGetCertificatesStatus's array plus the error, the cancel flag and the
                // caller's user state.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // All four values are handed to the typed args unchanged. Results may carry no
                // response when Error is set, so handlers check Error and Cancelled before reading
                // the result.
                this.GetCertificatesStatusCompleted(this, new GetCertificatesStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Starts the call with a null user state, so every completion of this overload reports
        /// UserState as null and concurrent calls cannot be told apart by it.
        /// </summary>
        public void GetCertificatesStatusAsync(GetCertificatesStatusRequest request)
        {
            this.GetCertificatesStatusAsync(request, null);
        }

        /// <summary>
        /// Returns as soon as the call is queued, and the outcome arrives only through
        /// GetCertificatesStatusCompleted. userState travels unchanged to the event args: two calls
        /// started with states 1 and 2 each complete with their own value, so one shared handler
        /// can match responses to requests.
        /// </summary>
        public void GetCertificatesStatusAsync(GetCertificatesStatusRequest request, object userState)
        {
            // Each of the three delegate fields is built on the first call and reused by every
            // later call on this client instance, so the adapters are wrapped into delegates once
            // rather than per call.
            if ((this.onBeginGetCertificatesStatusDelegate == null))
            {
                this.onBeginGetCertificatesStatusDelegate = new BeginOperationDelegate(this.OnBeginGetCertificatesStatus);
            }
            if ((this.onEndGetCertificatesStatusDelegate == null))
            {
                this.onEndGetCertificatesStatusDelegate = new EndOperationDelegate(this.OnEndGetCertificatesStatus);
            }
            // SendOrPostCallback is the shape InvokeAsync needs to post completion through the
            // captured synchronization context.
            if ((this.onGetCertificatesStatusCompletedDelegate == null))
            {
                this.onGetCertificatesStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCertificatesStatusCompleted);
            }
            // A fresh one-element array is built for each call, and OnBeginGetCertificatesStatus
            // reads it back at index 0. The arguments follow InvokeAsync's order: begin adapter,
            // inputs, end adapter, completion callback, user state.
            base.InvokeAsync(this.onBeginGetCertificatesStatusDelegate, new object[] {
                        request}, this.onEndGetCertificatesStatusDelegate, this.onGetCertificatesStatusCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking form that waits for the channel's reply and returns it. Faults and transport
        /// errors are thrown to the caller, and no Completed event is raised on this path.
        /// </summary>
        public SetCertificatesStatusResponse SetCertificatesStatus(SetCertificatesStatusRequest request)
        {
            return base.Channel.SetCertificatesStatus(request);
        }

        /// <summary>
        /// Begin half of the caller-managed asynchronous pair. EditorBrowsable Advanced hides it
        /// from default IntelliSense listings, but it stays public, and
        /// OnBeginSetCertificatesStatus also goes through it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetCertificatesStatus(SetCertificatesStatusRequest request, System.AsyncCallback callback, object asyncState)
        {
            // callback and asyncState go to the channel untouched. The IAsyncResult returned here
            // must later be given to EndSetCertificatesStatus to collect the response or the
            // failure.
            return base.Channel.BeginSetCertificatesStatus(request, callback, asyncState);
        }

        /// <summary>
        /// Waits, if needed, for the call started by BeginSetCertificatesStatus to finish, then
        /// returns its response or throws its error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetCertificatesStatusResponse EndSetCertificatesStatus(System.IAsyncResult result)
        {
            return base.Channel.EndSetCertificatesStatus(result);
        }

        /// <summary>
        /// InvokeAsync's input array from SetCertificatesStatusAsync holds the request at index 0,
        /// and the cast restores its type before the Begin call.
        /// </summary>
        private System.IAsyncResult OnBeginSetCertificatesStatus(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            SetCertificatesStatusRequest request = ((SetCertificatesStatusRequest)(inValues[0]));
            return this.BeginSetCertificatesStatus(request, callback, asyncState);
        }

        /// <summary>
        /// Wraps the response as the single element that SetCertificatesStatusCompleted handlers
        /// read from Results[0].
        /// </summary>
        private object[] OnEndSetCertificatesStatus(System.IAsyncResult result)
        {
            SetCertificatesStatusResponse retVal = this.EndSetCertificatesStatus(result);
            return new object[] {
                        retVal};
        }

        /// <summary>
        /// Skipped entirely when SetCertificatesStatusCompleted has no subscriber, which also
        /// discards any error from this call.
        /// </summary>
        private void OnSetCertificatesStatusCompleted(object state)
        {
            if ((this.SetCertificatesStatusCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetCertificatesStatusCompleted(this, new SetCertificatesStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Overload with a null user state, so the completion reports UserState as null.
        /// </summary>
        public void SetCertificatesStatusAsync(SetCertificatesStatusRequest request)
        {
            this.SetCertificatesStatusAsync(request, null);
        }

        /// <summary>
        /// Event-based start that returns immediately. The delegate fields for this operation are
        /// built once, and the request is boxed per call for OnBeginSetCertificatesStatus to
        /// unpack.
        /// </summary>
        public void SetCertificatesStatusAsync(SetCertificatesStatusRequest request, object userState)
        {
            if ((this.onBeginSetCertificatesStatusDelegate == null))
            {
                this.onBeginSetCertificatesStatusDelegate = new BeginOperationDelegate(this.OnBeginSetCertificatesStatus);
            }
            if ((this.onEndSetCertificatesStatusDelegate == null))
            {
                this.onEndSetCertificatesStatusDelegate = new EndOperationDelegate(this.OnEndSetCertificatesStatus);
            }
            if ((this.onSetCertificatesStatusCompletedDelegate == null))
            {
                this.onSetCertificatesStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetCertificatesStatusCompleted);
            }
            // Hands InvokeAsync the begin adapter, the one-element input array, the end adapter,
            // the completion callback and userState, in that order.
            base.InvokeAsync(this.onBeginSetCertificatesStatusDelegate, new object[] {
                        request}, this.onEndSetCertificatesStatusDelegate, this.onSetCertificatesStatusCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking delete through the channel proxy. A device fault surfaces here as an exception
        /// rather than through DeleteCertificatesCompleted.
        /// </summary>
        public DeleteCertificatesResponse DeleteCertificates(DeleteCertificatesRequest request)
        {
            return base.Channel.DeleteCertificates(request);
        }

        /// <summary>
        /// Caller-managed start of the delete. The returned IAsyncResult pairs with
        /// EndDeleteCertificates.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteCertificates(DeleteCertificatesRequest request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginDeleteCertificates(request, callback, asyncState);
        }

        /// <summary>
        /// Completes the pair begun by BeginDeleteCertificates, blocking if the reply has not yet
        /// arrived and rethrowing any failure of the call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DeleteCertificatesResponse EndDeleteCertificates(System.IAsyncResult result)
        {
            return base.Channel.EndDeleteCertificates(result);
        }

        /// <summary>
        /// Reads the request that DeleteCertificatesAsync placed at index 0 and starts the channel
        /// call with InvokeAsync's callback.
        /// </summary>
        private System.IAsyncResult OnBeginDeleteCertificates(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            DeleteCertificatesRequest request = ((DeleteCertificatesRequest)(inValues[0]));
            return this.BeginDeleteCertificates(request, callback, asyncState);
        }

        /// <summary>
        /// An exception from EndDeleteCertificates is caught by InvokeAsync and delivered as the
        /// event's Error, so callers of the Async form never see it thrown.
        /// </summary>
        private object[] OnEndDeleteCertificates(System.IAsyncResult result)
        {
            DeleteCertificatesResponse retVal = this.EndDeleteCertificates(result);
            return new object[] {
                        retVal};
        }

        /// <summary>
        /// Runs on the context captured when DeleteCertificatesAsync was called.
        /// </summary>
        private void OnDeleteCertificatesCompleted(object state)
        {
            if ((this.DeleteCertificatesCompleted != null))
            {
                // The untyped completion args carry Results from OnEndDeleteCertificates, where
                // index 0 is the response.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteCertificatesCompleted(this, new DeleteCertificatesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void DeleteCertificatesAsync(DeleteCertificatesRequest request)
        {
            this.DeleteCertificatesAsync(request, null);
        }

        /// <summary>
        /// Queues the delete and returns. The three delegate fields are created only while null, so
        /// repeated calls reuse the first instances.
        /// </summary>
        public void DeleteCertificatesAsync(DeleteCertificatesRequest request, object userState)
        {
            if ((this.onBeginDeleteCertificatesDelegate == null))
            {
                this.onBeginDeleteCertificatesDelegate = new BeginOperationDelegate(this.OnBeginDeleteCertificates);
            }
            if ((this.onEndDeleteCertificatesDelegate == null))
            {
                this.onEndDeleteCertificatesDelegate = new EndOperationDelegate(this.OnEndDeleteCertificates);
            }
            if ((this.onDeleteCertificatesCompletedDelegate == null))
            {
                this.onDeleteCertificatesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteCertificatesCompleted);
            }
            // The request is wrapped in a fresh one-element array, which is the only input
            // OnBeginDeleteCertificates reads.
            base.InvokeAsync(this.onBeginDeleteCertificatesDelegate, new object[] {
                        request}, this.onEndDeleteCertificatesDelegate, this.onDeleteCertificatesCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call returning the channel's GetPkcs10RequestResponse, or throwing the
        /// channel's exception.
        /// </summary>
        public GetPkcs10RequestResponse GetPkcs10Request(GetPkcs10RequestRequest request)
        {
            return base.Channel.GetPkcs10Request(request);
        }

        /// <summary>
        /// Advanced-visibility Begin form, used directly by callers and by OnBeginGetPkcs10Request.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPkcs10Request(GetPkcs10RequestRequest request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetPkcs10Request(request, callback, asyncState);
        }

        /// <summary>
        /// Returns the response for the IAsyncResult produced by BeginGetPkcs10Request.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetPkcs10RequestResponse EndGetPkcs10Request(System.IAsyncResult result)
        {
            return base.Channel.EndGetPkcs10Request(result);
        }

        /// <summary>
        /// Casts element 0 of the input array back to GetPkcs10RequestRequest before starting the
        /// channel call.
        /// </summary>
        private System.IAsyncResult OnBeginGetPkcs10Request(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            GetPkcs10RequestRequest request = ((GetPkcs10RequestRequest)(inValues[0]));
            return this.BeginGetPkcs10Request(request, callback, asyncState);
        }

        /// <summary>
        /// The response becomes element 0 of the completion's Results array.
        /// </summary>
        private object[] OnEndGetPkcs10Request(System.IAsyncResult result)
        {
            GetPkcs10RequestResponse retVal = this.EndGetPkcs10Request(result);
            return new object[] {
                        retVal};
        }

        /// <summary>
        /// Translates InvokeAsync's untyped completion into GetPkcs10RequestCompletedEventArgs when
        /// a handler is attached, and does nothing otherwise.
        /// </summary>
        private void OnGetPkcs10RequestCompleted(object state)
        {
            if ((this.GetPkcs10RequestCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetPkcs10RequestCompleted(this, new GetPkcs10RequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetPkcs10RequestAsync(GetPkcs10RequestRequest request)
        {
            this.GetPkcs10RequestAsync(request, null);
        }

        /// <summary>
        /// Builds the operation's delegates on first use, then queues the call with the request
        /// boxed at index 0 and the caller's userState passed through unchanged.
        /// </summary>
        public void GetPkcs10RequestAsync(GetPkcs10RequestRequest request, object userState)
        {
            if ((this.onBeginGetPkcs10RequestDelegate == null))
            {
                this.onBeginGetPkcs10RequestDelegate = new BeginOperationDelegate(this.OnBeginGetPkcs10Request);
            }
            if ((this.onEndGetPkcs10RequestDelegate == null))
            {
                this.onEndGetPkcs10RequestDelegate = new EndOperationDelegate(this.OnEndGetPkcs10Request);
            }
            if ((this.onGetPkcs10RequestCompletedDelegate == null))
            {
                this.onGetPkcs10RequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPkcs10RequestCompleted);
            }
            base.InvokeAsync(this.onBeginGetPkcs10RequestDelegate, new object[] {
                        request}, this.onEndGetPkcs10RequestDelegate, this.onGetPkcs10RequestCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking load through the channel proxy, with errors thrown directly to the caller.
        /// </summary>
        public LoadCertificatesResponse LoadCertificates(LoadCertificatesRequest request)
        {
            return base.Channel.LoadCertificates(request);
        }

        /// <summary>
        /// Starts the load without blocking. Completion goes to callback with asyncState.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLoadCertificates(LoadCertificatesRequest request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginLoadCertificates(request, callback, asyncState);
        }

        /// <summary>
        /// Collects the load result for the IAsyncResult that BeginLoadCertificates returned.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LoadCertificatesResponse EndLoadCertificates(System.IAsyncResult result)
        {
            return base.Channel.EndLoadCertificates(result);
        }

        /// <summary>
        /// Unpacks the single input element into LoadCertificatesRequest for BeginLoadCertificates.
        /// </summary>
        private System.IAsyncResult OnBeginLoadCertificates(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            LoadCertificatesRequest request = ((LoadCertificatesRequest)(inValues[0]));
            return this.BeginLoadCertificates(request, callback, asyncState);
        }

        /// <summary>
        /// Packs the response so that LoadCertificatesCompleted handlers find it at Results[0].
        /// </summary>
        private object[] OnEndLoadCertificates(System.IAsyncResult result)
        {
            LoadCertificatesResponse retVal = this.EndLoadCertificates(result);
            return new object[] {
                        retVal};
        }

        /// <summary>
        /// LoadCertificatesCompleted is read at completion time, so a handler attached after
        /// LoadCertificatesAsync was called but before completion still receives the event.
        /// </summary>
        private void OnLoadCertificatesCompleted(object state)
        {
            if ((this.LoadCertificatesCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LoadCertificatesCompleted(this, new LoadCertificatesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void LoadCertificatesAsync(LoadCertificatesRequest request)
        {
            this.LoadCertificatesAsync(request, null);
        }

        /// <summary>
        /// Event-based load that returns immediately. The delegates are created once per client and
        /// reused.
        /// </summary>
        public void LoadCertificatesAsync(LoadCertificatesRequest request, object userState)
        {
            if ((this.onBeginLoadCertificatesDelegate == null))
            {
                this.onBeginLoadCertificatesDelegate = new BeginOperationDelegate(this.OnBeginLoadCertificates);
            }
            if ((this.onEndLoadCertificatesDelegate == null))
            {
                this.onEndLoadCertificatesDelegate = new EndOperationDelegate(this.OnEndLoadCertificates);
            }
            if ((this.onLoadCertificatesCompletedDelegate == null))
            {
                this.onLoadCertificatesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoadCertificatesCompleted);
            }
            base.InvokeAsync(this.onBeginLoadCertificatesDelegate, new object[] {
                        request}, this.onEndLoadCertificatesDelegate, this.onLoadCertificatesCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking query of the client certificate mode through the channel proxy.
        /// </summary>
        public GetClientCertificateModeResponse GetClientCertificateMode(GetClientCertificateModeRequest request)
        {
            return base.Channel.GetClientCertificateMode(request);
        }

        /// <summary>
        /// Begin half of the client-certificate-mode query, which hands back an IAsyncResult for
        /// EndGetClientCertificateMode.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetClientCertificateMode(GetClientCertificateModeRequest request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientCertificateMode(request, callback, asyncState);
        }

        /// <summary>
        /// Ends the query begun with BeginGetClientCertificateMode and returns the response or
        /// throws the call's failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetClientCertificateModeResponse EndGetClientCertificateMode(System.IAsyncResult result)
        {
            return base.Channel.EndGetClientCertificateMode(result);
        }

        /// <summary>
        /// Element 0 of InvokeAsync's array is the request boxed by GetClientCertificateModeAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetClientCertificateMode(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            GetClientCertificateModeRequest request = ((GetClientCertificateModeRequest)(inValues[0]));
            return this.BeginGetClientCertificateMode(request, callback, asyncState);
        }

        /// <summary>
        /// Wraps the response for InvokeAsync, which turns any exception thrown here into the
        /// completion's Error.
        /// </summary>
        private object[] OnEndGetClientCertificateMode(System.IAsyncResult result)
        {
            GetClientCertificateModeResponse retVal = this.EndGetClientCertificateMode(result);
            return new object[] {
                        retVal};
        }

        /// <summary>
        /// Raises GetClientCertificateModeCompleted with the results, error, cancel flag and user
        /// state carried over unchanged.
        /// </summary>
        private void OnGetClientCertificateModeCompleted(object state)
        {
            if ((this.GetClientCertificateModeCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetClientCertificateModeCompleted(this, new GetClientCertificateModeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetClientCertificateModeAsync(GetClientCertificateModeRequest request)
        {
            this.GetClientCertificateModeAsync(request, null);
        }

        /// <summary>
        /// Lazily builds the three delegates, then queues the query with userState passed to the
        /// completion unchanged.
        /// </summary>
        public void GetClientCertificateModeAsync(GetClientCertificateModeRequest request, object userState)
        {
            if ((this.onBeginGetClientCertificateModeDelegate == null))
            {
                this.onBeginGetClientCertificateModeDelegate = new BeginOperationDelegate(this.OnBeginGetClientCertificateMode);
            }
            if ((this.onEndGetClientCertificateModeDelegate == null))
            {
                this.onEndGetClientCertificateModeDelegate = new EndOperationDelegate(this.OnEndGetClientCertificateMode);
            }
            if ((this.onGetClientCertificateModeCompletedDelegate == null))
            {
                this.onGetClientCertificateModeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetClientCertificateModeCompleted);
            }
            base.InvokeAsync(this.onBeginGetClientCertificateModeDelegate, new object[] {
                        request}, this.onEndGetClientCertificateModeDelegate, this.onGetClientCertificateModeCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking change of the client certificate mode, returning the channel's response.
        /// </summary>
        public SetClientCertificateModeResponse SetClientCertificateMode(SetClientCertificateModeRequest request)
        {
            return base.Channel.SetClientCertificateMode(request);
        }

        /// <summary>
        /// Caller-managed start of the mode change, paired with EndSetClientCertificateMode.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetClientCertificateMode(SetClientCertificateModeRequest request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSetClientCertificateMode(request, callback, asyncState);
        }

        /// <summary>
        /// Blocks until the mode change started by BeginSetClientCertificateMode finishes, then
        /// returns its response or rethrows its error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetClientCertificateModeResponse EndSetClientCertificateMode(System.IAsyncResult result)
        {
            return base.Channel.EndSetClientCertificateMode(result);
        }

        /// <summary>
        /// Restores the typed request from index 0 of the input array and forwards InvokeAsync's
        /// callback and state.
        /// </summary>
        private System.IAsyncResult OnBeginSetClientCertificateMode(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            SetClientCertificateModeRequest request = ((SetClientCertificateModeRequest)(inValues[0]));
            return this.BeginSetClientCertificateMode(request, callback, asyncState);
        }

        /// <summary>
        /// Results[0] in SetClientCertificateModeCompleted is the response returned here.
        /// </summary>
        private object[] OnEndSetClientCertificateMode(System.IAsyncResult result)
        {
            SetClientCertificateModeResponse retVal = this.EndSetClientCertificateMode(result);
            return new object[] {
                        retVal};
        }

        /// <summary>
        /// Does nothing when no handler is attached, so the outcome of a
        /// SetClientCertificateModeAsync call without a subscriber is lost.
        /// </summary>
        private void OnSetClientCertificateModeCompleted(object state)
        {
            if ((this.SetClientCertificateModeCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetClientCertificateModeCompleted(this, new SetClientCertificateModeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SetClientCertificateModeAsync(SetClientCertificateModeRequest request)
        {
            this.SetClientCertificateModeAsync(request, null);
        }

        /// <summary>
        /// Queues the mode change and returns at once. The delegate fields are filled only while
        /// null.
        /// </summary>
        public void SetClientCertificateModeAsync(SetClientCertificateModeRequest request, object userState)
        {
            if ((this.onBeginSetClientCertificateModeDelegate == null))
            {
                this.onBeginSetClientCertificateModeDelegate = new BeginOperationDelegate(this.OnBeginSetClientCertificateMode);
            }
            if ((this.onEndSetClientCertificateModeDelegate == null))
            {
                this.onEndSetClientCertificateModeDelegate = new EndOperationDelegate(this.OnEndSetClientCertificateMode);
            }
            if ((this.onSetClientCertificateModeCompletedDelegate == null))
            {
                this.onSetClientCertificateModeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetClientCertificateModeCompleted);
            }
            base.InvokeAsync(this.onBeginSetClientCertificateModeDelegate, new object[] {
                        request}, this.onEndSetClientCertificateModeDelegate, this.onSetClientCertificateModeCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking query of the relay outputs, returning the channel's response.
        /// </summary>
        public GetRelayOutputsResponse GetRelayOutputs(GetRelayOutputsRequest request)
        {
            return base.Channel.GetRelayOutputs(request);
        }

        /// <summary>
        /// Begin form of the relay-output query for callers managing IAsyncResult themselves.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRelayOutputs(GetRelayOutputsRequest request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetRelayOutputs(request, callback, asyncState);
        }

        /// <summary>
        /// Completes the relay-output query and returns its response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetRelayOutputsResponse EndGetRelayOutputs(System.IAsyncResult result)
        {
            return base.Channel.EndGetRelayOutputs(result);
        }

        /// <summary>
        /// Unpacks the request at index 0 of the array built in GetRelayOutputsAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetRelayOutputs(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            GetRelayOutputsRequest request = ((GetRelayOutputsRequest)(inValues[0]));
            return this.BeginGetRelayOutputs(request, callback, asyncState);
        }

        /// <summary>
        /// Single-element result array, so GetRelayOutputsCompleted handlers read the response at
        /// index 0.
        /// </summary>
        private object[] OnEndGetRelayOutputs(System.IAsyncResult result)
        {
            GetRelayOutputsResponse retVal = this.EndGetRelayOutputs(result);
            return new object[] {
                        retVal};
        }

        /// <summary>
        /// Posted by InvokeAsync to the captured context after OnEndGetRelayOutputs runs or fails.
        /// </summary>
        private void OnGetRelayOutputsCompleted(object state)
        {
            if ((this.GetRelayOutputsCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetRelayOutputsCompleted(this, new GetRelayOutputsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetRelayOutputsAsync(GetRelayOutputsRequest request)
        {
            this.GetRelayOutputsAsync(request, null);
        }

        /// <summary>
        /// Event-based relay-output query. The delegates are created on the first call and the
        /// request is boxed per call.
        /// </summary>
        public void GetRelayOutputsAsync(GetRelayOutputsRequest request, object userState)
        {
            if ((this.onBeginGetRelayOutputsDelegate == null))
            {
                this.onBeginGetRelayOutputsDelegate = new BeginOperationDelegate(this.OnBeginGetRelayOutputs);
            }
            if ((this.onEndGetRelayOutputsDelegate == null))
            {
                this.onEndGetRelayOutputsDelegate = new EndOperationDelegate(this.OnEndGetRelayOutputs);
            }
            if ((this.onGetRelayOutputsCompletedDelegate == null))
            {
                this.onGetRelayOutputsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRelayOutputsCompleted);
            }
            base.InvokeAsync(this.onBeginGetRelayOutputsDelegate, new object[] {
                        request}, this.onEndGetRelayOutputsDelegate, this.onGetRelayOutputsCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking update of relay output settings, where a device fault is thrown to the caller.
        /// </summary>
        public SetRelayOutputSettingsResponse SetRelayOutputSettings(SetRelayOutputSettingsRequest request)
        {
            return base.Channel.SetRelayOutputSettings(request);
        }

        /// <summary>
        /// Starts the settings update without blocking, returning the IAsyncResult for
        /// EndSetRelayOutputSettings.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetRelayOutputSettings(SetRelayOutputSettingsRequest request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSetRelayOutputSettings(request, callback, asyncState);
        }

        /// <summary>
        /// Ends the settings update and returns its response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetRelayOutputSettingsResponse EndSetRelayOutputSettings(System.IAsyncResult result)
        {
            return base.Channel.EndSetRelayOutputSettings(result);
        }

        /// <summary>
        /// Casts element 0 of the input array to SetRelayOutputSettingsRequest.
        /// </summary>
        private System.IAsyncResult OnBeginSetRelayOutputSettings(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            SetRelayOutputSettingsRequest request = ((SetRelayOutputSettingsRequest)(inValues[0]));
            return this.BeginSetRelayOutputSettings(request, callback, asyncState);
        }

        /// <summary>
        /// Packs the response as Results[0] for SetRelayOutputSettingsCompleted.
        /// </summary>
        private object[] OnEndSetRelayOutputSettings(System.IAsyncResult result)
        {
            SetRelayOutputSettingsResponse retVal = this.EndSetRelayOutputSettings(result);
            return new object[] {
                        retVal};
        }

        /// <summary>
        /// Raises SetRelayOutputSettingsCompleted only when a handler is attached.
        /// </summary>
        private void OnSetRelayOutputSettingsCompleted(object state)
        {
            if ((this.SetRelayOutputSettingsCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetRelayOutputSettingsCompleted(this, new SetRelayOutputSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SetRelayOutputSettingsAsync(SetRelayOutputSettingsRequest request)
        {
            this.SetRelayOutputSettingsAsync(request, null);
        }

        /// <summary>
        /// Queues the settings update and returns at once, with userState delivered unchanged to
        /// the event args.
        /// </summary>
        public void SetRelayOutputSettingsAsync(SetRelayOutputSettingsRequest request, object userState)
        {
            if ((this.onBeginSetRelayOutputSettingsDelegate == null))
            {
                this.onBeginSetRelayOutputSettingsDelegate = new BeginOperationDelegate(this.OnBeginSetRelayOutputSettings);
            }
            if ((this.onEndSetRelayOutputSettingsDelegate == null))
            {
                this.onEndSetRelayOutputSettingsDelegate = new EndOperationDelegate(this.OnEndSetRelayOutputSettings);
            }
            if ((this.onSetRelayOutputSettingsCompletedDelegate == null))
            {
                this.onSetRelayOutputSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetRelayOutputSettingsCompleted);
            }
            base.InvokeAsync(this.onBeginSetRelayOutputSettingsDelegate, new object[] {
                        request}, this.onEndSetRelayOutputSettingsDelegate, this.onSetRelayOutputSettingsCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking relay state change through the channel proxy.
        /// </summary>
        public SetRelayOutputStateResponse SetRelayOutputState(SetRelayOutputStateRequest request)
        {
            return base.Channel.SetRelayOutputState(request);
        }

        /// <summary>
        /// Begin form of the relay state change.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetRelayOutputState(SetRelayOutputStateRequest request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSetRelayOutputState(request, callback, asyncState);
        }

        /// <summary>
        /// Collects the response of the state change begun with BeginSetRelayOutputState.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetRelayOutputStateResponse EndSetRelayOutputState(System.IAsyncResult result)
        {
            return base.Channel.EndSetRelayOutputState(result);
        }

        /// <summary>
        /// Unpacks the request and starts the channel call with InvokeAsync's callback and state.
        /// </summary>
        private System.IAsyncResult OnBeginSetRelayOutputState(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            SetRelayOutputStateRequest request = ((SetRelayOutputStateRequest)(inValues[0]));
            return this.BeginSetRelayOutputState(request, callback, asyncState);
        }

        /// <summary>
        /// An exception thrown here is recorded by InvokeAsync as the Error of
        /// SetRelayOutputStateCompleted.
        /// </summary>
        private object[] OnEndSetRelayOutputState(System.IAsyncResult result)
        {
            SetRelayOutputStateResponse retVal = this.EndSetRelayOutputState(result);
            return new object[] {
                        retVal};
        }

        /// <summary>
        /// Copies the completion values into SetRelayOutputStateCompletedEventArgs and raises the
        /// event when a subscriber exists.
        /// </summary>
        private void OnSetRelayOutputStateCompleted(object state)
        {
            if ((this.SetRelayOutputStateCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetRelayOutputStateCompleted(this, new SetRelayOutputStateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SetRelayOutputStateAsync(SetRelayOutputStateRequest request)
        {
            this.SetRelayOutputStateAsync(request, null);
        }

        /// <summary>
        /// Event-based relay state change. It reuses its delegate fields after the first call and
        /// boxes the request at index 0.
        /// </summary>
        public void SetRelayOutputStateAsync(SetRelayOutputStateRequest request, object userState)
        {
            if ((this.onBeginSetRelayOutputStateDelegate == null))
            {
                this.onBeginSetRelayOutputStateDelegate = new BeginOperationDelegate(this.OnBeginSetRelayOutputState);
            }
            if ((this.onEndSetRelayOutputStateDelegate == null))
            {
                this.onEndSetRelayOutputStateDelegate = new EndOperationDelegate(this.OnEndSetRelayOutputState);
            }
            if ((this.onSetRelayOutputStateCompletedDelegate == null))
            {
                this.onSetRelayOutputStateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetRelayOutputStateCompleted);
            }
            base.InvokeAsync(this.onBeginSetRelayOutputStateDelegate, new object[] {
                        request}, this.onEndSetRelayOutputStateDelegate, this.onSetRelayOutputStateCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking auxiliary command call, returning the channel's SendAuxiliaryCommandResponse.
        /// </summary>
        public SendAuxiliaryCommandResponse SendAuxiliaryCommand(SendAuxiliaryCommandRequest request)
        {
            return base.Channel.SendAuxiliaryCommand(request);
        }

        /// <summary>
        /// Begin half of the auxiliary command, paired with EndSendAuxiliaryCommand.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSendAuxiliaryCommand(SendAuxiliaryCommandRequest request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSendAuxiliaryCommand(request, callback, asyncState);
        }

        /// <summary>
        /// Blocks until the auxiliary command completes and returns its response or throws its
        /// error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SendAuxiliaryCommandResponse EndSendAuxiliaryCommand(System.IAsyncResult result)
        {
            return base.Channel.EndSendAuxiliaryCommand(result);
        }

        /// <summary>
        /// Reads the auxiliary command request from element 0 of InvokeAsync's input array.
        /// </summary>
        private System.IAsyncResult OnBeginSendAuxiliaryCommand(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            SendAuxiliaryCommandRequest request = ((SendAuxiliaryCommandRequest)(inValues[0]));
            return this.BeginSendAuxiliaryCommand(request, callback, asyncState);
        }

        /// <summary>
        /// Wraps the response so SendAuxiliaryCommandCompleted handlers find it at Results[0].
        /// </summary>
        private object[] OnEndSendAuxiliaryCommand(System.IAsyncResult result)
        {
            SendAuxiliaryCommandResponse retVal = this.EndSendAuxiliaryCommand(result);
            return new object[] {
                        retVal};
        }

        /// <summary>
        /// Posted on the captured context, and dropped when SendAuxiliaryCommandCompleted has no
        /// handler.
        /// </summary>
        private void OnSendAuxiliaryCommandCompleted(object state)
        {
            if ((this.SendAuxiliaryCommandCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SendAuxiliaryCommandCompleted(this, new SendAuxiliaryCommandCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SendAuxiliaryCommandAsync(SendAuxiliaryCommandRequest request)
        {
            this.SendAuxiliaryCommandAsync(request, null);
        }

        /// <summary>
        /// Queues the auxiliary command and returns. The three delegates are built once per client
        /// instance.
        /// </summary>
        public void SendAuxiliaryCommandAsync(SendAuxiliaryCommandRequest request, object userState)
        {
            if ((this.onBeginSendAuxiliaryCommandDelegate == null))
            {
                this.onBeginSendAuxiliaryCommandDelegate = new BeginOperationDelegate(this.OnBeginSendAuxiliaryCommand);
            }
            if ((this.onEndSendAuxiliaryCommandDelegate == null))
            {
                this.onEndSendAuxiliaryCommandDelegate = new EndOperationDelegate(this.OnEndSendAuxiliaryCommand);
            }
            if ((this.onSendAuxiliaryCommandCompletedDelegate == null))
            {
                this.onSendAuxiliaryCommandCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendAuxiliaryCommandCompleted);
            }
            base.InvokeAsync(this.onBeginSendAuxiliaryCommandDelegate, new object[] {
                        request}, this.onEndSendAuxiliaryCommandDelegate, this.onSendAuxiliaryCommandCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking query of CA certificates through the channel proxy, throwing on fault or
        /// transport error.
        /// </summary>
        public GetCACertificatesResponse GetCACertificates(GetCACertificatesRequest request)
        {
            return base.Channel.GetCACertificates(request);
        }

        /// <summary>
        /// Starts the CA certificate query without blocking.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCACertificates(GetCACertificatesRequest request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetCACertificates(request, callback, asyncState);
        }

        /// <summary>
        /// Ends the CA certificate query and returns its response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetCACertificatesResponse EndGetCACertificates(System.IAsyncResult result)
        {
            return base.Channel.EndGetCACertificates(result);
        }

        /// <summary>
        /// Casts element 0 of the input array back to GetCACertificatesRequest before calling
        /// BeginGetCACertificates.
        /// </summary>
        private System.IAsyncResult OnBeginGetCACertificates(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            GetCACertificatesRequest request = ((GetCACertificatesRequest)(inValues[0]));
            return this.BeginGetCACertificates(request, callback, asyncState);
        }

        /// <summary>
        /// Ends the CA certificate call and returns the response as a one-element array, in the
        /// EndOperationDelegate shape that InvokeAsync expects.
        /// </summary>
        private object[] OnEndGetCACertificates(System.IAsyncResult result)
        {
            GetCACertificatesResponse retVal = this.EndGetCACertificates(result);
            return new object[] {
                        retVal};
        }
    }
}
