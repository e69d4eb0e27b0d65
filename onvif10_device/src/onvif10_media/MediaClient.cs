/*
 * Wraps the remote media service operations as one client proxy and offers each operation in three
 * calling styles: a blocking call, a Begin/End pair that returns an IAsyncResult, and an XAsync
 * method that reports back through a Completed event. All three styles go through base.Channel,
 * the typed proxy that ClientBase builds for the Media contract. The event style chains four
 * private pieces per operation. XAsync caches three delegates in fields and hands them to
 * ClientBase.InvokeAsync. InvokeAsync calls OnBeginX with the packed request, then OnEndX to
 * unpack the response, then posts OnXCompleted, which raises the public event.
 */
namespace onvif10_media {
    using System;


    public partial class MediaClient : System.ServiceModel.ClientBase<Media>, Media {
        /// <summary>
        /// Each event carries the outcome of one XAsync call: the response in Results, a failure in
        /// Error, and the caller's token in UserState. A call completes with nothing delivered when
        /// no handler is attached at completion time, so subscribe before starting the call.
        /// </summary>
        public event EventHandler<GetCompatibleVideoSourceConfigurationsCompletedEventArgs> GetCompatibleVideoSourceConfigurationsCompleted;
        public event EventHandler<GetCompatibleAudioEncoderConfigurationsCompletedEventArgs> GetCompatibleAudioEncoderConfigurationsCompleted;
        public event EventHandler<GetCompatibleAudioSourceConfigurationsCompletedEventArgs> GetCompatibleAudioSourceConfigurationsCompleted;
        public event EventHandler<GetCompatibleVideoAnalyticsConfigurationsCompletedEventArgs> GetCompatibleVideoAnalyticsConfigurationsCompleted;
        public event EventHandler<GetCompatibleMetadataConfigurationsCompletedEventArgs> GetCompatibleMetadataConfigurationsCompleted;
        public event EventHandler<GetCompatibleAudioOutputConfigurationsCompletedEventArgs> GetCompatibleAudioOutputConfigurationsCompleted;
        public event EventHandler<GetCompatibleAudioDecoderConfigurationsCompletedEventArgs> GetCompatibleAudioDecoderConfigurationsCompleted;
        /// <summary>
        /// The Set events report write operations. Their arguments follow the same Results, Error,
        /// Cancelled and UserState shape as the Get events above them.
        /// </summary>
        public event EventHandler<SetVideoSourceConfigurationCompletedEventArgs> SetVideoSourceConfigurationCompleted;
        public event EventHandler<SetVideoEncoderConfigurationCompletedEventArgs> SetVideoEncoderConfigurationCompleted;
        public event EventHandler<SetAudioSourceConfigurationCompletedEventArgs> SetAudioSourceConfigurationCompleted;
        public event EventHandler<SetAudioEncoderConfigurationCompletedEventArgs> SetAudioEncoderConfigurationCompleted;
        public event EventHandler<SetVideoAnalyticsConfigurationCompletedEventArgs> SetVideoAnalyticsConfigurationCompleted;
        public event EventHandler<SetMetadataConfigurationCompletedEventArgs> SetMetadataConfigurationCompleted;
        public event EventHandler<SetAudioOutputConfigurationCompletedEventArgs> SetAudioOutputConfigurationCompleted;
        public event EventHandler<SetAudioDecoderConfigurationCompletedEventArgs> SetAudioDecoderConfigurationCompleted;
        public event EventHandler<GetVideoSourceConfigurationOptionsCompletedEventArgs> GetVideoSourceConfigurationOptionsCompleted;
        public event EventHandler<GetVideoEncoderConfigurationOptionsCompletedEventArgs> GetVideoEncoderConfigurationOptionsCompleted;
        public event EventHandler<GetAudioSourceConfigurationOptionsCompletedEventArgs> GetAudioSourceConfigurationOptionsCompleted;
        public event EventHandler<GetAudioEncoderConfigurationOptionsCompletedEventArgs> GetAudioEncoderConfigurationOptionsCompleted;
        public event EventHandler<GetMetadataConfigurationOptionsCompletedEventArgs> GetMetadataConfigurationOptionsCompleted;
        public event EventHandler<GetAudioOutputConfigurationOptionsCompletedEventArgs> GetAudioOutputConfigurationOptionsCompleted;
        public event EventHandler<GetAudioDecoderConfigurationOptionsCompletedEventArgs> GetAudioDecoderConfigurationOptionsCompleted;
        /// <summary>
        /// Every event type is specific to one operation, so a handler for one event never receives
        /// the completion of another operation.
        /// </summary>
        public event EventHandler<GetGuaranteedNumberOfVideoEncoderInstancesCompletedEventArgs> GetGuaranteedNumberOfVideoEncoderInstancesCompleted;
        public event EventHandler<GetStreamUriCompletedEventArgs> GetStreamUriCompleted;
        public event EventHandler<StartMulticastStreamingCompletedEventArgs> StartMulticastStreamingCompleted;
        public event EventHandler<StopMulticastStreamingCompletedEventArgs> StopMulticastStreamingCompleted;
        public event EventHandler<SetSynchronizationPointCompletedEventArgs> SetSynchronizationPointCompleted;
        public event EventHandler<GetSnapshotUriCompletedEventArgs> GetSnapshotUriCompleted;

