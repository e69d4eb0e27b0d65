/*
 * Forwards each media request in this part of MediaClient to the service channel held by the
 * ClientBase<Media> base, in three calling styles for each operation. The plain method blocks
 * until the reply arrives. The Begin/End pair exposes the channel's IAsyncResult pattern directly.
 * The Async overloads hand that Begin/End pair to ClientBase.InvokeAsync, which runs the call and
 * later raises the operation's Completed event. On that event path, a private OnBegin helper
 * unpacks the request from a one-element object array, a private OnEnd helper packs the response
 * back into a one-element array, and a private On...Completed helper turns the base class's
 * completion arguments into operation-specific event arguments. The three delegates for each
 * operation are stored in instance fields, created on first use and reused for every later call on
 * the same client.
 */
namespace onvif10_media {
    public partial class MediaClient : System.ServiceModel.ClientBase<Media>, Media {

        /// <summary>
        /// Synchronous call: passes the request unchanged to the channel and returns its response,
        /// blocking the calling thread until the reply arrives or the call fails. Any fault or
        /// communication exception from the channel propagates straight to the caller.
        /// </summary>
        public GetVideoSourceConfigurationOptionsResponse GetVideoSourceConfigurationOptions(GetVideoSourceConfigurationOptionsRequest request) {
            return base.Channel.GetVideoSourceConfigurationOptions(request);
        }

        /// <summary>
        /// Starts the call without blocking and returns the channel's IAsyncResult. The callback
        /// runs when the call finishes, and asyncState comes back through the result's AsyncState.
        /// The caller must later pass that same IAsyncResult to
        /// EndGetVideoSourceConfigurationOptions to obtain the response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetVideoSourceConfigurationOptions(GetVideoSourceConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoSourceConfigurationOptions(request, callback, asyncState);
        }

