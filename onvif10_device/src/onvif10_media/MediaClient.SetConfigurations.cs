/*
 * Exposes ten Media operations through up to three calling styles on one client: reading
 * compatible audio output and audio decoder configurations, and writing video source, video
 * encoder, audio source, audio encoder, video analytics, metadata, audio output and audio decoder
 * configurations. Synchronous methods and Begin/End pairs hand the typed request unchanged to the
 * WCF channel from ClientBase.Channel and return its typed response. The event-based Async methods
 * cache three delegates per operation and pass them to ClientBase.InvokeAsync, which runs the
 * Begin wrapper, then the End wrapper, then posts the completion callback that raises the matching
 * Completed event. Each request travels as the only element of an object array, and each response
 * comes back as the only element of another array, which becomes Results in the Completed event
 * args.
 */
namespace onvif10_media {
    using System;
    
    
    public partial class MediaClient : System.ServiceModel.ClientBase<Media>, Media {
        /// <summary>
        /// Begin step that InvokeAsync calls for the compatible audio output query. It unpacks the
        /// request from index 0 of the array built by GetCompatibleAudioOutputConfigurationsAsync
        /// and starts the typed Begin call. The callback and asyncState come from InvokeAsync and
        /// must be passed through unchanged, because that callback is how InvokeAsync learns the
        /// exchange finished and runs the End step.
        /// </summary>
        private System.IAsyncResult OnBeginGetCompatibleAudioOutputConfigurations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The array always has exactly one element here, so index 0 is the request; a null
            // request passes through the cast as null.
            GetCompatibleAudioOutputConfigurationsRequest request = ((GetCompatibleAudioOutputConfigurationsRequest)(inValues[0]));
            return this.BeginGetCompatibleAudioOutputConfigurations(request, callback, asyncState);
        }
        