        /// <summary>
        /// Blocks the calling thread until the service replies. A fault or transport error surfaces
        /// here as an exception rather than as a return value.
        /// </summary>
        public GetServiceCapabilitiesResponse GetServiceCapabilities(GetServiceCapabilitiesRequest request) {
            return base.Channel.GetServiceCapabilities(request);
        }

        /// <summary>
        /// Advanced browsability hides this method from default IntelliSense lists. The method
        /// still works when called directly.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetServiceCapabilities(GetServiceCapabilitiesRequest request, System.AsyncCallback callback, object asyncState) {
            // Returns at once. The callback runs when the reply arrives, and the caller must then
            // pass the same IAsyncResult to EndGetServiceCapabilities to get the response or the
            // exception.
            return base.Channel.BeginGetServiceCapabilities(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetServiceCapabilitiesResponse EndGetServiceCapabilities(System.IAsyncResult result) {
            // Any fault from the exchange is thrown from this call, not from Begin.
            // OnEndGetServiceCapabilities depends on that, because ClientBase turns the exception
            // into the Error of the completed event.
            return base.Channel.EndGetServiceCapabilities(result);
        }

        private System.IAsyncResult OnBeginGetServiceCapabilities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetServiceCapabilitiesRequest request = ((GetServiceCapabilitiesRequest)(inValues[0]));
            return this.BeginGetServiceCapabilities(request, callback, asyncState);
        }