        /// <summary>
        /// Completes a call begun by BeginGetVideoSourceConfigurationOptions and returns its
        /// response. If the call failed, the error surfaces here when End is called, not in Begin.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetVideoSourceConfigurationOptionsResponse EndGetVideoSourceConfigurationOptions(System.IAsyncResult result) {
            return base.Channel.EndGetVideoSourceConfigurationOptions(result);
        }
        
        /// <summary>
        /// Adapter matching ClientBase.BeginOperationDelegate. InvokeAsync hands back the object
        /// array built in GetVideoSourceConfigurationOptionsAsync, and that array's only element is
        /// the request.
        /// </summary>
        private System.IAsyncResult OnBeginGetVideoSourceConfigurationOptions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The cast relies on slot 0 holding a GetVideoSourceConfigurationOptionsRequest, which
            // the InvokeAsync call below always puts there. A null request casts to null and is
            // passed on as is.
            GetVideoSourceConfigurationOptionsRequest request = ((GetVideoSourceConfigurationOptionsRequest)(inValues[0]));
            return this.BeginGetVideoSourceConfigurationOptions(request, callback, asyncState);
        }
        
        /// <summary>
        /// Adapter matching ClientBase.EndOperationDelegate. InvokeAsync calls it once the
        /// operation finishes, and the array it returns becomes the Results of the completion
        /// arguments.
        /// </summary>
        private object[] OnEndGetVideoSourceConfigurationOptions(System.IAsyncResult result) {
            GetVideoSourceConfigurationOptionsResponse retVal = this.EndGetVideoSourceConfigurationOptions(result);
            // Wrapping the single response in a one-element array means e.Results in the
            // completion callback holds exactly one item, the response.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs as the SendOrPostCallback that InvokeAsync posts after the End step. Its state is
        /// the base class's InvokeAsyncCompletedEventArgs, which carries the results, the error,
        /// the cancel flag and the userState given to the Async call.
        /// </summary>
        private void OnGetVideoSourceConfigurationOptionsCompleted(object state) {
            // With no handler attached, the outcome is dropped here, errors included, because
            // nothing else on this path reports them.
            if ((this.GetVideoSourceConfigurationOptionsCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                // Results, Error, Cancelled and UserState are copied across unchanged, so a
                // handler sees the same userState it passed to
                // GetVideoSourceConfigurationOptionsAsync.
                this.GetVideoSourceConfigurationOptionsCompleted(this, new GetVideoSourceConfigurationOptionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Event-based overload without user state. It forwards null as userState, so a handler
        /// cannot tell overlapping calls apart through UserState.
        /// </summary>
        public void GetVideoSourceConfigurationOptionsAsync(GetVideoSourceConfigurationOptionsRequest request) {
            this.GetVideoSourceConfigurationOptionsAsync(request, null);
        }
        
        /// <summary>
        /// Starts the event-based call and returns at once. The outcome arrives only through the
        /// GetVideoSourceConfigurationOptionsCompleted event.
        /// </summary>
        public void GetVideoSourceConfigurationOptionsAsync(GetVideoSourceConfigurationOptionsRequest request, object userState) {
            // Each delegate field is filled on the first Async call and reused afterwards, so
            // later calls on the same client allocate no new delegates for this operation.
            if ((this.onBeginGetVideoSourceConfigurationOptionsDelegate == null)) {
                this.onBeginGetVideoSourceConfigurationOptionsDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginGetVideoSourceConfigurationOptions);
            }
            if ((this.onEndGetVideoSourceConfigurationOptionsDelegate == null)) {
                this.onEndGetVideoSourceConfigurationOptionsDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndGetVideoSourceConfigurationOptions);
            }
            if ((this.onGetVideoSourceConfigurationOptionsCompletedDelegate == null)) {
                this.onGetVideoSourceConfigurationOptionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetVideoSourceConfigurationOptionsCompleted);
            }
            // InvokeAsync takes its arguments in this order: begin adapter, input array with the
            // request at index 0, end adapter, completion callback, then userState. For example, a
            // call with userState "A" leads OnBegin to receive {request} and OnEnd to return
            // {response}, and the Completed event then gets Results {response} with UserState "A".
            base.InvokeAsync(this.onBeginGetVideoSourceConfigurationOptionsDelegate, new object[] {
                        request}, this.onEndGetVideoSourceConfigurationOptionsDelegate, this.onGetVideoSourceConfigurationOptionsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The same blocking pass-through as the video source options call, here using the video
        /// encoder options request and response types.
        /// </summary>
        public GetVideoEncoderConfigurationOptionsResponse GetVideoEncoderConfigurationOptions(GetVideoEncoderConfigurationOptionsRequest request) {
            return base.Channel.GetVideoEncoderConfigurationOptions(request);
        }
        
        /// <summary>
        /// Begin half of the video encoder options pair. The IAsyncResult it returns is the only
        /// handle for collecting the response through EndGetVideoEncoderConfigurationOptions.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetVideoEncoderConfigurationOptions(GetVideoEncoderConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoEncoderConfigurationOptions(request, callback, asyncState);
        }
        
        /// <summary>
        /// EditorBrowsableState.Advanced keeps this End member, like the other Begin/End members,
        /// out of ordinary IntelliSense listings without changing how it runs.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetVideoEncoderConfigurationOptionsResponse EndGetVideoEncoderConfigurationOptions(System.IAsyncResult result) {
            return base.Channel.EndGetVideoEncoderConfigurationOptions(result);
        }
        
        private System.IAsyncResult OnBeginGetVideoEncoderConfigurationOptions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // inValues[0] is the request placed there by GetVideoEncoderConfigurationOptionsAsync.
            // An array holding some other type at slot 0 would throw InvalidCastException here.
            GetVideoEncoderConfigurationOptionsRequest request = ((GetVideoEncoderConfigurationOptionsRequest)(inValues[0]));
            return this.BeginGetVideoEncoderConfigurationOptions(request, callback, asyncState);
        }
        
        private object[] OnEndGetVideoEncoderConfigurationOptions(System.IAsyncResult result) {
            // Because End runs inside the base class's completion handling, a failed call throws
            // at this point. InvokeAsync captures that exception as the Error of the Completed
            // event instead of throwing it to whoever called the Async method.
            GetVideoEncoderConfigurationOptionsResponse retVal = this.EndGetVideoEncoderConfigurationOptions(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetVideoEncoderConfigurationOptionsCompleted(object state) {
            // The event is raised only when a handler is attached. The Results array given to the
            // event arguments is the one built by OnEndGetVideoEncoderConfigurationOptions.
            if ((this.GetVideoEncoderConfigurationOptionsCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetVideoEncoderConfigurationOptionsCompleted(this, new GetVideoEncoderConfigurationOptionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Shorthand for the overload below with a null userState.
        /// </summary>
        public void GetVideoEncoderConfigurationOptionsAsync(GetVideoEncoderConfigurationOptionsRequest request) {
            this.GetVideoEncoderConfigurationOptionsAsync(request, null);
        }
        
        /// <summary>
        /// The same three-delegate setup as the other Async methods. The fields belong to this
        /// operation alone, so its delegates never point at another operation's adapters.
        /// </summary>
        public void GetVideoEncoderConfigurationOptionsAsync(GetVideoEncoderConfigurationOptionsRequest request, object userState) {
            if ((this.onBeginGetVideoEncoderConfigurationOptionsDelegate == null)) {
                this.onBeginGetVideoEncoderConfigurationOptionsDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginGetVideoEncoderConfigurationOptions);
            }
            if ((this.onEndGetVideoEncoderConfigurationOptionsDelegate == null)) {
                this.onEndGetVideoEncoderConfigurationOptionsDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndGetVideoEncoderConfigurationOptions);
            }
            if ((this.onGetVideoEncoderConfigurationOptionsCompletedDelegate == null)) {
                this.onGetVideoEncoderConfigurationOptionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetVideoEncoderConfigurationOptionsCompleted);
            }
            base.InvokeAsync(this.onBeginGetVideoEncoderConfigurationOptionsDelegate, new object[] {
                        request}, this.onEndGetVideoEncoderConfigurationOptionsDelegate, this.onGetVideoEncoderConfigurationOptionsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call for audio source options. The request and response pass through without
        /// inspection or change.
        /// </summary>
        public GetAudioSourceConfigurationOptionsResponse GetAudioSourceConfigurationOptions(GetAudioSourceConfigurationOptionsRequest request) {
            return base.Channel.GetAudioSourceConfigurationOptions(request);
        }
        
        /// <summary>
        /// Begin half of the audio source options pair. Completion is reported through the callback
        /// and the returned IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAudioSourceConfigurationOptions(GetAudioSourceConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioSourceConfigurationOptions(request, callback, asyncState);
        }
        
        /// <summary>
        /// End half of the audio source options pair. It must receive the IAsyncResult from
        /// BeginGetAudioSourceConfigurationOptions, not one from another operation.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetAudioSourceConfigurationOptionsResponse EndGetAudioSourceConfigurationOptions(System.IAsyncResult result) {
            return base.Channel.EndGetAudioSourceConfigurationOptions(result);
        }
        
        /// <summary>
        /// Begin adapter used only by GetAudioSourceConfigurationOptionsAsync through InvokeAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetAudioSourceConfigurationOptions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetAudioSourceConfigurationOptionsRequest request = ((GetAudioSourceConfigurationOptionsRequest)(inValues[0]));
            return this.BeginGetAudioSourceConfigurationOptions(request, callback, asyncState);
        }
        
        /// <summary>
        /// End adapter whose one-element array becomes e.Results for the audio source options
        /// Completed event.
        /// </summary>
        private object[] OnEndGetAudioSourceConfigurationOptions(System.IAsyncResult result) {
            GetAudioSourceConfigurationOptionsResponse retVal = this.EndGetAudioSourceConfigurationOptions(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Converts the shared completion arguments into
        /// GetAudioSourceConfigurationOptionsCompletedEventArgs and raises the event when a handler
        /// is attached.
        /// </summary>
        private void OnGetAudioSourceConfigurationOptionsCompleted(object state) {
            if ((this.GetAudioSourceConfigurationOptionsCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAudioSourceConfigurationOptionsCompleted(this, new GetAudioSourceConfigurationOptionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAudioSourceConfigurationOptionsAsync(GetAudioSourceConfigurationOptionsRequest request) {
            this.GetAudioSourceConfigurationOptionsAsync(request, null);
        }
        
        /// <summary>
        /// An Async call's userState is echoed back in the event arguments, which is how a handler
        /// matches a result to the call that started it.
        /// </summary>
        public void GetAudioSourceConfigurationOptionsAsync(GetAudioSourceConfigurationOptionsRequest request, object userState) {
            if ((this.onBeginGetAudioSourceConfigurationOptionsDelegate == null)) {
                this.onBeginGetAudioSourceConfigurationOptionsDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginGetAudioSourceConfigurationOptions);
            }
            if ((this.onEndGetAudioSourceConfigurationOptionsDelegate == null)) {
                this.onEndGetAudioSourceConfigurationOptionsDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndGetAudioSourceConfigurationOptions);
            }
            if ((this.onGetAudioSourceConfigurationOptionsCompletedDelegate == null)) {
                this.onGetAudioSourceConfigurationOptionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAudioSourceConfigurationOptionsCompleted);
            }
            base.InvokeAsync(this.onBeginGetAudioSourceConfigurationOptionsDelegate, new object[] {
                        request}, this.onEndGetAudioSourceConfigurationOptionsDelegate, this.onGetAudioSourceConfigurationOptionsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call for audio encoder options, forwarded unchanged to the channel.
        /// </summary>
        public GetAudioEncoderConfigurationOptionsResponse GetAudioEncoderConfigurationOptions(GetAudioEncoderConfigurationOptionsRequest request) {
            return base.Channel.GetAudioEncoderConfigurationOptions(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAudioEncoderConfigurationOptions(GetAudioEncoderConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState) {
            // Returns the channel's IAsyncResult as is, so its AsyncState is the asyncState given
            // here.
            return base.Channel.BeginGetAudioEncoderConfigurationOptions(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetAudioEncoderConfigurationOptionsResponse EndGetAudioEncoderConfigurationOptions(System.IAsyncResult result) {
            // Collects the audio encoder options response, or throws the call's error.
            return base.Channel.EndGetAudioEncoderConfigurationOptions(result);
        }
        
        /// <summary>
        /// Takes the request from index 0 of the array that
        /// GetAudioEncoderConfigurationOptionsAsync built.
        /// </summary>
        private System.IAsyncResult OnBeginGetAudioEncoderConfigurationOptions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetAudioEncoderConfigurationOptionsRequest request = ((GetAudioEncoderConfigurationOptionsRequest)(inValues[0]));
            return this.BeginGetAudioEncoderConfigurationOptions(request, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the response at index 0, the only slot, for the Completed event arguments.
        /// </summary>
        private object[] OnEndGetAudioEncoderConfigurationOptions(System.IAsyncResult result) {
            GetAudioEncoderConfigurationOptionsResponse retVal = this.EndGetAudioEncoderConfigurationOptions(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Handlers of GetAudioEncoderConfigurationOptionsCompleted run wherever InvokeAsync posts
        /// this callback, which follows the synchronization context captured when the Async call
        /// started.
        /// </summary>
        private void OnGetAudioEncoderConfigurationOptionsCompleted(object state) {
            if ((this.GetAudioEncoderConfigurationOptionsCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAudioEncoderConfigurationOptionsCompleted(this, new GetAudioEncoderConfigurationOptionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAudioEncoderConfigurationOptionsAsync(GetAudioEncoderConfigurationOptionsRequest request) {
            this.GetAudioEncoderConfigurationOptionsAsync(request, null);
        }
        
        /// <summary>
        /// Builds the three audio encoder delegates once, then starts the call through InvokeAsync.
        /// </summary>
        public void GetAudioEncoderConfigurationOptionsAsync(GetAudioEncoderConfigurationOptionsRequest request, object userState) {
            if ((this.onBeginGetAudioEncoderConfigurationOptionsDelegate == null)) {
                this.onBeginGetAudioEncoderConfigurationOptionsDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginGetAudioEncoderConfigurationOptions);
            }
            if ((this.onEndGetAudioEncoderConfigurationOptionsDelegate == null)) {
                this.onEndGetAudioEncoderConfigurationOptionsDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndGetAudioEncoderConfigurationOptions);
            }
            if ((this.onGetAudioEncoderConfigurationOptionsCompletedDelegate == null)) {
                this.onGetAudioEncoderConfigurationOptionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAudioEncoderConfigurationOptionsCompleted);
            }
            base.InvokeAsync(this.onBeginGetAudioEncoderConfigurationOptionsDelegate, new object[] {
                        request}, this.onEndGetAudioEncoderConfigurationOptionsDelegate, this.onGetAudioEncoderConfigurationOptionsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call for metadata configuration options, forwarded unchanged.
        /// </summary>
        public GetMetadataConfigurationOptionsResponse GetMetadataConfigurationOptions(GetMetadataConfigurationOptionsRequest request) {
            return base.Channel.GetMetadataConfigurationOptions(request);
        }
        
        /// <summary>
        /// Begin half of the metadata options pair, hidden from normal editor listings by the
        /// Advanced attribute.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMetadataConfigurationOptions(GetMetadataConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMetadataConfigurationOptions(request, callback, asyncState);
        }
        
        /// <summary>
        /// End half of the metadata options pair. Any failure of the call is thrown here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetMetadataConfigurationOptionsResponse EndGetMetadataConfigurationOptions(System.IAsyncResult result) {
            return base.Channel.EndGetMetadataConfigurationOptions(result);
        }
        
        /// <summary>
        /// Same unpacking as the other OnBegin adapters: the request sits at index 0 of inValues.
        /// </summary>
        private System.IAsyncResult OnBeginGetMetadataConfigurationOptions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetMetadataConfigurationOptionsRequest request = ((GetMetadataConfigurationOptionsRequest)(inValues[0]));
            return this.BeginGetMetadataConfigurationOptions(request, callback, asyncState);
        }
        
        /// <summary>
        /// Same packing as the other OnEnd adapters: a single-element array holding the metadata
        /// options response.
        /// </summary>
        private object[] OnEndGetMetadataConfigurationOptions(System.IAsyncResult result) {
            GetMetadataConfigurationOptionsResponse retVal = this.EndGetMetadataConfigurationOptions(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetMetadataConfigurationOptionsCompleted with the error and cancel state copied
        /// from the base class's arguments.
        /// </summary>
        private void OnGetMetadataConfigurationOptionsCompleted(object state) {
            if ((this.GetMetadataConfigurationOptionsCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetMetadataConfigurationOptionsCompleted(this, new GetMetadataConfigurationOptionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetMetadataConfigurationOptionsAsync(GetMetadataConfigurationOptionsRequest request) {
            this.GetMetadataConfigurationOptionsAsync(request, null);
        }
        
        /// <summary>
        /// Delegate fields are checked for null one by one, so each is created on the first call
        /// even if the others already exist.
        /// </summary>
        public void GetMetadataConfigurationOptionsAsync(GetMetadataConfigurationOptionsRequest request, object userState) {
            if ((this.onBeginGetMetadataConfigurationOptionsDelegate == null)) {
                this.onBeginGetMetadataConfigurationOptionsDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginGetMetadataConfigurationOptions);
            }
            if ((this.onEndGetMetadataConfigurationOptionsDelegate == null)) {
                this.onEndGetMetadataConfigurationOptionsDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndGetMetadataConfigurationOptions);
            }
            if ((this.onGetMetadataConfigurationOptionsCompletedDelegate == null)) {
                this.onGetMetadataConfigurationOptionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMetadataConfigurationOptionsCompleted);
            }
            base.InvokeAsync(this.onBeginGetMetadataConfigurationOptionsDelegate, new object[] {
                        request}, this.onEndGetMetadataConfigurationOptionsDelegate, this.onGetMetadataConfigurationOptionsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call for audio output configuration options.
        /// </summary>
        public GetAudioOutputConfigurationOptionsResponse GetAudioOutputConfigurationOptions(GetAudioOutputConfigurationOptionsRequest request) {
            return base.Channel.GetAudioOutputConfigurationOptions(request);
        }
        
        /// <summary>
        /// Starts the audio output options call without blocking.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAudioOutputConfigurationOptions(GetAudioOutputConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioOutputConfigurationOptions(request, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the audio output options call and returns its response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetAudioOutputConfigurationOptionsResponse EndGetAudioOutputConfigurationOptions(System.IAsyncResult result) {
            return base.Channel.EndGetAudioOutputConfigurationOptions(result);
        }
        
        /// <summary>
        /// Begin adapter for the audio output options Async path.
        /// </summary>
        private System.IAsyncResult OnBeginGetAudioOutputConfigurationOptions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetAudioOutputConfigurationOptionsRequest request = ((GetAudioOutputConfigurationOptionsRequest)(inValues[0]));
            return this.BeginGetAudioOutputConfigurationOptions(request, callback, asyncState);
        }
        
        /// <summary>
        /// End adapter for the audio output options Async path. Its array feeds e.Results.
        /// </summary>
        private object[] OnEndGetAudioOutputConfigurationOptions(System.IAsyncResult result) {
            GetAudioOutputConfigurationOptionsResponse retVal = this.EndGetAudioOutputConfigurationOptions(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Without a handler on GetAudioOutputConfigurationOptionsCompleted, the response and any
        /// error from an Async call are discarded here.
        /// </summary>
        private void OnGetAudioOutputConfigurationOptionsCompleted(object state) {
            if ((this.GetAudioOutputConfigurationOptionsCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAudioOutputConfigurationOptionsCompleted(this, new GetAudioOutputConfigurationOptionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAudioOutputConfigurationOptionsAsync(GetAudioOutputConfigurationOptionsRequest request) {
            this.GetAudioOutputConfigurationOptionsAsync(request, null);
        }
        
        /// <summary>
        /// Starts the audio output options call through InvokeAsync, reusing cached delegates after
        /// the first call.
        /// </summary>
        public void GetAudioOutputConfigurationOptionsAsync(GetAudioOutputConfigurationOptionsRequest request, object userState) {
            if ((this.onBeginGetAudioOutputConfigurationOptionsDelegate == null)) {
                this.onBeginGetAudioOutputConfigurationOptionsDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginGetAudioOutputConfigurationOptions);
            }
            if ((this.onEndGetAudioOutputConfigurationOptionsDelegate == null)) {
                this.onEndGetAudioOutputConfigurationOptionsDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndGetAudioOutputConfigurationOptions);
            }
            if ((this.onGetAudioOutputConfigurationOptionsCompletedDelegate == null)) {
                this.onGetAudioOutputConfigurationOptionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAudioOutputConfigurationOptionsCompleted);
            }
            base.InvokeAsync(this.onBeginGetAudioOutputConfigurationOptionsDelegate, new object[] {
                        request}, this.onEndGetAudioOutputConfigurationOptionsDelegate, this.onGetAudioOutputConfigurationOptionsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call for audio decoder configuration options, forwarded unchanged.
        /// </summary>
        public GetAudioDecoderConfigurationOptionsResponse GetAudioDecoderConfigurationOptions(GetAudioDecoderConfigurationOptionsRequest request) {
            return base.Channel.GetAudioDecoderConfigurationOptions(request);
        }
        
        /// <summary>
        /// Begin half of the audio decoder options pair.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAudioDecoderConfigurationOptions(GetAudioDecoderConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioDecoderConfigurationOptions(request, callback, asyncState);
        }
        
        /// <summary>
        /// End half of the audio decoder options pair. Pass it the result returned by the matching
        /// Begin call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetAudioDecoderConfigurationOptionsResponse EndGetAudioDecoderConfigurationOptions(System.IAsyncResult result) {
            return base.Channel.EndGetAudioDecoderConfigurationOptions(result);
        }
        
        /// <summary>
        /// Unpacks the audio decoder options request from index 0.
        /// </summary>
        private System.IAsyncResult OnBeginGetAudioDecoderConfigurationOptions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetAudioDecoderConfigurationOptionsRequest request = ((GetAudioDecoderConfigurationOptionsRequest)(inValues[0]));
            return this.BeginGetAudioDecoderConfigurationOptions(request, callback, asyncState);
        }
        
        /// <summary>
        /// Packs the audio decoder options response at index 0.
        /// </summary>
        private object[] OnEndGetAudioDecoderConfigurationOptions(System.IAsyncResult result) {
            GetAudioDecoderConfigurationOptionsResponse retVal = this.EndGetAudioDecoderConfigurationOptions(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetAudioDecoderConfigurationOptionsCompleted only when a handler is attached.
        /// </summary>
        private void OnGetAudioDecoderConfigurationOptionsCompleted(object state) {
            if ((this.GetAudioDecoderConfigurationOptionsCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAudioDecoderConfigurationOptionsCompleted(this, new GetAudioDecoderConfigurationOptionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAudioDecoderConfigurationOptionsAsync(GetAudioDecoderConfigurationOptionsRequest request) {
            this.GetAudioDecoderConfigurationOptionsAsync(request, null);
        }
        
        /// <summary>
        /// Event-based audio decoder options call. It returns immediately and reports only through
        /// the Completed event.
        /// </summary>
        public void GetAudioDecoderConfigurationOptionsAsync(GetAudioDecoderConfigurationOptionsRequest request, object userState) {
            if ((this.onBeginGetAudioDecoderConfigurationOptionsDelegate == null)) {
                this.onBeginGetAudioDecoderConfigurationOptionsDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginGetAudioDecoderConfigurationOptions);
            }
            if ((this.onEndGetAudioDecoderConfigurationOptionsDelegate == null)) {
                this.onEndGetAudioDecoderConfigurationOptionsDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndGetAudioDecoderConfigurationOptions);
            }
            if ((this.onGetAudioDecoderConfigurationOptionsCompletedDelegate == null)) {
                this.onGetAudioDecoderConfigurationOptionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAudioDecoderConfigurationOptionsCompleted);
            }
            base.InvokeAsync(this.onBeginGetAudioDecoderConfigurationOptionsDelegate, new object[] {
                        request}, this.onEndGetAudioDecoderConfigurationOptionsDelegate, this.onGetAudioDecoderConfigurationOptionsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking pass-through for GetGuaranteedNumberOfVideoEncoderInstances. The response
        /// object comes back exactly as the channel returns it.
        /// </summary>
        public GetGuaranteedNumberOfVideoEncoderInstancesResponse GetGuaranteedNumberOfVideoEncoderInstances(GetGuaranteedNumberOfVideoEncoderInstancesRequest request) {
            return base.Channel.GetGuaranteedNumberOfVideoEncoderInstances(request);
        }
        
        /// <summary>
        /// Begin half of the GetGuaranteedNumberOfVideoEncoderInstances pair.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetGuaranteedNumberOfVideoEncoderInstances(GetGuaranteedNumberOfVideoEncoderInstancesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetGuaranteedNumberOfVideoEncoderInstances(request, callback, asyncState);
        }
        
        /// <summary>
        /// End half of the GetGuaranteedNumberOfVideoEncoderInstances pair. It throws the call's
        /// error if the call failed.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetGuaranteedNumberOfVideoEncoderInstancesResponse EndGetGuaranteedNumberOfVideoEncoderInstances(System.IAsyncResult result) {
            return base.Channel.EndGetGuaranteedNumberOfVideoEncoderInstances(result);
        }
        
        /// <summary>
        /// Casts slot 0 of inValues to the GetGuaranteedNumberOfVideoEncoderInstances request type.
        /// </summary>
        private System.IAsyncResult OnBeginGetGuaranteedNumberOfVideoEncoderInstances(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetGuaranteedNumberOfVideoEncoderInstancesRequest request = ((GetGuaranteedNumberOfVideoEncoderInstancesRequest)(inValues[0]));
            return this.BeginGetGuaranteedNumberOfVideoEncoderInstances(request, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the response in a one-element array for the Completed event arguments.
        /// </summary>
        private object[] OnEndGetGuaranteedNumberOfVideoEncoderInstances(System.IAsyncResult result) {
            GetGuaranteedNumberOfVideoEncoderInstancesResponse retVal = this.EndGetGuaranteedNumberOfVideoEncoderInstances(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Forwards results, error, cancel flag and user state to the
        /// GetGuaranteedNumberOfVideoEncoderInstancesCompleted handlers.
        /// </summary>
        private void OnGetGuaranteedNumberOfVideoEncoderInstancesCompleted(object state) {
            if ((this.GetGuaranteedNumberOfVideoEncoderInstancesCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetGuaranteedNumberOfVideoEncoderInstancesCompleted(this, new GetGuaranteedNumberOfVideoEncoderInstancesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetGuaranteedNumberOfVideoEncoderInstancesAsync(GetGuaranteedNumberOfVideoEncoderInstancesRequest request) {
            this.GetGuaranteedNumberOfVideoEncoderInstancesAsync(request, null);
        }
        
        /// <summary>
        /// Creates this operation's delegates on first use, then starts it through InvokeAsync with
        /// the request at index 0.
        /// </summary>
        public void GetGuaranteedNumberOfVideoEncoderInstancesAsync(GetGuaranteedNumberOfVideoEncoderInstancesRequest request, object userState) {
            if ((this.onBeginGetGuaranteedNumberOfVideoEncoderInstancesDelegate == null)) {
                this.onBeginGetGuaranteedNumberOfVideoEncoderInstancesDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginGetGuaranteedNumberOfVideoEncoderInstances);
            }
            if ((this.onEndGetGuaranteedNumberOfVideoEncoderInstancesDelegate == null)) {
                this.onEndGetGuaranteedNumberOfVideoEncoderInstancesDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndGetGuaranteedNumberOfVideoEncoderInstances);
            }
            if ((this.onGetGuaranteedNumberOfVideoEncoderInstancesCompletedDelegate == null)) {
                this.onGetGuaranteedNumberOfVideoEncoderInstancesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetGuaranteedNumberOfVideoEncoderInstancesCompleted);
            }
            base.InvokeAsync(this.onBeginGetGuaranteedNumberOfVideoEncoderInstancesDelegate, new object[] {
                        request}, this.onEndGetGuaranteedNumberOfVideoEncoderInstancesDelegate, this.onGetGuaranteedNumberOfVideoEncoderInstancesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking GetStreamUri call. Request and response pass through unchanged, so whatever the
        /// response carries comes straight from the service.
        /// </summary>
        public GetStreamUriResponse GetStreamUri(GetStreamUriRequest request) {
            return base.Channel.GetStreamUri(request);
        }
        
        /// <summary>
        /// Begin half of GetStreamUri. The callback fires when the reply arrives or the call fails.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetStreamUri(GetStreamUriRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetStreamUri(request, callback, asyncState);
        }
        
        /// <summary>
        /// End half of GetStreamUri. It returns the response or throws the call's error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetStreamUriResponse EndGetStreamUri(System.IAsyncResult result) {
            return base.Channel.EndGetStreamUri(result);
        }
        
        /// <summary>
        /// Begin adapter for GetStreamUriAsync. The request sits at index 0 of inValues.
        /// </summary>
        private System.IAsyncResult OnBeginGetStreamUri(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetStreamUriRequest request = ((GetStreamUriRequest)(inValues[0]));
            return this.BeginGetStreamUri(request, callback, asyncState);
        }
        
        /// <summary>
        /// End adapter for GetStreamUriAsync. The response becomes the sole entry of e.Results.
        /// </summary>
        private object[] OnEndGetStreamUri(System.IAsyncResult result) {
            GetStreamUriResponse retVal = this.EndGetStreamUri(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds GetStreamUriCompletedEventArgs from the base class's arguments and raises
        /// GetStreamUriCompleted when a handler is attached.
        /// </summary>
        private void OnGetStreamUriCompleted(object state) {
            if ((this.GetStreamUriCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetStreamUriCompleted(this, new GetStreamUriCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload with null userState, forwarding to the two-argument GetStreamUriAsync.
        /// </summary>
        public void GetStreamUriAsync(GetStreamUriRequest request) {
            this.GetStreamUriAsync(request, null);
        }
        
        /// <summary>
        /// Event-based GetStreamUri. Overlapping calls each run independently and can be told apart
        /// only by the userState each passes.
        /// </summary>
        public void GetStreamUriAsync(GetStreamUriRequest request, object userState) {
            // The three GetStreamUri delegates are created lazily and cached in instance fields,
            // like those of every other operation here.
            if ((this.onBeginGetStreamUriDelegate == null)) {
                this.onBeginGetStreamUriDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginGetStreamUri);
            }
            if ((this.onEndGetStreamUriDelegate == null)) {
                this.onEndGetStreamUriDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndGetStreamUri);
            }
            if ((this.onGetStreamUriCompletedDelegate == null)) {
                this.onGetStreamUriCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetStreamUriCompleted);
            }
            // Hands the cached GetStreamUri delegates and the one-element input array to
            // InvokeAsync, which drives Begin, End and the posted completion callback.
            base.InvokeAsync(this.onBeginGetStreamUriDelegate, new object[] {
                        request}, this.onEndGetStreamUriDelegate, this.onGetStreamUriCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking StartMulticastStreaming call. It returns the channel's response object as is,
        /// and channel errors propagate to the caller.
        /// </summary>
        public StartMulticastStreamingResponse StartMulticastStreaming(StartMulticastStreamingRequest request) {
            return base.Channel.StartMulticastStreaming(request);
        }
        
        /// <summary>
        /// Begin half of StartMulticastStreaming. It returns the channel's IAsyncResult carrying
        /// the given asyncState.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginStartMulticastStreaming(StartMulticastStreamingRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginStartMulticastStreaming(request, callback, asyncState);
        }
        
        /// <summary>
        /// End half of StartMulticastStreaming. It takes the IAsyncResult from
        /// BeginStartMulticastStreaming and returns the response or throws the call's error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StartMulticastStreamingResponse EndStartMulticastStreaming(System.IAsyncResult result) {
            return base.Channel.EndStartMulticastStreaming(result);
        }
    }
}