        /// <summary>
        /// End step for the same query. A SOAP fault or transport error is thrown at this point
        /// rather than from Begin; InvokeAsync catches it and reports it through e.Error instead of
        /// letting it escape to the caller.
        /// </summary>
        private object[] OnEndGetCompatibleAudioOutputConfigurations(System.IAsyncResult result) {
            GetCompatibleAudioOutputConfigurationsResponse retVal = this.EndGetCompatibleAudioOutputConfigurations(result);
            // This one-element array becomes e.Results, so the response sits at index 0 when the
            // Completed event args are built.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Posted by InvokeAsync to the synchronization context captured when the call started, for
        /// example a UI thread, so handlers run there rather than on an I/O thread. It turns the
        /// generic completion state into the operation-specific event args.
        /// </summary>
        private void OnGetCompatibleAudioOutputConfigurationsCompleted(object state) {
            // With no subscriber the outcome is dropped: the response, any error and the user
            // state go unobserved.
            if ((this.GetCompatibleAudioOutputConfigurationsCompleted != null)) {
                // InvokeAsync posts an InvokeAsyncCompletedEventArgs as the state, which is what
                // this cast expects.
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                // Results, Error, Cancelled and UserState are copied as reported. When the End
                // step threw, Error holds the exception and Results may be null, so the response
                // is only meaningful when Error is null.
                this.GetCompatibleAudioOutputConfigurationsCompleted(this, new GetCompatibleAudioOutputConfigurationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Shorthand overload. A call such as GetCompatibleAudioOutputConfigurationsAsync(req)
        /// reaches InvokeAsync with userState null, so e.UserState is null in the handler.
        /// </summary>
        public void GetCompatibleAudioOutputConfigurationsAsync(GetCompatibleAudioOutputConfigurationsRequest request) {
            this.GetCompatibleAudioOutputConfigurationsAsync(request, null);
        }
        
        /// <summary>
        /// Starts the event-based call and returns at once; the response arrives only through
        /// GetCompatibleAudioOutputConfigurationsCompleted. Every call on this client raises that
        /// same event, so userState is how a caller tells overlapping calls apart.
        /// </summary>
        public void GetCompatibleAudioOutputConfigurationsAsync(GetCompatibleAudioOutputConfigurationsRequest request, object userState) {
            // Each of the three delegates is created on the first call and reused afterwards; the
            // checks are independent, so their order does not matter.
            if ((this.onBeginGetCompatibleAudioOutputConfigurationsDelegate == null)) {
                this.onBeginGetCompatibleAudioOutputConfigurationsDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginGetCompatibleAudioOutputConfigurations);
            }
            if ((this.onEndGetCompatibleAudioOutputConfigurationsDelegate == null)) {
                this.onEndGetCompatibleAudioOutputConfigurationsDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndGetCompatibleAudioOutputConfigurations);
            }
            if ((this.onGetCompatibleAudioOutputConfigurationsCompletedDelegate == null)) {
                this.onGetCompatibleAudioOutputConfigurationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCompatibleAudioOutputConfigurationsCompleted);
            }
            // BeginOperationDelegate takes object[], so the request is wrapped in a one-element
            // array and read back from index 0 by OnBeginGetCompatibleAudioOutputConfigurations.
            base.InvokeAsync(this.onBeginGetCompatibleAudioOutputConfigurationsDelegate, new object[] {
                        request}, this.onEndGetCompatibleAudioOutputConfigurationsDelegate, this.onGetCompatibleAudioOutputConfigurationsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call: sends the request over ClientBase.Channel and waits until the reply
        /// arrives or the binding's send timeout expires. A SOAP fault or transport error surfaces
        /// here as an exception.
        /// </summary>
        public GetCompatibleAudioDecoderConfigurationsResponse GetCompatibleAudioDecoderConfigurations(GetCompatibleAudioDecoderConfigurationsRequest request) {
            return base.Channel.GetCompatibleAudioDecoderConfigurations(request);
        }
        
        /// <summary>
        /// Asynchronous Programming Model start, hidden from IntelliSense by
        /// EditorBrowsableState.Advanced. The returned IAsyncResult must be passed to
        /// EndGetCompatibleAudioDecoderConfigurations to get the response; asyncState is readable
        /// from it as AsyncState.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCompatibleAudioDecoderConfigurations(GetCompatibleAudioDecoderConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCompatibleAudioDecoderConfigurations(request, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a Begin call and returns its response. Errors from the exchange are thrown
        /// here, so this call needs the same exception handling as the synchronous method.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetCompatibleAudioDecoderConfigurationsResponse EndGetCompatibleAudioDecoderConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetCompatibleAudioDecoderConfigurations(result);
        }
        
        /// <summary>
        /// Adapts InvokeAsync's object[] signature to the typed Begin method above, so the
        /// event-based path and the Begin/End path share one channel call.
        /// </summary>
        private System.IAsyncResult OnBeginGetCompatibleAudioDecoderConfigurations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetCompatibleAudioDecoderConfigurationsRequest request = ((GetCompatibleAudioDecoderConfigurationsRequest)(inValues[0]));
            return this.BeginGetCompatibleAudioDecoderConfigurations(request, callback, asyncState);
        }
        