        private object[] OnEndGetServiceCapabilities(System.IAsyncResult result) {
            // Blocks only briefly, because InvokeAsync calls this after the operation has
            // signalled completion.
            GetServiceCapabilitiesResponse retVal = this.EndGetServiceCapabilities(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// InvokeAsync posts this through the synchronization context captured when the call
        /// started, so in a UI app handlers run on the UI thread. With no subscriber the response
        /// and any Error are discarded silently.
        /// </summary>
        private void OnGetServiceCapabilitiesCompleted(object state) {
            if ((this.GetServiceCapabilitiesCompleted != null)) {
                // The cast holds because InvokeAsync always passes its own completed-args type as
                // the state for this callback.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetServiceCapabilitiesCompleted(this, new GetServiceCapabilitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Passes null as userState. Concurrent calls then can't be told apart in the handler, so
        /// use the two-argument overload when several calls may overlap.
        /// </summary>
        public void GetServiceCapabilitiesAsync(GetServiceCapabilitiesRequest request) {
            this.GetServiceCapabilitiesAsync(request, null);
        }

        public void GetServiceCapabilitiesAsync(GetServiceCapabilitiesRequest request, object userState) {
            // The three delegates are built only on the first event-style call and are reused
            // afterwards, so repeated calls allocate no new delegates. Each operation keeps its
            // own trio of fields.
            if ((this.onBeginGetServiceCapabilitiesDelegate == null)) {
                this.onBeginGetServiceCapabilitiesDelegate = new BeginOperationDelegate(this.OnBeginGetServiceCapabilities);
            }
            if ((this.onEndGetServiceCapabilitiesDelegate == null)) {
                this.onEndGetServiceCapabilitiesDelegate = new EndOperationDelegate(this.OnEndGetServiceCapabilities);
            }
            if ((this.onGetServiceCapabilitiesCompletedDelegate == null)) {
                this.onGetServiceCapabilitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetServiceCapabilitiesCompleted);
            }
            // For a call such as GetServiceCapabilitiesAsync(req, "A"), inValues is {req}, OnBegin
            // casts it back and starts the call, OnEnd returns {resp}, and the handler sees
            // e.Results = {resp} and e.UserState = "A". If End throws, e.Error holds the exception
            // instead.
            base.InvokeAsync(this.onBeginGetServiceCapabilitiesDelegate, new object[] {
                        request}, this.onEndGetServiceCapabilitiesDelegate, this.onGetServiceCapabilitiesCompletedDelegate, userState);
        }

        /// <summary>
        /// Same blocking pattern as GetServiceCapabilities: it waits for the reply and throws on a
        /// fault.
        /// </summary>
        public GetVideoSourcesResponse GetVideoSources(GetVideoSourcesRequest request) {
            return base.Channel.GetVideoSources(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetVideoSources(GetVideoSourcesRequest request, System.AsyncCallback callback, object asyncState) {
            // Pairs with EndGetVideoSources. Each IAsyncResult must be ended exactly once to
            // collect its result.
            return base.Channel.BeginGetVideoSources(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetVideoSourcesResponse EndGetVideoSources(System.IAsyncResult result) {
            return base.Channel.EndGetVideoSources(result);
        }

        private System.IAsyncResult OnBeginGetVideoSources(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetVideoSourcesRequest request = ((GetVideoSourcesRequest)(inValues[0]));
            return this.BeginGetVideoSources(request, callback, asyncState);
        }

        private object[] OnEndGetVideoSources(System.IAsyncResult result) {
            GetVideoSourcesResponse retVal = this.EndGetVideoSources(result);
            // The response is wrapped so that GetVideoSourcesCompletedEventArgs receives it as
            // Results[0].
            return new object[] {
                    retVal};
        }

        private void OnGetVideoSourcesCompleted(object state) {
            // The handler is read at completion time, not at call time, so subscribing after
            // starting the call still catches the result if it arrives later.
            if ((this.GetVideoSourcesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetVideoSourcesCompleted(this, new GetVideoSourcesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Convenience overload with a null userState. Results still arrive through
        /// GetVideoSourcesCompleted.
        /// </summary>
        public void GetVideoSourcesAsync(GetVideoSourcesRequest request) {
            this.GetVideoSourcesAsync(request, null);
        }

        public void GetVideoSourcesAsync(GetVideoSourcesRequest request, object userState) {
            // Caching these delegates in fields keeps each call's begin, end and completion steps
            // tied to this operation's methods only.
            if ((this.onBeginGetVideoSourcesDelegate == null)) {
                this.onBeginGetVideoSourcesDelegate = new BeginOperationDelegate(this.OnBeginGetVideoSources);
            }
            if ((this.onEndGetVideoSourcesDelegate == null)) {
                this.onEndGetVideoSourcesDelegate = new EndOperationDelegate(this.OnEndGetVideoSources);
            }
            if ((this.onGetVideoSourcesCompletedDelegate == null)) {
                this.onGetVideoSourcesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetVideoSourcesCompleted);
            }
            // Starts the operation and returns before the reply. The outcome reaches callers only
            // through the GetVideoSourcesCompleted event.
            base.InvokeAsync(this.onBeginGetVideoSourcesDelegate, new object[] {
                        request}, this.onEndGetVideoSourcesDelegate, this.onGetVideoSourcesCompletedDelegate, userState);
        }

        public GetAudioSourcesResponse GetAudioSources(GetAudioSourcesRequest request) {
            // Synchronous form. The thread stays blocked until the audio source reply or a fault
            // arrives.
            return base.Channel.GetAudioSources(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAudioSources(GetAudioSourcesRequest request, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start. The asyncState given here is returned to the callback in
            // IAsyncResult.AsyncState.
            return base.Channel.BeginGetAudioSources(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetAudioSourcesResponse EndGetAudioSources(System.IAsyncResult result) {
            return base.Channel.EndGetAudioSources(result);
        }

        private System.IAsyncResult OnBeginGetAudioSources(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetAudioSourcesRequest request = ((GetAudioSourcesRequest)(inValues[0]));
            return this.BeginGetAudioSources(request, callback, asyncState);
        }

        private object[] OnEndGetAudioSources(System.IAsyncResult result) {
            GetAudioSourcesResponse retVal = this.EndGetAudioSources(result);
            // Single-slot result array handed to the completed args as Results.
            return new object[] {
                    retVal};
        }

        private void OnGetAudioSourcesCompleted(object state) {
            if ((this.GetAudioSourcesCompleted != null)) {
                // A failure appears here as e.Error rather than being thrown, so handlers must
                // check Error before reading the response.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAudioSourcesCompleted(this, new GetAudioSourcesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Uses a null token, leaving UserState null in the completed args.
        /// </summary>
        public void GetAudioSourcesAsync(GetAudioSourcesRequest request) {
            this.GetAudioSourcesAsync(request, null);
        }

        public void GetAudioSourcesAsync(GetAudioSourcesRequest request, object userState) {
            // Lazy creation: the first GetAudioSourcesAsync call sets all three delegate fields,
            // and later calls only read them.
            if ((this.onBeginGetAudioSourcesDelegate == null)) {
                this.onBeginGetAudioSourcesDelegate = new BeginOperationDelegate(this.OnBeginGetAudioSources);
            }
            if ((this.onEndGetAudioSourcesDelegate == null)) {
                this.onEndGetAudioSourcesDelegate = new EndOperationDelegate(this.OnEndGetAudioSources);
            }
            if ((this.onGetAudioSourcesCompletedDelegate == null)) {
                this.onGetAudioSourcesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAudioSourcesCompleted);
            }
            // Hands InvokeAsync the begin, end and completion delegates in that order. Completion
            // is posted to the context captured when this call was made.
            base.InvokeAsync(this.onBeginGetAudioSourcesDelegate, new object[] {
                        request}, this.onEndGetAudioSourcesDelegate, this.onGetAudioSourcesCompletedDelegate, userState);
        }

        public GetAudioOutputsResponse GetAudioOutputs(GetAudioOutputsRequest request) {
            // Blocking request for the audio outputs. An exception propagates to the caller on a
            // fault.
            return base.Channel.GetAudioOutputs(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAudioOutputs(GetAudioOutputsRequest request, System.AsyncCallback callback, object asyncState) {
            // Every successful Begin must be matched by EndGetAudioOutputs with the same
            // IAsyncResult.
            return base.Channel.BeginGetAudioOutputs(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetAudioOutputsResponse EndGetAudioOutputs(System.IAsyncResult result) {
            return base.Channel.EndGetAudioOutputs(result);
        }

        private System.IAsyncResult OnBeginGetAudioOutputs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetAudioOutputsRequest request = ((GetAudioOutputsRequest)(inValues[0]));
            return this.BeginGetAudioOutputs(request, callback, asyncState);
        }

        private object[] OnEndGetAudioOutputs(System.IAsyncResult result) {
            GetAudioOutputsResponse retVal = this.EndGetAudioOutputs(result);
            // The array shape matches what GetAudioOutputsCompletedEventArgs receives as Results.
            return new object[] {
                    retVal};
        }

        private void OnGetAudioOutputsCompleted(object state) {
            if ((this.GetAudioOutputsCompleted != null)) {
                // The state object carries the Results, Error, Cancelled and UserState values that
                // are copied into the typed args on the next line.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAudioOutputsCompleted(this, new GetAudioOutputsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Forwards with null userState. Overlapping calls then report to the same event without a
        /// distinguishing token.
        /// </summary>
        public void GetAudioOutputsAsync(GetAudioOutputsRequest request) {
            this.GetAudioOutputsAsync(request, null);
        }

        public void GetAudioOutputsAsync(GetAudioOutputsRequest request, object userState) {
            // Delegates are cached per operation, so audio output completions never route to
            // another operation's handler.
            if ((this.onBeginGetAudioOutputsDelegate == null)) {
                this.onBeginGetAudioOutputsDelegate = new BeginOperationDelegate(this.OnBeginGetAudioOutputs);
            }
            if ((this.onEndGetAudioOutputsDelegate == null)) {
                this.onEndGetAudioOutputsDelegate = new EndOperationDelegate(this.OnEndGetAudioOutputs);
            }
            if ((this.onGetAudioOutputsCompletedDelegate == null)) {
                this.onGetAudioOutputsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAudioOutputsCompleted);
            }
            // Fire-and-forget start. The caller learns the outcome only from
            // GetAudioOutputsCompleted.
            base.InvokeAsync(this.onBeginGetAudioOutputsDelegate, new object[] {
                        request}, this.onEndGetAudioOutputsDelegate, this.onGetAudioOutputsCompletedDelegate, userState);
        }

        public CreateProfileResponse CreateProfile(CreateProfileRequest request) {
            // Creating a profile changes device state. This blocking form returns the service's
            // response, or throws if the service rejects the request.
            return base.Channel.CreateProfile(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateProfile(CreateProfileRequest request, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of profile creation. End must be called to learn whether it
            // succeeded, since a rejection is thrown from End.
            return base.Channel.BeginCreateProfile(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CreateProfileResponse EndCreateProfile(System.IAsyncResult result) {
            return base.Channel.EndCreateProfile(result);
        }

        private System.IAsyncResult OnBeginCreateProfile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            CreateProfileRequest request = ((CreateProfileRequest)(inValues[0]));
            return this.BeginCreateProfile(request, callback, asyncState);
        }

        private object[] OnEndCreateProfile(System.IAsyncResult result) {
            CreateProfileResponse retVal = this.EndCreateProfile(result);
            // The response is wrapped for CreateProfileCompletedEventArgs.Results.
            return new object[] {
                    retVal};
        }

        private void OnCreateProfileCompleted(object state) {
            if ((this.CreateProfileCompleted != null)) {
                // If nobody subscribes, a failed creation goes unreported in the event style,
                // because the Error is dropped along with the response.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CreateProfileCompleted(this, new CreateProfileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Null userState overload. Use the other overload to correlate several concurrent
        /// creations.
        /// </summary>
        public void CreateProfileAsync(CreateProfileRequest request) {
            this.CreateProfileAsync(request, null);
        }

        public void CreateProfileAsync(CreateProfileRequest request, object userState) {
            // First use builds the delegates. Later CreateProfileAsync calls reuse them.
            if ((this.onBeginCreateProfileDelegate == null)) {
                this.onBeginCreateProfileDelegate = new BeginOperationDelegate(this.OnBeginCreateProfile);
            }
            if ((this.onEndCreateProfileDelegate == null)) {
                this.onEndCreateProfileDelegate = new EndOperationDelegate(this.OnEndCreateProfile);
            }
            if ((this.onCreateProfileCompletedDelegate == null)) {
                this.onCreateProfileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateProfileCompleted);
            }
            // Begins creation through InvokeAsync. The completion posts to the captured context
            // and raises CreateProfileCompleted.
            base.InvokeAsync(this.onBeginCreateProfileDelegate, new object[] {
                        request}, this.onEndCreateProfileDelegate, this.onCreateProfileCompletedDelegate, userState);
        }

        public GetProfileResponse GetProfile(GetProfileRequest request) {
            // Blocking fetch of a single profile, with the selection carried in the request.
            return base.Channel.GetProfile(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetProfile(GetProfileRequest request, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start. The callback fires when the reply arrives, and EndGetProfile
            // yields the response.
            return base.Channel.BeginGetProfile(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetProfileResponse EndGetProfile(System.IAsyncResult result) {
            return base.Channel.EndGetProfile(result);
        }

        private System.IAsyncResult OnBeginGetProfile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetProfileRequest request = ((GetProfileRequest)(inValues[0]));
            return this.BeginGetProfile(request, callback, asyncState);
        }

        private object[] OnEndGetProfile(System.IAsyncResult result) {
            GetProfileResponse retVal = this.EndGetProfile(result);
            // The one-element array becomes the Results of GetProfileCompletedEventArgs.
            return new object[] {
                    retVal};
        }

        private void OnGetProfileCompleted(object state) {
            if ((this.GetProfileCompleted != null)) {
                // Runs on the posted context, and every field is copied straight through from the
                // InvokeAsync args.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetProfileCompleted(this, new GetProfileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Forwards with a null token.
        /// </summary>
        public void GetProfileAsync(GetProfileRequest request) {
            this.GetProfileAsync(request, null);
        }

        public void GetProfileAsync(GetProfileRequest request, object userState) {
            // Lazily cached begin delegate, shared by all later GetProfileAsync calls on this
            // client.
            if ((this.onBeginGetProfileDelegate == null)) {
                this.onBeginGetProfileDelegate = new BeginOperationDelegate(this.OnBeginGetProfile);
            }
            if ((this.onEndGetProfileDelegate == null)) {
                this.onEndGetProfileDelegate = new EndOperationDelegate(this.OnEndGetProfile);
            }
            if ((this.onGetProfileCompletedDelegate == null)) {
                this.onGetProfileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetProfileCompleted);
            }
            // Starts the call. The result arrives only via GetProfileCompleted.
            base.InvokeAsync(this.onBeginGetProfileDelegate, new object[] {
                        request}, this.onEndGetProfileDelegate, this.onGetProfileCompletedDelegate, userState);
        }

        public GetProfilesResponse GetProfiles(GetProfilesRequest request) {
            // Blocking fetch of the profile list in one response object.
            return base.Channel.GetProfiles(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetProfiles(GetProfilesRequest request, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start. It must be paired with EndGetProfiles.
            return base.Channel.BeginGetProfiles(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetProfilesResponse EndGetProfiles(System.IAsyncResult result) {
            return base.Channel.EndGetProfiles(result);
        }

        private System.IAsyncResult OnBeginGetProfiles(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetProfilesRequest request = ((GetProfilesRequest)(inValues[0]));
            return this.BeginGetProfiles(request, callback, asyncState);
        }

        private object[] OnEndGetProfiles(System.IAsyncResult result) {
            GetProfilesResponse retVal = this.EndGetProfiles(result);
            // The response is wrapped as Results[0] for the event args.
            return new object[] {
                    retVal};
        }

        private void OnGetProfilesCompleted(object state) {
            if ((this.GetProfilesCompleted != null)) {
                // Error, Cancelled and UserState pass through unchanged, so handlers see the same
                // token they passed to GetProfilesAsync.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetProfilesCompleted(this, new GetProfilesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Null userState convenience overload.
        /// </summary>
        public void GetProfilesAsync(GetProfilesRequest request) {
            this.GetProfilesAsync(request, null);
        }

        public void GetProfilesAsync(GetProfilesRequest request, object userState) {
            // The delegates are created once per client instance and reused.
            if ((this.onBeginGetProfilesDelegate == null)) {
                this.onBeginGetProfilesDelegate = new BeginOperationDelegate(this.OnBeginGetProfiles);
            }
            if ((this.onEndGetProfilesDelegate == null)) {
                this.onEndGetProfilesDelegate = new EndOperationDelegate(this.OnEndGetProfiles);
            }
            if ((this.onGetProfilesCompletedDelegate == null)) {
                this.onGetProfilesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetProfilesCompleted);
            }
            // Hands the three cached delegates and the caller's token to InvokeAsync.
            base.InvokeAsync(this.onBeginGetProfilesDelegate, new object[] {
                        request}, this.onEndGetProfilesDelegate, this.onGetProfilesCompletedDelegate, userState);
        }

        public AddVideoEncoderConfigurationResponse AddVideoEncoderConfiguration(AddVideoEncoderConfigurationRequest request) {
            // Blocking call that adds a video encoder configuration, with its target carried in
            // the request. Faults throw here.
            return base.Channel.AddVideoEncoderConfiguration(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddVideoEncoderConfiguration(AddVideoEncoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start. EndAddVideoEncoderConfiguration rethrows any rejection.
            return base.Channel.BeginAddVideoEncoderConfiguration(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public AddVideoEncoderConfigurationResponse EndAddVideoEncoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndAddVideoEncoderConfiguration(result);
        }

        private System.IAsyncResult OnBeginAddVideoEncoderConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AddVideoEncoderConfigurationRequest request = ((AddVideoEncoderConfigurationRequest)(inValues[0]));
            return this.BeginAddVideoEncoderConfiguration(request, callback, asyncState);
        }

        private object[] OnEndAddVideoEncoderConfiguration(System.IAsyncResult result) {
            AddVideoEncoderConfigurationResponse retVal = this.EndAddVideoEncoderConfiguration(result);
            // The response is wrapped for AddVideoEncoderConfigurationCompletedEventArgs.
            return new object[] {
                    retVal};
        }

        private void OnAddVideoEncoderConfigurationCompleted(object state) {
            if ((this.AddVideoEncoderConfigurationCompleted != null)) {
                // A rejected add appears as e.Error here, not as an exception on the caller's
                // thread.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AddVideoEncoderConfigurationCompleted(this, new AddVideoEncoderConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Forwards with null userState.
        /// </summary>
        public void AddVideoEncoderConfigurationAsync(AddVideoEncoderConfigurationRequest request) {
            this.AddVideoEncoderConfigurationAsync(request, null);
        }

        public void AddVideoEncoderConfigurationAsync(AddVideoEncoderConfigurationRequest request, object userState) {
            // The first event-style call builds the delegates, and subsequent calls reuse the
            // cached instances.
            if ((this.onBeginAddVideoEncoderConfigurationDelegate == null)) {
                this.onBeginAddVideoEncoderConfigurationDelegate = new BeginOperationDelegate(this.OnBeginAddVideoEncoderConfiguration);
            }
            if ((this.onEndAddVideoEncoderConfigurationDelegate == null)) {
                this.onEndAddVideoEncoderConfigurationDelegate = new EndOperationDelegate(this.OnEndAddVideoEncoderConfiguration);
            }
            if ((this.onAddVideoEncoderConfigurationCompletedDelegate == null)) {
                this.onAddVideoEncoderConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddVideoEncoderConfigurationCompleted);
            }
            // Begins the add. Completion is reported through AddVideoEncoderConfigurationCompleted
            // on the captured context.
            base.InvokeAsync(this.onBeginAddVideoEncoderConfigurationDelegate, new object[] {
                        request}, this.onEndAddVideoEncoderConfigurationDelegate, this.onAddVideoEncoderConfigurationCompletedDelegate, userState);
        }

        public RemoveVideoEncoderConfigurationResponse RemoveVideoEncoderConfiguration(RemoveVideoEncoderConfigurationRequest request) {
            // Blocking removal. Any service fault is thrown to the caller.
            return base.Channel.RemoveVideoEncoderConfiguration(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRemoveVideoEncoderConfiguration(RemoveVideoEncoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            // Asynchronous removal start. The outcome is known only after
            // EndRemoveVideoEncoderConfiguration.
            return base.Channel.BeginRemoveVideoEncoderConfiguration(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RemoveVideoEncoderConfigurationResponse EndRemoveVideoEncoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndRemoveVideoEncoderConfiguration(result);
        }

        private System.IAsyncResult OnBeginRemoveVideoEncoderConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoveVideoEncoderConfigurationRequest request = ((RemoveVideoEncoderConfigurationRequest)(inValues[0]));
            return this.BeginRemoveVideoEncoderConfiguration(request, callback, asyncState);
        }

        private object[] OnEndRemoveVideoEncoderConfiguration(System.IAsyncResult result) {
            RemoveVideoEncoderConfigurationResponse retVal = this.EndRemoveVideoEncoderConfiguration(result);
            // Single-slot result array for the completed args.
            return new object[] {
                    retVal};
        }

        private void OnRemoveVideoEncoderConfigurationCompleted(object state) {
            if ((this.RemoveVideoEncoderConfigurationCompleted != null)) {
                // The handler receives the removal outcome, with a failure reported in Error
                // rather than thrown.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RemoveVideoEncoderConfigurationCompleted(this, new RemoveVideoEncoderConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Null token overload.
        /// </summary>
        public void RemoveVideoEncoderConfigurationAsync(RemoveVideoEncoderConfigurationRequest request) {
            this.RemoveVideoEncoderConfigurationAsync(request, null);
        }

        public void RemoveVideoEncoderConfigurationAsync(RemoveVideoEncoderConfigurationRequest request, object userState) {
            // Per-operation cached delegates, created on first use.
            if ((this.onBeginRemoveVideoEncoderConfigurationDelegate == null)) {
                this.onBeginRemoveVideoEncoderConfigurationDelegate = new BeginOperationDelegate(this.OnBeginRemoveVideoEncoderConfiguration);
            }
            if ((this.onEndRemoveVideoEncoderConfigurationDelegate == null)) {
                this.onEndRemoveVideoEncoderConfigurationDelegate = new EndOperationDelegate(this.OnEndRemoveVideoEncoderConfiguration);
            }
            if ((this.onRemoveVideoEncoderConfigurationCompletedDelegate == null)) {
                this.onRemoveVideoEncoderConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveVideoEncoderConfigurationCompleted);
            }
            // Starts the removal. The result is delivered only through
            // RemoveVideoEncoderConfigurationCompleted.
            base.InvokeAsync(this.onBeginRemoveVideoEncoderConfigurationDelegate, new object[] {
                        request}, this.onEndRemoveVideoEncoderConfigurationDelegate, this.onRemoveVideoEncoderConfigurationCompletedDelegate, userState);
        }

        public AddVideoSourceConfigurationResponse AddVideoSourceConfiguration(AddVideoSourceConfigurationRequest request) {
            // Blocking add of a video source configuration. Faults throw from this call.
            return base.Channel.AddVideoSourceConfiguration(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddVideoSourceConfiguration(AddVideoSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start, to be paired with EndAddVideoSourceConfiguration.
            return base.Channel.BeginAddVideoSourceConfiguration(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public AddVideoSourceConfigurationResponse EndAddVideoSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndAddVideoSourceConfiguration(result);
        }

        private System.IAsyncResult OnBeginAddVideoSourceConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The request is unpacked from InvokeAsync's argument array.
            AddVideoSourceConfigurationRequest request = ((AddVideoSourceConfigurationRequest)(inValues[0]));
            return this.BeginAddVideoSourceConfiguration(request, callback, asyncState);
        }

        private object[] OnEndAddVideoSourceConfiguration(System.IAsyncResult result) {
            AddVideoSourceConfigurationResponse retVal = this.EndAddVideoSourceConfiguration(result);
            // The response is wrapped as the single element of Results.
            return new object[] {
                    retVal};
        }

        private void OnAddVideoSourceConfigurationCompleted(object state) {
            if ((this.AddVideoSourceConfigurationCompleted != null)) {
                // Copies the InvokeAsync outcome into the typed args for
                // AddVideoSourceConfigurationCompleted.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AddVideoSourceConfigurationCompleted(this, new AddVideoSourceConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Convenience overload that starts the add with a null userState, so the outcome arrives
        /// at AddVideoSourceConfigurationCompleted with no correlating token.
        /// </summary>
        public void AddVideoSourceConfigurationAsync(AddVideoSourceConfigurationRequest request) {
            this.AddVideoSourceConfigurationAsync(request, null);
        }
    }
}
