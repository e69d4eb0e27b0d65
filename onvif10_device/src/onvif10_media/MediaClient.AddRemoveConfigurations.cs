/*
 * Wraps the add and remove operations of the Media service contract behind blocking methods that
 * send through base.Channel, Begin/End pairs that forward the IAsyncResult pattern to the channel,
 * and event-based XxxAsync methods. The event path runs in a fixed chain. XxxAsync lazily stores
 * three delegates in fields of the class and hands them to ClientBase.InvokeAsync. InvokeAsync
 * calls OnBeginXxx, then OnEndXxx once the reply is in, then posts OnXxxCompleted to the
 * synchronization context captured when XxxAsync was called. Request and response objects pass
 * through as given; the only repacking is into the one-element object arrays that carry the
 * request in and the response out. All operations share the one channel owned by the ClientBase.
 */
namespace onvif10_media {
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;

    public partial class MediaClient : System.ServiceModel.ClientBase<Media>, Media {
        
        /// <summary>
        /// Starts the add-video-source call and returns before any reply; the outcome reaches
        /// callers only through the Completed event. userState is not read here; it travels through
        /// InvokeAsync and comes back as UserState on the event args, so a handler can match
        /// replies to calls when several are outstanding.
        /// </summary>
        public void AddVideoSourceConfigurationAsync(AddVideoSourceConfigurationRequest request, object userState) {
            // Each delegate field is set on the first call only and reused afterwards, so the
            // three bindings to this operation's handlers are built once per client instance.
            if ((this.onBeginAddVideoSourceConfigurationDelegate == null)) {
                this.onBeginAddVideoSourceConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginAddVideoSourceConfiguration);
            }
            if ((this.onEndAddVideoSourceConfigurationDelegate == null)) {
                this.onEndAddVideoSourceConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndAddVideoSourceConfiguration);
            }
            // The completion is a SendOrPostCallback because InvokeAsync posts it through the
            // synchronization context captured when this method ran; with a UI context the handler
            // runs on that UI thread.
            if ((this.onAddVideoSourceConfigurationCompletedDelegate == null)) {
                this.onAddVideoSourceConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddVideoSourceConfigurationCompleted);
            }
            // Argument order matters: begin delegate, input array, end delegate, completion
            // callback, state. The request is the array's only element.
            base.InvokeAsync(this.onBeginAddVideoSourceConfigurationDelegate, new object[] {
                        request}, this.onEndAddVideoSourceConfigurationDelegate, this.onAddVideoSourceConfigurationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the remove request over base.Channel and blocks until the reply arrives; nothing
        /// is caught here, so a SOAP fault reaches the caller as a FaultException and an expired
        /// timeout as a TimeoutException.
        /// </summary>
        public RemoveVideoSourceConfigurationResponse RemoveVideoSourceConfiguration(RemoveVideoSourceConfigurationRequest request) {
            return base.Channel.RemoveVideoSourceConfiguration(request);
        }
        
        /// <summary>
        /// The Advanced setting only hides this method from IntelliSense by default; it stays
        /// public and callable next to the event-based RemoveVideoSourceConfigurationAsync.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRemoveVideoSourceConfiguration(RemoveVideoSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            // callback and asyncState pass to the channel unchanged; the returned IAsyncResult is
            // what EndRemoveVideoSourceConfiguration needs to obtain the response.
            return base.Channel.BeginRemoveVideoSourceConfiguration(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RemoveVideoSourceConfigurationResponse EndRemoveVideoSourceConfiguration(System.IAsyncResult result) {
            // Waits if the call is still running, then returns the typed response; a fault or
            // transport error from the call is thrown here, not by the Begin method.
            return base.Channel.EndRemoveVideoSourceConfiguration(result);
        }
        
        /// <summary>
        /// Adapts InvokeAsync's untyped begin signature to the typed Begin method; the callback and
        /// asyncState here come from InvokeAsync's own bookkeeping, not from the caller of
        /// RemoveVideoSourceConfigurationAsync.
        /// </summary>
        private System.IAsyncResult OnBeginRemoveVideoSourceConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // RemoveVideoSourceConfigurationAsync builds a one-element array holding the typed
            // request, so this cast matches; an array of another shape would throw before any
            // message is sent.
            RemoveVideoSourceConfigurationRequest request = ((RemoveVideoSourceConfigurationRequest)(inValues[0]));
            return this.BeginRemoveVideoSourceConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// Called once the reply is in; if EndRemoveVideoSourceConfiguration throws, InvokeAsync
        /// reports the exception as Error and no Results are produced.
        /// </summary>
        private object[] OnEndRemoveVideoSourceConfiguration(System.IAsyncResult result) {
            RemoveVideoSourceConfigurationResponse retVal = this.EndRemoveVideoSourceConfiguration(result);
            // The array becomes e.Results in the completion state, which
            // OnRemoveVideoSourceConfigurationCompleted hands on.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the captured synchronization context, with state set to the
        /// InvokeAsyncCompletedEventArgs that InvokeAsync built for this call.
        /// </summary>
        private void OnRemoveVideoSourceConfigurationCompleted(object state) {
            // With no subscriber the outcome, any Error included, is dropped without trace; a
            // handler has to be attached by the time the call completes to see it.
            if ((this.RemoveVideoSourceConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                // Copies Results, Error, Cancelled and UserState into the operation's own args
                // type and raises the event with this client as sender.
                this.RemoveVideoSourceConfigurationCompleted(this, new RemoveVideoSourceConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Passes a null userState, which is enough when at most one remove-video-source call is
        /// pending or the handler does not need to tell calls apart.
        /// </summary>
        public void RemoveVideoSourceConfigurationAsync(RemoveVideoSourceConfigurationRequest request) {
            this.RemoveVideoSourceConfigurationAsync(request, null);
        }
        
        /// <summary>
        /// Same lazy setup and InvokeAsync call as the add-video-source method, but every delegate
        /// points at the remove-video-source handlers; a begin delegate bound to another operation
        /// would cast this request to the wrong type and fail.
        /// </summary>
        public void RemoveVideoSourceConfigurationAsync(RemoveVideoSourceConfigurationRequest request, object userState) {
            if ((this.onBeginRemoveVideoSourceConfigurationDelegate == null)) {
                this.onBeginRemoveVideoSourceConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginRemoveVideoSourceConfiguration);
            }
            if ((this.onEndRemoveVideoSourceConfigurationDelegate == null)) {
                this.onEndRemoveVideoSourceConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndRemoveVideoSourceConfiguration);
            }
            if ((this.onRemoveVideoSourceConfigurationCompletedDelegate == null)) {
                this.onRemoveVideoSourceConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveVideoSourceConfigurationCompleted);
            }
            // A fresh input array per call keeps concurrent calls from sharing input state, while
            // the three delegates are shared.
            base.InvokeAsync(this.onBeginRemoveVideoSourceConfigurationDelegate, new object[] {
                        request}, this.onEndRemoveVideoSourceConfigurationDelegate, this.onRemoveVideoSourceConfigurationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks the calling thread for the full round trip of the add-audio-encoder request; on a
        /// UI thread AddAudioEncoderConfigurationAsync keeps the thread free instead.
        /// </summary>
        public AddAudioEncoderConfigurationResponse AddAudioEncoderConfiguration(AddAudioEncoderConfigurationRequest request) {
            return base.Channel.AddAudioEncoderConfiguration(request);
        }
        
        /// <summary>
        /// This Begin and the matching End form the raw IAsyncResult pair that the private OnBegin
        /// and OnEnd adapters below build on; callers may also use the pair directly.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddAudioEncoderConfiguration(AddAudioEncoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            // With a null callback the caller has to wait on or poll the returned IAsyncResult
            // before calling EndAddAudioEncoderConfiguration.
            return base.Channel.BeginAddAudioEncoderConfiguration(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public AddAudioEncoderConfigurationResponse EndAddAudioEncoderConfiguration(System.IAsyncResult result) {
            // Returns the typed response, so users of the Begin/End pair need no cast, unlike the
            // object array the adapter below produces.
            return base.Channel.EndAddAudioEncoderConfiguration(result);
        }
        
        /// <summary>
        /// InvokeAsync calls this before AddAudioEncoderConfigurationAsync returns, which is when
        /// the request is handed to the channel.
        /// </summary>
        private System.IAsyncResult OnBeginAddAudioEncoderConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AddAudioEncoderConfigurationRequest request = ((AddAudioEncoderConfigurationRequest)(inValues[0]));
            return this.BeginAddAudioEncoderConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndAddAudioEncoderConfiguration(System.IAsyncResult result) {
            // The only point where the response is read on the event-based path; what this returns
            // is all the Completed handler receives besides Error, Cancelled and UserState.
            AddAudioEncoderConfigurationResponse retVal = this.EndAddAudioEncoderConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Handlers run on the context the completion was posted to, so with a UI context they may
        /// update controls without marshalling.
        /// </summary>
        private void OnAddAudioEncoderConfigurationCompleted(object state) {
            if ((this.AddAudioEncoderConfigurationCompleted != null)) {
                // The cast holds because InvokeAsync posts an InvokeAsyncCompletedEventArgs as the
                // state of every completion it raises.
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.AddAudioEncoderConfigurationCompleted(this, new AddAudioEncoderConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Forwards with userState null; completions from this overload cannot be told apart by
        /// their state.
        /// </summary>
        public void AddAudioEncoderConfigurationAsync(AddAudioEncoderConfigurationRequest request) {
            this.AddAudioEncoderConfigurationAsync(request, null);
        }
        
        /// <summary>
        /// Each operation keeps its own three delegate fields, so calls to different operations on
        /// one client can be in flight at once without sharing handlers.
        /// </summary>
        public void AddAudioEncoderConfigurationAsync(AddAudioEncoderConfigurationRequest request, object userState) {
            if ((this.onBeginAddAudioEncoderConfigurationDelegate == null)) {
                this.onBeginAddAudioEncoderConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginAddAudioEncoderConfiguration);
            }
            if ((this.onEndAddAudioEncoderConfigurationDelegate == null)) {
                this.onEndAddAudioEncoderConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndAddAudioEncoderConfiguration);
            }
            if ((this.onAddAudioEncoderConfigurationCompletedDelegate == null)) {
                this.onAddAudioEncoderConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddAudioEncoderConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginAddAudioEncoderConfigurationDelegate, new object[] {
                        request}, this.onEndAddAudioEncoderConfigurationDelegate, this.onAddAudioEncoderConfigurationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking remove of an audio encoder configuration; the response object is returned as
        /// received, with no check of its content.
        /// </summary>
        public RemoveAudioEncoderConfigurationResponse RemoveAudioEncoderConfiguration(RemoveAudioEncoderConfigurationRequest request) {
            return base.Channel.RemoveAudioEncoderConfiguration(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRemoveAudioEncoderConfiguration(RemoveAudioEncoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            // Stores nothing on the client; everything the End call needs travels in the returned
            // IAsyncResult.
            return base.Channel.BeginRemoveAudioEncoderConfiguration(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RemoveAudioEncoderConfigurationResponse EndRemoveAudioEncoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndRemoveAudioEncoderConfiguration(result);
        }
        
        /// <summary>
        /// Only inValues[0] is read; the array built by RemoveAudioEncoderConfigurationAsync holds
        /// nothing else.
        /// </summary>
        private System.IAsyncResult OnBeginRemoveAudioEncoderConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoveAudioEncoderConfigurationRequest request = ((RemoveAudioEncoderConfigurationRequest)(inValues[0]));
            return this.BeginRemoveAudioEncoderConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// The array return matches EndOperationDelegate, which returns object[] so one delegate
        /// type fits operations with any number of outputs; here there is exactly one.
        /// </summary>
        private object[] OnEndRemoveAudioEncoderConfiguration(System.IAsyncResult result) {
            RemoveAudioEncoderConfigurationResponse retVal = this.EndRemoveAudioEncoderConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRemoveAudioEncoderConfigurationCompleted(object state) {
            // The null check matters: invoking an event with no subscribers would throw
            // NullReferenceException on the completion thread.
            if ((this.RemoveAudioEncoderConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.RemoveAudioEncoderConfigurationCompleted(this, new RemoveAudioEncoderConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void RemoveAudioEncoderConfigurationAsync(RemoveAudioEncoderConfigurationRequest request) {
            this.RemoveAudioEncoderConfigurationAsync(request, null);
        }
        
        /// <summary>
        /// Starting several removals in a row is allowed; each call gets its own array and its own
        /// completion, all reported through the same RemoveAudioEncoderConfigurationCompleted
        /// event.
        /// </summary>
        public void RemoveAudioEncoderConfigurationAsync(RemoveAudioEncoderConfigurationRequest request, object userState) {
            if ((this.onBeginRemoveAudioEncoderConfigurationDelegate == null)) {
                this.onBeginRemoveAudioEncoderConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginRemoveAudioEncoderConfiguration);
            }
            if ((this.onEndRemoveAudioEncoderConfigurationDelegate == null)) {
                this.onEndRemoveAudioEncoderConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndRemoveAudioEncoderConfiguration);
            }
            if ((this.onRemoveAudioEncoderConfigurationCompletedDelegate == null)) {
                this.onRemoveAudioEncoderConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveAudioEncoderConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginRemoveAudioEncoderConfigurationDelegate, new object[] {
                        request}, this.onEndRemoveAudioEncoderConfigurationDelegate, this.onRemoveAudioEncoderConfigurationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sync add of an audio source configuration; base.Channel also opens the client on first
        /// use if Open was not called, so the first call of any operation may take longer.
        /// </summary>
        public AddAudioSourceConfigurationResponse AddAudioSourceConfiguration(AddAudioSourceConfigurationRequest request) {
            return base.Channel.AddAudioSourceConfiguration(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddAudioSourceConfiguration(AddAudioSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddAudioSourceConfiguration(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public AddAudioSourceConfigurationResponse EndAddAudioSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndAddAudioSourceConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginAddAudioSourceConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The cast ties this adapter to the array layout used by
            // AddAudioSourceConfigurationAsync; a change to how that method packs its arguments
            // has to be matched here.
            AddAudioSourceConfigurationRequest request = ((AddAudioSourceConfigurationRequest)(inValues[0]));
            return this.BeginAddAudioSourceConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndAddAudioSourceConfiguration(System.IAsyncResult result) {
            AddAudioSourceConfigurationResponse retVal = this.EndAddAudioSourceConfiguration(result);
            // The response reference is wrapped as is; the same object ends up in the Completed
            // handler's args.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Reached once per call started through AddAudioSourceConfigurationAsync, whether the call
        /// succeeded or failed.
        /// </summary>
        private void OnAddAudioSourceConfigurationCompleted(object state) {
            if ((this.AddAudioSourceConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.AddAudioSourceConfigurationCompleted(this, new AddAudioSourceConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void AddAudioSourceConfigurationAsync(AddAudioSourceConfigurationRequest request) {
            this.AddAudioSourceConfigurationAsync(request, null);
        }
        
        /// <summary>
        /// userState can be any object, and comes back as UserState; distinct values per call let
        /// the handler match replies when several calls overlap.
        /// </summary>
        public void AddAudioSourceConfigurationAsync(AddAudioSourceConfigurationRequest request, object userState) {
            if ((this.onBeginAddAudioSourceConfigurationDelegate == null)) {
                this.onBeginAddAudioSourceConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginAddAudioSourceConfiguration);
            }
            if ((this.onEndAddAudioSourceConfigurationDelegate == null)) {
                this.onEndAddAudioSourceConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndAddAudioSourceConfiguration);
            }
            if ((this.onAddAudioSourceConfigurationCompletedDelegate == null)) {
                this.onAddAudioSourceConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddAudioSourceConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginAddAudioSourceConfigurationDelegate, new object[] {
                        request}, this.onEndAddAudioSourceConfigurationDelegate, this.onAddAudioSourceConfigurationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// When this returns without throwing, the reply has been received and deserialized into
        /// the response type.
        /// </summary>
        public RemoveAudioSourceConfigurationResponse RemoveAudioSourceConfiguration(RemoveAudioSourceConfigurationRequest request) {
            return base.Channel.RemoveAudioSourceConfiguration(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRemoveAudioSourceConfiguration(RemoveAudioSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemoveAudioSourceConfiguration(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RemoveAudioSourceConfigurationResponse EndRemoveAudioSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndRemoveAudioSourceConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginRemoveAudioSourceConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // InvokeAsync deals only in object arrays, so this adapter must cast its input back to
            // the typed request.
            RemoveAudioSourceConfigurationRequest request = ((RemoveAudioSourceConfigurationRequest)(inValues[0]));
            return this.BeginRemoveAudioSourceConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndRemoveAudioSourceConfiguration(System.IAsyncResult result) {
            // End is called through this client's own public method, so one code path serves both
            // the event-based and the Begin/End callers.
            RemoveAudioSourceConfigurationResponse retVal = this.EndRemoveAudioSourceConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// state is typed object because SendOrPostCallback takes a single object argument; the
        /// real args are cast below.
        /// </summary>
        private void OnRemoveAudioSourceConfigurationCompleted(object state) {
            if ((this.RemoveAudioSourceConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.RemoveAudioSourceConfigurationCompleted(this, new RemoveAudioSourceConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void RemoveAudioSourceConfigurationAsync(RemoveAudioSourceConfigurationRequest request) {
            this.RemoveAudioSourceConfigurationAsync(request, null);
        }
        
        /// <summary>
        /// Nothing here waits on the network; control returns as soon as InvokeAsync has started
        /// the call.
        /// </summary>
        public void RemoveAudioSourceConfigurationAsync(RemoveAudioSourceConfigurationRequest request, object userState) {
            if ((this.onBeginRemoveAudioSourceConfigurationDelegate == null)) {
                this.onBeginRemoveAudioSourceConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginRemoveAudioSourceConfiguration);
            }
            if ((this.onEndRemoveAudioSourceConfigurationDelegate == null)) {
                this.onEndRemoveAudioSourceConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndRemoveAudioSourceConfiguration);
            }
            if ((this.onRemoveAudioSourceConfigurationCompletedDelegate == null)) {
                this.onRemoveAudioSourceConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveAudioSourceConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginRemoveAudioSourceConfigurationDelegate, new object[] {
                        request}, this.onEndRemoveAudioSourceConfigurationDelegate, this.onRemoveAudioSourceConfigurationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sync add of a PTZ configuration; a transport error can leave the shared channel faulted,
        /// after which later calls on this client fail as well.
        /// </summary>
        public AddPTZConfigurationResponse AddPTZConfiguration(AddPTZConfigurationRequest request) {
            return base.Channel.AddPTZConfiguration(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddPTZConfiguration(AddPTZConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddPTZConfiguration(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public AddPTZConfigurationResponse EndAddPTZConfiguration(System.IAsyncResult result) {
            return base.Channel.EndAddPTZConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginAddPTZConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AddPTZConfigurationRequest request = ((AddPTZConfigurationRequest)(inValues[0]));
            return this.BeginAddPTZConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// This operation has a single output, so the response sits at index 0 of the results
        /// array.
        /// </summary>
        private object[] OnEndAddPTZConfiguration(System.IAsyncResult result) {
            AddPTZConfigurationResponse retVal = this.EndAddPTZConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddPTZConfigurationCompleted(object state) {
            if ((this.AddPTZConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                // Wraps the generic completion data in AddPTZConfigurationCompletedEventArgs so
                // the handler receives the operation's own args type.
                this.AddPTZConfigurationCompleted(this, new AddPTZConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Calls the two-argument overload with null state; both overloads end in the same
        /// InvokeAsync call.
        /// </summary>
        public void AddPTZConfigurationAsync(AddPTZConfigurationRequest request) {
            this.AddPTZConfigurationAsync(request, null);
        }
        
        public void AddPTZConfigurationAsync(AddPTZConfigurationRequest request, object userState) {
            if ((this.onBeginAddPTZConfigurationDelegate == null)) {
                this.onBeginAddPTZConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginAddPTZConfiguration);
            }
            if ((this.onEndAddPTZConfigurationDelegate == null)) {
                this.onEndAddPTZConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndAddPTZConfiguration);
            }
            if ((this.onAddPTZConfigurationCompletedDelegate == null)) {
                this.onAddPTZConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddPTZConfigurationCompleted);
            }
            // InvokeAsync uses the three PTZ delegates in order: begin first, end after the reply,
            // completion last.
            base.InvokeAsync(this.onBeginAddPTZConfigurationDelegate, new object[] {
                        request}, this.onEndAddPTZConfigurationDelegate, this.onAddPTZConfigurationCompletedDelegate, userState);
        }
        
        public RemovePTZConfigurationResponse RemovePTZConfiguration(RemovePTZConfigurationRequest request) {
            return base.Channel.RemovePTZConfiguration(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRemovePTZConfiguration(RemovePTZConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemovePTZConfiguration(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RemovePTZConfigurationResponse EndRemovePTZConfiguration(System.IAsyncResult result) {
            return base.Channel.EndRemovePTZConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginRemovePTZConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemovePTZConfigurationRequest request = ((RemovePTZConfigurationRequest)(inValues[0]));
            return this.BeginRemovePTZConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndRemovePTZConfiguration(System.IAsyncResult result) {
            RemovePTZConfigurationResponse retVal = this.EndRemovePTZConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRemovePTZConfigurationCompleted(object state) {
            if ((this.RemovePTZConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.RemovePTZConfigurationCompleted(this, new RemovePTZConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void RemovePTZConfigurationAsync(RemovePTZConfigurationRequest request) {
            this.RemovePTZConfigurationAsync(request, null);
        }
        
        /// <summary>
        /// Runs the remove-PTZ call on the same client and channel as the blocking
        /// RemovePTZConfiguration; only the way the result is delivered differs.
        /// </summary>
        public void RemovePTZConfigurationAsync(RemovePTZConfigurationRequest request, object userState) {
            if ((this.onBeginRemovePTZConfigurationDelegate == null)) {
                this.onBeginRemovePTZConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginRemovePTZConfiguration);
            }
            if ((this.onEndRemovePTZConfigurationDelegate == null)) {
                this.onEndRemovePTZConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndRemovePTZConfiguration);
            }
            if ((this.onRemovePTZConfigurationCompletedDelegate == null)) {
                this.onRemovePTZConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemovePTZConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginRemovePTZConfigurationDelegate, new object[] {
                        request}, this.onEndRemovePTZConfigurationDelegate, this.onRemovePTZConfigurationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sync add of a video analytics configuration; the request object is sent as given, with
        /// no validation here.
        /// </summary>
        public AddVideoAnalyticsConfigurationResponse AddVideoAnalyticsConfiguration(AddVideoAnalyticsConfigurationRequest request) {
            return base.Channel.AddVideoAnalyticsConfiguration(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddVideoAnalyticsConfiguration(AddVideoAnalyticsConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddVideoAnalyticsConfiguration(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public AddVideoAnalyticsConfigurationResponse EndAddVideoAnalyticsConfiguration(System.IAsyncResult result) {
            return base.Channel.EndAddVideoAnalyticsConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginAddVideoAnalyticsConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AddVideoAnalyticsConfigurationRequest request = ((AddVideoAnalyticsConfigurationRequest)(inValues[0]));
            return this.BeginAddVideoAnalyticsConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndAddVideoAnalyticsConfiguration(System.IAsyncResult result) {
            AddVideoAnalyticsConfigurationResponse retVal = this.EndAddVideoAnalyticsConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// If the handler throws, the exception surfaces where the completion runs, not in
        /// AddVideoAnalyticsConfigurationAsync, which has long returned.
        /// </summary>
        private void OnAddVideoAnalyticsConfigurationCompleted(object state) {
            if ((this.AddVideoAnalyticsConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.AddVideoAnalyticsConfigurationCompleted(this, new AddVideoAnalyticsConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void AddVideoAnalyticsConfigurationAsync(AddVideoAnalyticsConfigurationRequest request) {
            this.AddVideoAnalyticsConfigurationAsync(request, null);
        }
        
        /// <summary>
        /// Returns at once; when the Completed event fires relative to other work on this thread
        /// depends on the synchronization context in use.
        /// </summary>
        public void AddVideoAnalyticsConfigurationAsync(AddVideoAnalyticsConfigurationRequest request, object userState) {
            if ((this.onBeginAddVideoAnalyticsConfigurationDelegate == null)) {
                this.onBeginAddVideoAnalyticsConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginAddVideoAnalyticsConfiguration);
            }
            if ((this.onEndAddVideoAnalyticsConfigurationDelegate == null)) {
                this.onEndAddVideoAnalyticsConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndAddVideoAnalyticsConfiguration);
            }
            if ((this.onAddVideoAnalyticsConfigurationCompletedDelegate == null)) {
                this.onAddVideoAnalyticsConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddVideoAnalyticsConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginAddVideoAnalyticsConfigurationDelegate, new object[] {
                        request}, this.onEndAddVideoAnalyticsConfigurationDelegate, this.onAddVideoAnalyticsConfigurationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns a response only on success; when the call throws there is no partial result.
        /// </summary>
        public RemoveVideoAnalyticsConfigurationResponse RemoveVideoAnalyticsConfiguration(RemoveVideoAnalyticsConfigurationRequest request) {
            return base.Channel.RemoveVideoAnalyticsConfiguration(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRemoveVideoAnalyticsConfiguration(RemoveVideoAnalyticsConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemoveVideoAnalyticsConfiguration(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RemoveVideoAnalyticsConfigurationResponse EndRemoveVideoAnalyticsConfiguration(System.IAsyncResult result) {
            return base.Channel.EndRemoveVideoAnalyticsConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginRemoveVideoAnalyticsConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoveVideoAnalyticsConfigurationRequest request = ((RemoveVideoAnalyticsConfigurationRequest)(inValues[0]));
            return this.BeginRemoveVideoAnalyticsConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndRemoveVideoAnalyticsConfiguration(System.IAsyncResult result) {
            // Passes through this client's public End method, so anything that method does applies
            // to the event-based path too.
            RemoveVideoAnalyticsConfigurationResponse retVal = this.EndRemoveVideoAnalyticsConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRemoveVideoAnalyticsConfigurationCompleted(object state) {
            if ((this.RemoveVideoAnalyticsConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.RemoveVideoAnalyticsConfigurationCompleted(this, new RemoveVideoAnalyticsConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void RemoveVideoAnalyticsConfigurationAsync(RemoveVideoAnalyticsConfigurationRequest request) {
            this.RemoveVideoAnalyticsConfigurationAsync(request, null);
        }
        
        /// <summary>
        /// The delegates are shared across calls while the input array is new each time, so no
        /// per-call data may be kept in the delegates.
        /// </summary>
        public void RemoveVideoAnalyticsConfigurationAsync(RemoveVideoAnalyticsConfigurationRequest request, object userState) {
            if ((this.onBeginRemoveVideoAnalyticsConfigurationDelegate == null)) {
                this.onBeginRemoveVideoAnalyticsConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.BeginOperationDelegate(this.OnBeginRemoveVideoAnalyticsConfiguration);
            }
            if ((this.onEndRemoveVideoAnalyticsConfigurationDelegate == null)) {
                this.onEndRemoveVideoAnalyticsConfigurationDelegate = new System.ServiceModel.ClientBase<Media>.EndOperationDelegate(this.OnEndRemoveVideoAnalyticsConfiguration);
            }
            if ((this.onRemoveVideoAnalyticsConfigurationCompletedDelegate == null)) {
                this.onRemoveVideoAnalyticsConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveVideoAnalyticsConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginRemoveVideoAnalyticsConfigurationDelegate, new object[] {
                        request}, this.onEndRemoveVideoAnalyticsConfigurationDelegate, this.onRemoveVideoAnalyticsConfigurationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sync add of a metadata configuration through base.Channel, blocking until the reply or
        /// an exception.
        /// </summary>
        public AddMetadataConfigurationResponse AddMetadataConfiguration(AddMetadataConfigurationRequest request) {
            return base.Channel.AddMetadataConfiguration(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddMetadataConfiguration(AddMetadataConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            // Hands callback and asyncState to the channel, which invokes the callback when the
            // reply is ready, on a thread it chooses.
            return base.Channel.BeginAddMetadataConfiguration(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public AddMetadataConfigurationResponse EndAddMetadataConfiguration(System.IAsyncResult result) {
            // Pairs with BeginAddMetadataConfiguration and yields the same response type as the
            // blocking AddMetadataConfiguration.
            return base.Channel.EndAddMetadataConfiguration(result);
        }
        
        /// <summary>
        /// Matches InvokeAsync's begin shape: unpacks the request from inValues[0] and starts the
        /// call through the public Begin method.
        /// </summary>
        private System.IAsyncResult OnBeginAddMetadataConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AddMetadataConfigurationRequest request = ((AddMetadataConfigurationRequest)(inValues[0]));
            return this.BeginAddMetadataConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// Matches InvokeAsync's end shape: collects the response and returns it as the single
        /// element of the results array.
        /// </summary>
        private object[] OnEndAddMetadataConfiguration(System.IAsyncResult result) {
            AddMetadataConfigurationResponse retVal = this.EndAddMetadataConfiguration(result);
            return new object[] {
                    retVal};
        }
    }
}