        /// <summary>
        /// Adapts the typed End method to the object[] that InvokeAsync expects; the single element
        /// becomes e.Results[0].
        /// </summary>
        private object[] OnEndGetCompatibleAudioDecoderConfigurations(System.IAsyncResult result) {
            GetCompatibleAudioDecoderConfigurationsResponse retVal = this.EndGetCompatibleAudioDecoderConfigurations(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Completion callback posted by InvokeAsync; it converts the generic args into
        /// GetCompatibleAudioDecoderConfigurationsCompletedEventArgs and raises the event on the
        /// captured context.
        /// </summary>
        private void OnGetCompatibleAudioDecoderConfigurationsCompleted(object state) {
            // Without a handler nothing is raised and the result is discarded.
            if ((this.GetCompatibleAudioDecoderConfigurationsCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCompatibleAudioDecoderConfigurationsCompleted(this, new GetCompatibleAudioDecoderConfigurationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState, which then appears as e.UserState in the Completed
        /// handler.
        /// </summary>
        public void GetCompatibleAudioDecoderConfigurationsAsync(GetCompatibleAudioDecoderConfigurationsRequest request) {
            this.GetCompatibleAudioDecoderConfigurationsAsync(request, null);
        }
        
        /// <summary>
        /// Event-based start. The chain runs InvokeAsync, OnBegin,
        /// BeginGetCompatibleAudioDecoderConfigurations, then on completion OnEnd,
        /// EndGetCompatibleAudioDecoderConfigurations and finally
        /// OnGetCompatibleAudioDecoderConfigurationsCompleted, which raises the event.
        /// </summary>
        public void GetCompatibleAudioDecoderConfigurationsAsync(GetCompatibleAudioDecoderConfigurationsRequest request, object userState) {
            // The cached delegates point at this instance, so one set serves every later call on
            // this client.
            if ((this.onBeginGetCompatibleAudioDecoderConfigurationsDelegate == null)) {
                this.onBeginGetCompatibleAudioDecoderConfigurationsDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginGetCompatibleAudioDecoderConfigurations);
            }
            if ((this.onEndGetCompatibleAudioDecoderConfigurationsDelegate == null)) {
                this.onEndGetCompatibleAudioDecoderConfigurationsDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndGetCompatibleAudioDecoderConfigurations);
            }
            if ((this.onGetCompatibleAudioDecoderConfigurationsCompletedDelegate == null)) {
                this.onGetCompatibleAudioDecoderConfigurationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCompatibleAudioDecoderConfigurationsCompleted);
            }
            // The one-element array is the only way the request reaches
            // OnBeginGetCompatibleAudioDecoderConfigurations.
            base.InvokeAsync(this.onBeginGetCompatibleAudioDecoderConfigurationsDelegate, new object[] {
                        request}, this.onEndGetCompatibleAudioDecoderConfigurationsDelegate, this.onGetCompatibleAudioDecoderConfigurationsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking write of a video source configuration. The response object from the channel is
        /// returned as-is; a fault from the service is raised as an exception instead.
        /// </summary>
        public SetVideoSourceConfigurationResponse SetVideoSourceConfiguration(SetVideoSourceConfigurationRequest request) {
            return base.Channel.SetVideoSourceConfiguration(request);
        }
        
        /// <summary>
        /// Starts the video source write without blocking. The callback fires when the exchange
        /// completes, possibly on an I/O thread, and should call EndSetVideoSourceConfiguration.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetVideoSourceConfiguration(SetVideoSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetVideoSourceConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// Pairs with BeginSetVideoSourceConfiguration; passing an IAsyncResult from a different
        /// call is not matched by anything in this method, which hands it straight to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetVideoSourceConfigurationResponse EndSetVideoSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetVideoSourceConfiguration(result);
        }
        
        /// <summary>
        /// Unpacks the request placed at index 0 by SetVideoSourceConfigurationAsync and starts the
        /// typed Begin call with InvokeAsync's callback and state.
        /// </summary>
        private System.IAsyncResult OnBeginSetVideoSourceConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SetVideoSourceConfigurationRequest request = ((SetVideoSourceConfigurationRequest)(inValues[0]));
            return this.BeginSetVideoSourceConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// Packs the typed response into the one-element array that becomes e.Results; an exception
        /// thrown by End is reported through e.Error.
        /// </summary>
        private object[] OnEndSetVideoSourceConfiguration(System.IAsyncResult result) {
            SetVideoSourceConfigurationResponse retVal = this.EndSetVideoSourceConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the captured context and raises SetVideoSourceConfigurationCompleted with the
        /// copied result, error, cancel flag and user state.
        /// </summary>
        private void OnSetVideoSourceConfigurationCompleted(object state) {
            if ((this.SetVideoSourceConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.SetVideoSourceConfigurationCompleted(this, new SetVideoSourceConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state; e.UserState will be null.
        /// </summary>
        public void SetVideoSourceConfigurationAsync(SetVideoSourceConfigurationRequest request) {
            this.SetVideoSourceConfigurationAsync(request, null);
        }
        
        /// <summary>
        /// Queues the video source write through InvokeAsync and returns before the service
        /// replies.
        /// </summary>
        public void SetVideoSourceConfigurationAsync(SetVideoSourceConfigurationRequest request, object userState) {
            // The delegates are built on the first call and reused, so later calls skip these
            // allocations.
            if ((this.onBeginSetVideoSourceConfigurationDelegate == null)) {
                this.onBeginSetVideoSourceConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginSetVideoSourceConfiguration);
            }
            if ((this.onEndSetVideoSourceConfigurationDelegate == null)) {
                this.onEndSetVideoSourceConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndSetVideoSourceConfiguration);
            }
            if ((this.onSetVideoSourceConfigurationCompletedDelegate == null)) {
                this.onSetVideoSourceConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetVideoSourceConfigurationCompleted);
            }
            // Request wrapped in a one-element array for the BeginOperationDelegate signature.
            base.InvokeAsync(this.onBeginSetVideoSourceConfigurationDelegate, new object[] {
                        request}, this.onEndSetVideoSourceConfigurationDelegate, this.onSetVideoSourceConfigurationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking write of a video encoder configuration; it returns the channel's response or
        /// throws on a fault or timeout.
        /// </summary>
        public SetVideoEncoderConfigurationResponse SetVideoEncoderConfiguration(SetVideoEncoderConfigurationRequest request) {
            return base.Channel.SetVideoEncoderConfiguration(request);
        }
        
        /// <summary>
        /// Non-blocking start of the video encoder write; finish it with
        /// EndSetVideoEncoderConfiguration using the returned IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetVideoEncoderConfiguration(SetVideoEncoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetVideoEncoderConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the response for the matching Begin call and throws any error from the exchange.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetVideoEncoderConfigurationResponse EndSetVideoEncoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetVideoEncoderConfiguration(result);
        }
        
        /// <summary>
        /// Takes the request from index 0 of the array built in SetVideoEncoderConfigurationAsync.
        /// </summary>
        private System.IAsyncResult OnBeginSetVideoEncoderConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SetVideoEncoderConfigurationRequest request = ((SetVideoEncoderConfigurationRequest)(inValues[0]));
            return this.BeginSetVideoEncoderConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// The response goes to index 0 of a new array, which InvokeAsync passes on as e.Results.
        /// </summary>
        private object[] OnEndSetVideoEncoderConfiguration(System.IAsyncResult result) {
            SetVideoEncoderConfigurationResponse retVal = this.EndSetVideoEncoderConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raised on the captured context; handlers should read Error before the response.
        /// </summary>
        private void OnSetVideoEncoderConfigurationCompleted(object state) {
            // No subscriber means the completion is silently dropped.
            if ((this.SetVideoEncoderConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.SetVideoEncoderConfigurationCompleted(this, new SetVideoEncoderConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with userState null.
        /// </summary>
        public void SetVideoEncoderConfigurationAsync(SetVideoEncoderConfigurationRequest request) {
            this.SetVideoEncoderConfigurationAsync(request, null);
        }
        
        /// <summary>
        /// The same InvokeAsync chain as the other operations, here wired to the video encoder
        /// Begin, End and Completed methods.
        /// </summary>
        public void SetVideoEncoderConfigurationAsync(SetVideoEncoderConfigurationRequest request, object userState) {
            // Delegates are cached on first use; each check only fills a field that is still null.
            if ((this.onBeginSetVideoEncoderConfigurationDelegate == null)) {
                this.onBeginSetVideoEncoderConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginSetVideoEncoderConfiguration);
            }
            if ((this.onEndSetVideoEncoderConfigurationDelegate == null)) {
                this.onEndSetVideoEncoderConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndSetVideoEncoderConfiguration);
            }
            if ((this.onSetVideoEncoderConfigurationCompletedDelegate == null)) {
                this.onSetVideoEncoderConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetVideoEncoderConfigurationCompleted);
            }
            // The request reaches OnBeginSetVideoEncoderConfiguration through this one-element
            // array.
            base.InvokeAsync(this.onBeginSetVideoEncoderConfigurationDelegate, new object[] {
                        request}, this.onEndSetVideoEncoderConfigurationDelegate, this.onSetVideoEncoderConfigurationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking write of an audio source configuration; it waits for the reply and returns the
        /// response unchanged.
        /// </summary>
        public SetAudioSourceConfigurationResponse SetAudioSourceConfiguration(SetAudioSourceConfigurationRequest request) {
            return base.Channel.SetAudioSourceConfiguration(request);
        }
        
        /// <summary>
        /// Starts the audio source write; asyncState is handed back through the IAsyncResult and
        /// the callback.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetAudioSourceConfiguration(SetAudioSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetAudioSourceConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the audio source write and rethrows any error from the exchange.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetAudioSourceConfigurationResponse EndSetAudioSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetAudioSourceConfiguration(result);
        }
        
        /// <summary>
        /// Index 0 holds the request because SetAudioSourceConfigurationAsync builds a one-element
        /// array.
        /// </summary>
        private System.IAsyncResult OnBeginSetAudioSourceConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SetAudioSourceConfigurationRequest request = ((SetAudioSourceConfigurationRequest)(inValues[0]));
            return this.BeginSetAudioSourceConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the response so InvokeAsync can carry it to the Completed callback as e.Results.
        /// </summary>
        private object[] OnEndSetAudioSourceConfiguration(System.IAsyncResult result) {
            SetAudioSourceConfigurationResponse retVal = this.EndSetAudioSourceConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Converts the posted state into SetAudioSourceConfigurationCompletedEventArgs and raises
        /// the event.
        /// </summary>
        private void OnSetAudioSourceConfigurationCompleted(object state) {
            if ((this.SetAudioSourceConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.SetAudioSourceConfigurationCompleted(this, new SetAudioSourceConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with userState null.
        /// </summary>
        public void SetAudioSourceConfigurationAsync(SetAudioSourceConfigurationRequest request) {
            this.SetAudioSourceConfigurationAsync(request, null);
        }
        
        /// <summary>
        /// Returns at once; the outcome, success or error, is delivered only by
        /// SetAudioSourceConfigurationCompleted.
        /// </summary>
        public void SetAudioSourceConfigurationAsync(SetAudioSourceConfigurationRequest request, object userState) {
            // First-call creation of the three delegates; later calls reuse them.
            if ((this.onBeginSetAudioSourceConfigurationDelegate == null)) {
                this.onBeginSetAudioSourceConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginSetAudioSourceConfiguration);
            }
            if ((this.onEndSetAudioSourceConfigurationDelegate == null)) {
                this.onEndSetAudioSourceConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndSetAudioSourceConfiguration);
            }
            if ((this.onSetAudioSourceConfigurationCompletedDelegate == null)) {
                this.onSetAudioSourceConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetAudioSourceConfigurationCompleted);
            }
            // Begin delegate, request array, End delegate, completion callback and user state, in
            // the order InvokeAsync takes them.
            base.InvokeAsync(this.onBeginSetAudioSourceConfigurationDelegate, new object[] {
                        request}, this.onEndSetAudioSourceConfigurationDelegate, this.onSetAudioSourceConfigurationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking write of an audio encoder configuration; it returns the channel's response.
        /// </summary>
        public SetAudioEncoderConfigurationResponse SetAudioEncoderConfiguration(SetAudioEncoderConfigurationRequest request) {
            return base.Channel.SetAudioEncoderConfiguration(request);
        }
        
        /// <summary>
        /// Begin half of the audio encoder write; each call must be completed with
        /// EndSetAudioEncoderConfiguration.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetAudioEncoderConfiguration(SetAudioEncoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetAudioEncoderConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the audio encoder write and surfaces any fault from the service.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetAudioEncoderConfigurationResponse EndSetAudioEncoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetAudioEncoderConfiguration(result);
        }
        
        /// <summary>
        /// Reads the request back from the single-element array built in
        /// SetAudioEncoderConfigurationAsync.
        /// </summary>
        private System.IAsyncResult OnBeginSetAudioEncoderConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SetAudioEncoderConfigurationRequest request = ((SetAudioEncoderConfigurationRequest)(inValues[0]));
            return this.BeginSetAudioEncoderConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// The returned array's first element is the response seen as e.Results[0].
        /// </summary>
        private object[] OnEndSetAudioEncoderConfiguration(System.IAsyncResult result) {
            SetAudioEncoderConfigurationResponse retVal = this.EndSetAudioEncoderConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SetAudioEncoderConfigurationCompleted on the context captured at the start of the
        /// call.
        /// </summary>
        private void OnSetAudioEncoderConfigurationCompleted(object state) {
            if ((this.SetAudioEncoderConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.SetAudioEncoderConfigurationCompleted(this, new SetAudioEncoderConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with userState null.
        /// </summary>
        public void SetAudioEncoderConfigurationAsync(SetAudioEncoderConfigurationRequest request) {
            this.SetAudioEncoderConfigurationAsync(request, null);
        }
        
        /// <summary>
        /// Event-based audio encoder write: InvokeAsync calls OnBegin now, then OnEnd and the
        /// Completed callback when the reply or error arrives.
        /// </summary>
        public void SetAudioEncoderConfigurationAsync(SetAudioEncoderConfigurationRequest request, object userState) {
            // Delegates are lazily created so a client that never uses this style never allocates
            // them.
            if ((this.onBeginSetAudioEncoderConfigurationDelegate == null)) {
                this.onBeginSetAudioEncoderConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginSetAudioEncoderConfiguration);
            }
            if ((this.onEndSetAudioEncoderConfigurationDelegate == null)) {
                this.onEndSetAudioEncoderConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndSetAudioEncoderConfiguration);
            }
            if ((this.onSetAudioEncoderConfigurationCompletedDelegate == null)) {
                this.onSetAudioEncoderConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetAudioEncoderConfigurationCompleted);
            }
            // One-element request array read back at index 0.
            base.InvokeAsync(this.onBeginSetAudioEncoderConfigurationDelegate, new object[] {
                        request}, this.onEndSetAudioEncoderConfigurationDelegate, this.onSetAudioEncoderConfigurationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking write of a video analytics configuration; it returns the response or throws.
        /// </summary>
        public SetVideoAnalyticsConfigurationResponse SetVideoAnalyticsConfiguration(SetVideoAnalyticsConfigurationRequest request) {
            return base.Channel.SetVideoAnalyticsConfiguration(request);
        }
        
        /// <summary>
        /// Begin half of the video analytics write; pair it with EndSetVideoAnalyticsConfiguration.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetVideoAnalyticsConfiguration(SetVideoAnalyticsConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetVideoAnalyticsConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the video analytics write; errors from the exchange are thrown here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetVideoAnalyticsConfigurationResponse EndSetVideoAnalyticsConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetVideoAnalyticsConfiguration(result);
        }
        
        /// <summary>
        /// Request from index 0, passed with InvokeAsync's callback and state to the typed Begin
        /// method.
        /// </summary>
        private System.IAsyncResult OnBeginSetVideoAnalyticsConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SetVideoAnalyticsConfigurationRequest request = ((SetVideoAnalyticsConfigurationRequest)(inValues[0]));
            return this.BeginSetVideoAnalyticsConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// Response packed as the single element that InvokeAsync carries as e.Results.
        /// </summary>
        private object[] OnEndSetVideoAnalyticsConfiguration(System.IAsyncResult result) {
            SetVideoAnalyticsConfigurationResponse retVal = this.EndSetVideoAnalyticsConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SetVideoAnalyticsConfigurationCompleted with the copied completion data.
        /// </summary>
        private void OnSetVideoAnalyticsConfigurationCompleted(object state) {
            if ((this.SetVideoAnalyticsConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.SetVideoAnalyticsConfigurationCompleted(this, new SetVideoAnalyticsConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with userState null.
        /// </summary>
        public void SetVideoAnalyticsConfigurationAsync(SetVideoAnalyticsConfigurationRequest request) {
            this.SetVideoAnalyticsConfigurationAsync(request, null);
        }
        
        /// <summary>
        /// Queues the video analytics write and returns; the event reports the result.
        /// </summary>
        public void SetVideoAnalyticsConfigurationAsync(SetVideoAnalyticsConfigurationRequest request, object userState) {
            // Built once and reused on later calls.
            if ((this.onBeginSetVideoAnalyticsConfigurationDelegate == null)) {
                this.onBeginSetVideoAnalyticsConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginSetVideoAnalyticsConfiguration);
            }
            if ((this.onEndSetVideoAnalyticsConfigurationDelegate == null)) {
                this.onEndSetVideoAnalyticsConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndSetVideoAnalyticsConfiguration);
            }
            if ((this.onSetVideoAnalyticsConfigurationCompletedDelegate == null)) {
                this.onSetVideoAnalyticsConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetVideoAnalyticsConfigurationCompleted);
            }
            // Request wrapped for the object[] parameter of BeginOperationDelegate.
            base.InvokeAsync(this.onBeginSetVideoAnalyticsConfigurationDelegate, new object[] {
                        request}, this.onEndSetVideoAnalyticsConfigurationDelegate, this.onSetVideoAnalyticsConfigurationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking write of a metadata configuration; it returns the channel's response unchanged.
        /// </summary>
        public SetMetadataConfigurationResponse SetMetadataConfiguration(SetMetadataConfigurationRequest request) {
            return base.Channel.SetMetadataConfiguration(request);
        }
        
        /// <summary>
        /// Begin half of the metadata write; the IAsyncResult is required by
        /// EndSetMetadataConfiguration.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetMetadataConfiguration(SetMetadataConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetMetadataConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the metadata write; faults and transport errors are thrown here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetMetadataConfigurationResponse EndSetMetadataConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetMetadataConfiguration(result);
        }
        
        /// <summary>
        /// Request taken from index 0 of the array built in SetMetadataConfigurationAsync.
        /// </summary>
        private System.IAsyncResult OnBeginSetMetadataConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SetMetadataConfigurationRequest request = ((SetMetadataConfigurationRequest)(inValues[0]));
            return this.BeginSetMetadataConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// Response wrapped as the single element of e.Results.
        /// </summary>
        private object[] OnEndSetMetadataConfiguration(System.IAsyncResult result) {
            SetMetadataConfigurationResponse retVal = this.EndSetMetadataConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SetMetadataConfigurationCompleted on the captured context.
        /// </summary>
        private void OnSetMetadataConfigurationCompleted(object state) {
            if ((this.SetMetadataConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.SetMetadataConfigurationCompleted(this, new SetMetadataConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with userState null.
        /// </summary>
        public void SetMetadataConfigurationAsync(SetMetadataConfigurationRequest request) {
            this.SetMetadataConfigurationAsync(request, null);
        }
        
        /// <summary>
        /// Starts the metadata write through InvokeAsync and returns before the reply.
        /// </summary>
        public void SetMetadataConfigurationAsync(SetMetadataConfigurationRequest request, object userState) {
            // Cached on first call.
            if ((this.onBeginSetMetadataConfigurationDelegate == null)) {
                this.onBeginSetMetadataConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginSetMetadataConfiguration);
            }
            if ((this.onEndSetMetadataConfigurationDelegate == null)) {
                this.onEndSetMetadataConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndSetMetadataConfiguration);
            }
            if ((this.onSetMetadataConfigurationCompletedDelegate == null)) {
                this.onSetMetadataConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetMetadataConfigurationCompleted);
            }
            // One-element request array for OnBeginSetMetadataConfiguration.
            base.InvokeAsync(this.onBeginSetMetadataConfigurationDelegate, new object[] {
                        request}, this.onEndSetMetadataConfigurationDelegate, this.onSetMetadataConfigurationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking write of an audio output configuration; it returns the channel's response or
        /// throws.
        /// </summary>
        public SetAudioOutputConfigurationResponse SetAudioOutputConfiguration(SetAudioOutputConfigurationRequest request) {
            return base.Channel.SetAudioOutputConfiguration(request);
        }
        
        /// <summary>
        /// Begin half of the audio output write; pair it with EndSetAudioOutputConfiguration.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetAudioOutputConfiguration(SetAudioOutputConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetAudioOutputConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the audio output write and rethrows errors from the exchange.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetAudioOutputConfigurationResponse EndSetAudioOutputConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetAudioOutputConfiguration(result);
        }
        
        /// <summary>
        /// Request read from index 0 and passed to the typed Begin method.
        /// </summary>
        private System.IAsyncResult OnBeginSetAudioOutputConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SetAudioOutputConfigurationRequest request = ((SetAudioOutputConfigurationRequest)(inValues[0]));
            return this.BeginSetAudioOutputConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// Response placed at index 0 of e.Results.
        /// </summary>
        private object[] OnEndSetAudioOutputConfiguration(System.IAsyncResult result) {
            SetAudioOutputConfigurationResponse retVal = this.EndSetAudioOutputConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SetAudioOutputConfigurationCompleted with results, error, cancel flag and user
        /// state.
        /// </summary>
        private void OnSetAudioOutputConfigurationCompleted(object state) {
            if ((this.SetAudioOutputConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.SetAudioOutputConfigurationCompleted(this, new SetAudioOutputConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with userState null.
        /// </summary>
        public void SetAudioOutputConfigurationAsync(SetAudioOutputConfigurationRequest request) {
            this.SetAudioOutputConfigurationAsync(request, null);
        }
        
        /// <summary>
        /// Event-based audio output write; completion arrives through the event only.
        /// </summary>
        public void SetAudioOutputConfigurationAsync(SetAudioOutputConfigurationRequest request, object userState) {
            // Created on first call, then reused.
            if ((this.onBeginSetAudioOutputConfigurationDelegate == null)) {
                this.onBeginSetAudioOutputConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginSetAudioOutputConfiguration);
            }
            if ((this.onEndSetAudioOutputConfigurationDelegate == null)) {
                this.onEndSetAudioOutputConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndSetAudioOutputConfiguration);
            }
            if ((this.onSetAudioOutputConfigurationCompletedDelegate == null)) {
                this.onSetAudioOutputConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetAudioOutputConfigurationCompleted);
            }
            // Request wrapped in a one-element array.
            base.InvokeAsync(this.onBeginSetAudioOutputConfigurationDelegate, new object[] {
                        request}, this.onEndSetAudioOutputConfigurationDelegate, this.onSetAudioOutputConfigurationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking write of an audio decoder configuration; it returns the channel's response or
        /// throws on a fault.
        /// </summary>
        public SetAudioDecoderConfigurationResponse SetAudioDecoderConfiguration(SetAudioDecoderConfigurationRequest request) {
            return base.Channel.SetAudioDecoderConfiguration(request);
        }
        
        /// <summary>
        /// Begin half of the audio decoder write; pair it with EndSetAudioDecoderConfiguration.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetAudioDecoderConfiguration(SetAudioDecoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetAudioDecoderConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the audio decoder write; errors from the exchange surface here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetAudioDecoderConfigurationResponse EndSetAudioDecoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetAudioDecoderConfiguration(result);
        }
        
        /// <summary>
        /// Request from index 0 of the array built in SetAudioDecoderConfigurationAsync.
        /// </summary>
        private System.IAsyncResult OnBeginSetAudioDecoderConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SetAudioDecoderConfigurationRequest request = ((SetAudioDecoderConfigurationRequest)(inValues[0]));
            return this.BeginSetAudioDecoderConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// Response placed as the single element InvokeAsync passes on as e.Results.
        /// </summary>
        private object[] OnEndSetAudioDecoderConfiguration(System.IAsyncResult result) {
            SetAudioDecoderConfigurationResponse retVal = this.EndSetAudioDecoderConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SetAudioDecoderConfigurationCompleted on the context captured at the start of the
        /// call.
        /// </summary>
        private void OnSetAudioDecoderConfigurationCompleted(object state) {
            if ((this.SetAudioDecoderConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.SetAudioDecoderConfigurationCompleted(this, new SetAudioDecoderConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with userState null.
        /// </summary>
        public void SetAudioDecoderConfigurationAsync(SetAudioDecoderConfigurationRequest request) {
            this.SetAudioDecoderConfigurationAsync(request, null);
        }
        
        /// <summary>
        /// Event-based audio decoder write; InvokeAsync drives OnBegin, OnEnd and the Completed
        /// callback in that order.
        /// </summary>
        public void SetAudioDecoderConfigurationAsync(SetAudioDecoderConfigurationRequest request, object userState) {
            // Cached on first call and reused by every later call on this client.
            if ((this.onBeginSetAudioDecoderConfigurationDelegate == null)) {
                this.onBeginSetAudioDecoderConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginSetAudioDecoderConfiguration);
            }
            if ((this.onEndSetAudioDecoderConfigurationDelegate == null)) {
                this.onEndSetAudioDecoderConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndSetAudioDecoderConfiguration);
            }
            if ((this.onSetAudioDecoderConfigurationCompletedDelegate == null)) {
                this.onSetAudioDecoderConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetAudioDecoderConfigurationCompleted);
            }
            // Request reaches OnBeginSetAudioDecoderConfiguration at index 0 of this array.
            base.InvokeAsync(this.onBeginSetAudioDecoderConfigurationDelegate, new object[] {
                        request}, this.onEndSetAudioDecoderConfigurationDelegate, this.onSetAudioDecoderConfigurationCompletedDelegate, userState);
        }
    }
}
