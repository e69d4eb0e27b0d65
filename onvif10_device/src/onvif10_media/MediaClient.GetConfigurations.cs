/*
 * Sends a set of media-configuration queries to the WCF channel, each with its own request and
 * response type, in three call styles: a blocking call, a Begin/End pair, and an event-based Async
 * form. In the event-based path, XxxAsync creates three delegates on first use and passes the
 * request, wrapped in a one-element array, to ClientBase.InvokeAsync. InvokeAsync calls
 * OnBeginXxx, which unpacks the request and starts BeginXxx. When the channel finishes, OnEndXxx
 * calls EndXxx and puts the response back into a one-element array. OnXxxCompleted is then posted
 * with those results and raises the XxxCompleted event. The state the operations share is the
 * channel plus one cached triple of delegate fields per operation.
 */
using System;

namespace onvif10_media {
    public partial class MediaClient : System.ServiceModel.ClientBase<onvif10_media.Media>, onvif10_media.Media {

        /// <summary>
        /// InvokeAsync posts this as the SendOrPostCallback once the operation ends. In the
        /// event-based pattern it therefore runs on the synchronization context captured when the
        /// Async call began, if there was one, rather than on the channel's completion thread.
        /// </summary>
        private void OnGetAudioEncoderConfigurationsCompleted(object state) {
            // With no subscriber, the response and any error are dropped without notice, even
            // though the call itself ran to completion.
            if ((this.GetAudioEncoderConfigurationsCompleted != null)) {
                // The cast holds because InvokeAsync passes its own InvokeAsyncCompletedEventArgs
                // as the posted state. Invoking this callback with any other object would throw
                // InvalidCastException.
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                // Re-wraps the generic results into operation-specific args. Results is the
                // one-element array from the end step, while Error, Cancelled and UserState pass
                // through unchanged. A handler should check Error first, because a failed call
                // carries no results.
                this.GetAudioEncoderConfigurationsCompleted(this, new GetAudioEncoderConfigurationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Convenience overload that passes a null userState. Handlers then see e.UserState == null
        /// and cannot tell two overlapping calls of this operation apart.
        /// </summary>
        public void GetAudioEncoderConfigurationsAsync(GetAudioEncoderConfigurationsRequest request) {
            this.GetAudioEncoderConfigurationsAsync(request, null);
        }

        /// <summary>
        /// Example: GetAudioEncoderConfigurationsAsync(req, 7) starts the call and returns at once.
        /// Later GetAudioEncoderConfigurationsCompleted fires with e.UserState == 7 and either the
        /// response or the error.
        /// </summary>
        public void GetAudioEncoderConfigurationsAsync(GetAudioEncoderConfigurationsRequest request, object userState) {
            // Each of the three delegates is created only on first use and cached in a field, so
            // later calls reuse the same instances instead of allocating new ones.
            if ((this.onBeginGetAudioEncoderConfigurationsDelegate == null)) {
                this.onBeginGetAudioEncoderConfigurationsDelegate = new BeginOperationDelegate(this.OnBeginGetAudioEncoderConfigurations);
            }
            if ((this.onEndGetAudioEncoderConfigurationsDelegate == null)) {
                this.onEndGetAudioEncoderConfigurationsDelegate = new EndOperationDelegate(this.OnEndGetAudioEncoderConfigurations);
            }
            // InvokeAsync posts this callback back at completion; without it, no completed event
            // would be raised for this operation.
            if ((this.onGetAudioEncoderConfigurationsCompletedDelegate == null)) {
                this.onGetAudioEncoderConfigurationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAudioEncoderConfigurationsCompleted);
            }
            // The request goes in as element 0 of a one-element array, and
            // OnBeginGetAudioEncoderConfigurations reads it back from that slot. The array layout
            // and that cast must therefore change together.
            this.InvokeAsync(this.onBeginGetAudioEncoderConfigurationsDelegate, new object[] {
                        request}, this.onEndGetAudioEncoderConfigurationsDelegate, this.onGetAudioEncoderConfigurationsCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocks the calling thread until the service replies. Faults and communication errors
        /// surface as exceptions thrown from the channel, not through any event.
        /// </summary>
        public GetVideoAnalyticsConfigurationsResponse GetVideoAnalyticsConfigurations(GetVideoAnalyticsConfigurationsRequest request) {
            return base.Channel.GetVideoAnalyticsConfigurations(request);
        }

        /// <summary>
        /// Starts the operation on the channel and returns an IAsyncResult at once. That result,
        /// which also reaches the callback, must be handed to EndGetVideoAnalyticsConfigurations to
        /// obtain the response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetVideoAnalyticsConfigurations(GetVideoAnalyticsConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoAnalyticsConfigurations(request, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a call started by the matching Begin method. It blocks if the call has not
        /// finished yet and rethrows any failure that occurred during it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetVideoAnalyticsConfigurationsResponse EndGetVideoAnalyticsConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetVideoAnalyticsConfigurations(result);
        }
        
        /// <summary>
        /// Adapter that lets InvokeAsync's untyped BeginOperationDelegate reach the typed Begin
        /// method. inValues is the array built in GetVideoAnalyticsConfigurationsAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetVideoAnalyticsConfigurations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Only slot 0 is read. An empty array or one holding another type would make this
            // index or cast fail inside InvokeAsync.
            GetVideoAnalyticsConfigurationsRequest request = ((GetVideoAnalyticsConfigurationsRequest)(inValues[0]));
            return this.BeginGetVideoAnalyticsConfigurations(request, callback, asyncState);
        }
        
        /// <summary>
        /// Runs when the channel signals completion. If the End call here throws, InvokeAsync
        /// captures the exception and reports it as the event's Error instead of letting it reach
        /// the caller.
        /// </summary>
        private object[] OnEndGetVideoAnalyticsConfigurations(System.IAsyncResult result) {
            GetVideoAnalyticsConfigurationsResponse retVal = this.EndGetVideoAnalyticsConfigurations(result);
            // Packs the typed response as the single element of Results, which
            // OnGetVideoAnalyticsConfigurationsCompleted later hands to the event args.
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Reads the posted InvokeAsyncCompletedEventArgs and re-raises it as the typed
        /// GetVideoAnalyticsConfigurationsCompleted event, as the other completion callbacks do for
        /// their operations.
        /// </summary>
        private void OnGetVideoAnalyticsConfigurationsCompleted(object state) {
            if ((this.GetVideoAnalyticsConfigurationsCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetVideoAnalyticsConfigurationsCompleted(this, new GetVideoAnalyticsConfigurationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// With no userState, e.UserState is null in the completed handler.
        /// </summary>
        public void GetVideoAnalyticsConfigurationsAsync(GetVideoAnalyticsConfigurationsRequest request) {
            this.GetVideoAnalyticsConfigurationsAsync(request, null);
        }
        
        /// <summary>
        /// Trace: the caller passes request R and state S. InvokeAsync calls
        /// OnBeginGetVideoAnalyticsConfigurations with {R}. On completion,
        /// OnEndGetVideoAnalyticsConfigurations returns {response}, and the posted callback raises
        /// the event with Results {response} and UserState S.
        /// </summary>
        public void GetVideoAnalyticsConfigurationsAsync(GetVideoAnalyticsConfigurationsRequest request, object userState) {
            if ((this.onBeginGetVideoAnalyticsConfigurationsDelegate == null)) {
                this.onBeginGetVideoAnalyticsConfigurationsDelegate = new BeginOperationDelegate(this.OnBeginGetVideoAnalyticsConfigurations);
            }
            if ((this.onEndGetVideoAnalyticsConfigurationsDelegate == null)) {
                this.onEndGetVideoAnalyticsConfigurationsDelegate = new EndOperationDelegate(this.OnEndGetVideoAnalyticsConfigurations);
            }
            if ((this.onGetVideoAnalyticsConfigurationsCompletedDelegate == null)) {
                this.onGetVideoAnalyticsConfigurationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetVideoAnalyticsConfigurationsCompleted);
            }
            // Returns immediately, and results arrive only through
            // GetVideoAnalyticsConfigurationsCompleted. The event field is read only when the
            // completion is posted, so subscribe before calling this to be sure of seeing the
            // outcome.
            this.InvokeAsync(this.onBeginGetVideoAnalyticsConfigurationsDelegate, new object[] {
                        request}, this.onEndGetVideoAnalyticsConfigurationsDelegate, this.onGetVideoAnalyticsConfigurationsCompletedDelegate, userState);
        }

        /// <summary>
        /// Synchronous metadata-configurations query. Like each blocking method here, it goes
        /// straight to base.Channel with no extra handling, so any exception reaches the caller
        /// unchanged.
        /// </summary>
        public GetMetadataConfigurationsResponse GetMetadataConfigurations(GetMetadataConfigurationsRequest request) {
            return base.Channel.GetMetadataConfigurations(request);
        }

        /// <summary>
        /// asyncState is not inspected here; it passes through to the channel and comes back as the
        /// AsyncState of the returned IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMetadataConfigurations(GetMetadataConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMetadataConfigurations(request, callback, asyncState);
        }
        
        /// <summary>
        /// Pass only an IAsyncResult returned by BeginGetMetadataConfigurations. A result from
        /// another operation's Begin does not belong to this End call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetMetadataConfigurationsResponse EndGetMetadataConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetMetadataConfigurations(result);
        }
        
        /// <summary>
        /// Unpacks the request that GetMetadataConfigurationsAsync stored at index 0. It forwards
        /// callback and asyncState unchanged because InvokeAsync relies on them to resume with the
        /// end step.
        /// </summary>
        private System.IAsyncResult OnBeginGetMetadataConfigurations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetMetadataConfigurationsRequest request = ((GetMetadataConfigurationsRequest)(inValues[0]));
            return this.BeginGetMetadataConfigurations(request, callback, asyncState);
        }
        
        /// <summary>
        /// InvokeAsync calls this with the IAsyncResult it got from
        /// OnBeginGetMetadataConfigurations, which keeps the Begin/End pairing matched for this
        /// operation.
        /// </summary>
        private object[] OnEndGetMetadataConfigurations(System.IAsyncResult result) {
            GetMetadataConfigurationsResponse retVal = this.EndGetMetadataConfigurations(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises GetMetadataConfigurationsCompleted only when a handler is attached. The cast
        /// depends on InvokeAsync posting its completed-args object as state.
        /// </summary>
        private void OnGetMetadataConfigurationsCompleted(object state) {
            if ((this.GetMetadataConfigurationsCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetMetadataConfigurationsCompleted(this, new GetMetadataConfigurationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Delegates to the two-argument overload with a null userState, so completion handlers
        /// receive UserState == null.
        /// </summary>
        public void GetMetadataConfigurationsAsync(GetMetadataConfigurationsRequest request) {
            this.GetMetadataConfigurationsAsync(request, null);
        }
        
        /// <summary>
        /// Creates this operation's begin, end and completion delegates on first use, then starts
        /// the call through InvokeAsync. A second call made before the first finishes runs
        /// alongside it. Both later raise the same event, and only their userState tells them
        /// apart.
        /// </summary>
        public void GetMetadataConfigurationsAsync(GetMetadataConfigurationsRequest request, object userState) {
            if ((this.onBeginGetMetadataConfigurationsDelegate == null)) {
                this.onBeginGetMetadataConfigurationsDelegate = new BeginOperationDelegate(this.OnBeginGetMetadataConfigurations);
            }
            if ((this.onEndGetMetadataConfigurationsDelegate == null)) {
                this.onEndGetMetadataConfigurationsDelegate = new EndOperationDelegate(this.OnEndGetMetadataConfigurations);
            }
            if ((this.onGetMetadataConfigurationsCompletedDelegate == null)) {
                this.onGetMetadataConfigurationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMetadataConfigurationsCompleted);
            }
            // InvokeAsync takes its arguments in this order: begin delegate, input array, end
            // delegate, completion callback, user state. Swapping the two delegates would fail to
            // compile, because their types differ.
            this.InvokeAsync(this.onBeginGetMetadataConfigurationsDelegate, new object[] {
                        request}, this.onEndGetMetadataConfigurationsDelegate, this.onGetMetadataConfigurationsCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking audio-output query that returns the channel's response object directly to the
        /// caller.
        /// </summary>
        public GetAudioOutputConfigurationsResponse GetAudioOutputConfigurations(GetAudioOutputConfigurationsRequest request) {
            return base.Channel.GetAudioOutputConfigurations(request);
        }

        /// <summary>
        /// The callback may run on a channel thread rather than the caller's, so code there must
        /// not assume the caller's context. The Async form instead posts its completion through the
        /// captured context.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAudioOutputConfigurations(GetAudioOutputConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioOutputConfigurations(request, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the typed response built by the channel on success and throws if the call
        /// faulted.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetAudioOutputConfigurationsResponse EndGetAudioOutputConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetAudioOutputConfigurations(result);
        }
        
        /// <summary>
        /// Index 0 matches the single element placed in the array by
        /// GetAudioOutputConfigurationsAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetAudioOutputConfigurations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetAudioOutputConfigurationsRequest request = ((GetAudioOutputConfigurationsRequest)(inValues[0]));
            return this.BeginGetAudioOutputConfigurations(request, callback, asyncState);
        }
        
        /// <summary>
        /// Builds a new array on each completion, so overlapping calls never share a Results array.
        /// </summary>
        private object[] OnEndGetAudioOutputConfigurations(System.IAsyncResult result) {
            GetAudioOutputConfigurationsResponse retVal = this.EndGetAudioOutputConfigurations(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Cancelled and UserState come from InvokeAsync's own tracking of the call; this method
        /// only forwards them with the results and error.
        /// </summary>
        private void OnGetAudioOutputConfigurationsCompleted(object state) {
            if ((this.GetAudioOutputConfigurationsCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAudioOutputConfigurationsCompleted(this, new GetAudioOutputConfigurationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the call with no user state; otherwise it behaves the same as the two-argument
        /// overload.
        /// </summary>
        public void GetAudioOutputConfigurationsAsync(GetAudioOutputConfigurationsRequest request) {
            this.GetAudioOutputConfigurationsAsync(request, null);
        }
        
        /// <summary>
        /// Uses its own triple of delegate fields, so starting an audio-output call leaves every
        /// other operation's fields untouched.
        /// </summary>
        public void GetAudioOutputConfigurationsAsync(GetAudioOutputConfigurationsRequest request, object userState) {
            if ((this.onBeginGetAudioOutputConfigurationsDelegate == null)) {
                this.onBeginGetAudioOutputConfigurationsDelegate = new BeginOperationDelegate(this.OnBeginGetAudioOutputConfigurations);
            }
            if ((this.onEndGetAudioOutputConfigurationsDelegate == null)) {
                this.onEndGetAudioOutputConfigurationsDelegate = new EndOperationDelegate(this.OnEndGetAudioOutputConfigurations);
            }
            if ((this.onGetAudioOutputConfigurationsCompletedDelegate == null)) {
                this.onGetAudioOutputConfigurationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAudioOutputConfigurationsCompleted);
            }
            // The request travels as the lone array element, and
            // OnBeginGetAudioOutputConfigurations casts it back from index 0.
            this.InvokeAsync(this.onBeginGetAudioOutputConfigurationsDelegate, new object[] {
                        request}, this.onEndGetAudioOutputConfigurationsDelegate, this.onGetAudioOutputConfigurationsCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking audio-decoder query. No synchronization context is involved, and the response
        /// comes back on the calling thread.
        /// </summary>
        public GetAudioDecoderConfigurationsResponse GetAudioDecoderConfigurations(GetAudioDecoderConfigurationsRequest request) {
            return base.Channel.GetAudioDecoderConfigurations(request);
        }

        /// <summary>
        /// Asynchronous start of the audio-decoder query. Pair each call with exactly one
        /// EndGetAudioDecoderConfigurations on the returned IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAudioDecoderConfigurations(GetAudioDecoderConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioDecoderConfigurations(request, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the matching Begin call completes, then yields the response or rethrows its
        /// failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetAudioDecoderConfigurationsResponse EndGetAudioDecoderConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetAudioDecoderConfigurations(result);
        }
        
        /// <summary>
        /// Bridges InvokeAsync's object[] input to the typed Begin method by reading the request
        /// from slot 0.
        /// </summary>
        private System.IAsyncResult OnBeginGetAudioDecoderConfigurations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetAudioDecoderConfigurationsRequest request = ((GetAudioDecoderConfigurationsRequest)(inValues[0]));
            return this.BeginGetAudioDecoderConfigurations(request, callback, asyncState);
        }
        
        /// <summary>
        /// Any exception from the End call propagates to InvokeAsync, which turns it into the
        /// completed event's Error.
        /// </summary>
        private object[] OnEndGetAudioDecoderConfigurations(System.IAsyncResult result) {
            GetAudioDecoderConfigurationsResponse retVal = this.EndGetAudioDecoderConfigurations(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Only raises the event if someone subscribed; otherwise the decoder response is discarded
        /// after the call ends.
        /// </summary>
        private void OnGetAudioDecoderConfigurationsCompleted(object state) {
            if ((this.GetAudioDecoderConfigurationsCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAudioDecoderConfigurationsCompleted(this, new GetAudioDecoderConfigurationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// A null userState means handlers of GetAudioDecoderConfigurationsCompleted receive
        /// UserState == null.
        /// </summary>
        public void GetAudioDecoderConfigurationsAsync(GetAudioDecoderConfigurationsRequest request) {
            this.GetAudioDecoderConfigurationsAsync(request, null);
        }
        
        /// <summary>
        /// The delegate fields are checked and set without any lock, then reused on every later
        /// call to this method.
        /// </summary>
        public void GetAudioDecoderConfigurationsAsync(GetAudioDecoderConfigurationsRequest request, object userState) {
            if ((this.onBeginGetAudioDecoderConfigurationsDelegate == null)) {
                this.onBeginGetAudioDecoderConfigurationsDelegate = new BeginOperationDelegate(this.OnBeginGetAudioDecoderConfigurations);
            }
            if ((this.onEndGetAudioDecoderConfigurationsDelegate == null)) {
                this.onEndGetAudioDecoderConfigurationsDelegate = new EndOperationDelegate(this.OnEndGetAudioDecoderConfigurations);
            }
            if ((this.onGetAudioDecoderConfigurationsCompletedDelegate == null)) {
                this.onGetAudioDecoderConfigurationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAudioDecoderConfigurationsCompleted);
            }
            this.InvokeAsync(this.onBeginGetAudioDecoderConfigurationsDelegate, new object[] {
                        request}, this.onEndGetAudioDecoderConfigurationsDelegate, this.onGetAudioDecoderConfigurationsCompletedDelegate, userState);
        }

        /// <summary>
        /// Single-configuration video-source query. It takes GetVideoSourceConfigurationRequest and
        /// returns the matching response type unchanged from the channel.
        /// </summary>
        public GetVideoSourceConfigurationResponse GetVideoSourceConfiguration(GetVideoSourceConfigurationRequest request) {
            return base.Channel.GetVideoSourceConfiguration(request);
        }

        /// <summary>
        /// Forwards the request, callback and state to the channel's asynchronous video-source
        /// operation and returns its IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetVideoSourceConfiguration(GetVideoSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoSourceConfiguration(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetVideoSourceConfigurationResponse EndGetVideoSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetVideoSourceConfiguration(result);
        }
        
        /// <summary>
        /// InvokeAsync calls this with the array built in GetVideoSourceConfigurationAsync; element
        /// 0 is the typed request.
        /// </summary>
        private System.IAsyncResult OnBeginGetVideoSourceConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetVideoSourceConfigurationRequest request = ((GetVideoSourceConfigurationRequest)(inValues[0]));
            return this.BeginGetVideoSourceConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the channel call and returns the response in a one-element array, the shape
        /// the completed callback expects in e.Results.
        /// </summary>
        private object[] OnEndGetVideoSourceConfiguration(System.IAsyncResult result) {
            GetVideoSourceConfigurationResponse retVal = this.EndGetVideoSourceConfiguration(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Posted by InvokeAsync after OnEndGetVideoSourceConfiguration returns or throws; Error is
        /// non-null only in the throwing case.
        /// </summary>
        private void OnGetVideoSourceConfigurationCompleted(object state) {
            if ((this.GetVideoSourceConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetVideoSourceConfigurationCompleted(this, new GetVideoSourceConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetVideoSourceConfigurationAsync(GetVideoSourceConfigurationRequest request) {
            this.GetVideoSourceConfigurationAsync(request, null);
        }
        
        /// <summary>
        /// Example: two calls with states "a" and "b" may complete in either order. Each raises
        /// GetVideoSourceConfigurationCompleted once, carrying its own UserState.
        /// </summary>
        public void GetVideoSourceConfigurationAsync(GetVideoSourceConfigurationRequest request, object userState) {
            if ((this.onBeginGetVideoSourceConfigurationDelegate == null)) {
                this.onBeginGetVideoSourceConfigurationDelegate = new BeginOperationDelegate(this.OnBeginGetVideoSourceConfiguration);
            }
            if ((this.onEndGetVideoSourceConfigurationDelegate == null)) {
                this.onEndGetVideoSourceConfigurationDelegate = new EndOperationDelegate(this.OnEndGetVideoSourceConfiguration);
            }
            if ((this.onGetVideoSourceConfigurationCompletedDelegate == null)) {
                this.onGetVideoSourceConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetVideoSourceConfigurationCompleted);
            }
            this.InvokeAsync(this.onBeginGetVideoSourceConfigurationDelegate, new object[] {
                        request}, this.onEndGetVideoSourceConfigurationDelegate, this.onGetVideoSourceConfigurationCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking video-encoder query that passes the typed request straight to the channel.
        /// </summary>
        public GetVideoEncoderConfigurationResponse GetVideoEncoderConfiguration(GetVideoEncoderConfigurationRequest request) {
            return base.Channel.GetVideoEncoderConfiguration(request);
        }

        /// <summary>
        /// Starts the video-encoder operation; the response is only available by passing the
        /// returned IAsyncResult to EndGetVideoEncoderConfiguration.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetVideoEncoderConfiguration(GetVideoEncoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoEncoderConfiguration(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetVideoEncoderConfigurationResponse EndGetVideoEncoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetVideoEncoderConfiguration(result);
        }
        
        /// <summary>
        /// Reads the request back from index 0, where GetVideoEncoderConfigurationAsync placed it.
        /// </summary>
        private System.IAsyncResult OnBeginGetVideoEncoderConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetVideoEncoderConfigurationRequest request = ((GetVideoEncoderConfigurationRequest)(inValues[0]));
            return this.BeginGetVideoEncoderConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// Packs the single response for InvokeAsync, which carries it to the completion callback
        /// as Results.
        /// </summary>
        private object[] OnEndGetVideoEncoderConfiguration(System.IAsyncResult result) {
            GetVideoEncoderConfigurationResponse retVal = this.EndGetVideoEncoderConfiguration(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Forwards Results, Error, Cancelled and UserState into the typed
        /// GetVideoEncoderConfigurationCompletedEventArgs without changing them.
        /// </summary>
        private void OnGetVideoEncoderConfigurationCompleted(object state) {
            if ((this.GetVideoEncoderConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetVideoEncoderConfigurationCompleted(this, new GetVideoEncoderConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetVideoEncoderConfigurationAsync(GetVideoEncoderConfigurationRequest request) {
            this.GetVideoEncoderConfigurationAsync(request, null);
        }
        
        /// <summary>
        /// Caches its three delegates on the first call, then hands the request and userState to
        /// InvokeAsync and returns without waiting.
        /// </summary>
        public void GetVideoEncoderConfigurationAsync(GetVideoEncoderConfigurationRequest request, object userState) {
            if ((this.onBeginGetVideoEncoderConfigurationDelegate == null)) {
                this.onBeginGetVideoEncoderConfigurationDelegate = new BeginOperationDelegate(this.OnBeginGetVideoEncoderConfiguration);
            }
            if ((this.onEndGetVideoEncoderConfigurationDelegate == null)) {
                this.onEndGetVideoEncoderConfigurationDelegate = new EndOperationDelegate(this.OnEndGetVideoEncoderConfiguration);
            }
            if ((this.onGetVideoEncoderConfigurationCompletedDelegate == null)) {
                this.onGetVideoEncoderConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetVideoEncoderConfigurationCompleted);
            }
            this.InvokeAsync(this.onBeginGetVideoEncoderConfigurationDelegate, new object[] {
                        request}, this.onEndGetVideoEncoderConfigurationDelegate, this.onGetVideoEncoderConfigurationCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking audio-source query; any fault from the service is thrown here to the caller.
        /// </summary>
        public GetAudioSourceConfigurationResponse GetAudioSourceConfiguration(GetAudioSourceConfigurationRequest request) {
            return base.Channel.GetAudioSourceConfiguration(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAudioSourceConfiguration(GetAudioSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioSourceConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the audio-source call begun by BeginGetAudioSourceConfiguration, blocking
        /// until it is done.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetAudioSourceConfigurationResponse EndGetAudioSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetAudioSourceConfiguration(result);
        }
        
        /// <summary>
        /// The cast assumes the first element is a GetAudioSourceConfigurationRequest, which
        /// GetAudioSourceConfigurationAsync guarantees by building the array itself.
        /// </summary>
        private System.IAsyncResult OnBeginGetAudioSourceConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetAudioSourceConfigurationRequest request = ((GetAudioSourceConfigurationRequest)(inValues[0]));
            return this.BeginGetAudioSourceConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndGetAudioSourceConfiguration(System.IAsyncResult result) {
            GetAudioSourceConfigurationResponse retVal = this.EndGetAudioSourceConfiguration(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Runs on the posted context and turns the generic completion into the typed
        /// GetAudioSourceConfigurationCompleted event.
        /// </summary>
        private void OnGetAudioSourceConfigurationCompleted(object state) {
            if ((this.GetAudioSourceConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAudioSourceConfigurationCompleted(this, new GetAudioSourceConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAudioSourceConfigurationAsync(GetAudioSourceConfigurationRequest request) {
            this.GetAudioSourceConfigurationAsync(request, null);
        }
        
        /// <summary>
        /// The completion delegate is bound to OnGetAudioSourceConfigurationCompleted, so only this
        /// operation's event is raised when the call ends.
        /// </summary>
        public void GetAudioSourceConfigurationAsync(GetAudioSourceConfigurationRequest request, object userState) {
            if ((this.onBeginGetAudioSourceConfigurationDelegate == null)) {
                this.onBeginGetAudioSourceConfigurationDelegate = new BeginOperationDelegate(this.OnBeginGetAudioSourceConfiguration);
            }
            if ((this.onEndGetAudioSourceConfigurationDelegate == null)) {
                this.onEndGetAudioSourceConfigurationDelegate = new EndOperationDelegate(this.OnEndGetAudioSourceConfiguration);
            }
            if ((this.onGetAudioSourceConfigurationCompletedDelegate == null)) {
                this.onGetAudioSourceConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAudioSourceConfigurationCompleted);
            }
            this.InvokeAsync(this.onBeginGetAudioSourceConfigurationDelegate, new object[] {
                        request}, this.onEndGetAudioSourceConfigurationDelegate, this.onGetAudioSourceConfigurationCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking audio-encoder single-configuration query, distinct from the plural
        /// GetAudioEncoderConfigurations operation.
        /// </summary>
        public GetAudioEncoderConfigurationResponse GetAudioEncoderConfiguration(GetAudioEncoderConfigurationRequest request) {
            return base.Channel.GetAudioEncoderConfiguration(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAudioEncoderConfiguration(GetAudioEncoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioEncoderConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the typed response for the matching Begin call, or rethrows the failure that
        /// ended it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetAudioEncoderConfigurationResponse EndGetAudioEncoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetAudioEncoderConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginGetAudioEncoderConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetAudioEncoderConfigurationRequest request = ((GetAudioEncoderConfigurationRequest)(inValues[0]));
            return this.BeginGetAudioEncoderConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// Exceptions here become the Error of GetAudioEncoderConfigurationCompleted instead of
        /// being thrown to the Async caller.
        /// </summary>
        private object[] OnEndGetAudioEncoderConfiguration(System.IAsyncResult result) {
            GetAudioEncoderConfigurationResponse retVal = this.EndGetAudioEncoderConfiguration(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// If no handler is attached, the finished call has no visible effect.
        /// </summary>
        private void OnGetAudioEncoderConfigurationCompleted(object state) {
            if ((this.GetAudioEncoderConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAudioEncoderConfigurationCompleted(this, new GetAudioEncoderConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAudioEncoderConfigurationAsync(GetAudioEncoderConfigurationRequest request) {
            this.GetAudioEncoderConfigurationAsync(request, null);
        }
        
        /// <summary>
        /// Uses delegate fields separate from the plural audio-encoder operation, so the two
        /// operations never share completion callbacks.
        /// </summary>
        public void GetAudioEncoderConfigurationAsync(GetAudioEncoderConfigurationRequest request, object userState) {
            if ((this.onBeginGetAudioEncoderConfigurationDelegate == null)) {
                this.onBeginGetAudioEncoderConfigurationDelegate = new BeginOperationDelegate(this.OnBeginGetAudioEncoderConfiguration);
            }
            if ((this.onEndGetAudioEncoderConfigurationDelegate == null)) {
                this.onEndGetAudioEncoderConfigurationDelegate = new EndOperationDelegate(this.OnEndGetAudioEncoderConfiguration);
            }
            if ((this.onGetAudioEncoderConfigurationCompletedDelegate == null)) {
                this.onGetAudioEncoderConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAudioEncoderConfigurationCompleted);
            }
            this.InvokeAsync(this.onBeginGetAudioEncoderConfigurationDelegate, new object[] {
                        request}, this.onEndGetAudioEncoderConfigurationDelegate, this.onGetAudioEncoderConfigurationCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking video-analytics single-configuration query, forwarded to the channel unchanged.
        /// </summary>
        public GetVideoAnalyticsConfigurationResponse GetVideoAnalyticsConfiguration(GetVideoAnalyticsConfigurationRequest request) {
            return base.Channel.GetVideoAnalyticsConfiguration(request);
        }

        /// <summary>
        /// Starts the channel's asynchronous form; the callback and asyncState reach the channel
        /// unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetVideoAnalyticsConfiguration(GetVideoAnalyticsConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoAnalyticsConfiguration(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetVideoAnalyticsConfigurationResponse EndGetVideoAnalyticsConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetVideoAnalyticsConfiguration(result);
        }
        
        /// <summary>
        /// Reads the typed request from slot 0 of the array supplied by
        /// GetVideoAnalyticsConfigurationAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetVideoAnalyticsConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetVideoAnalyticsConfigurationRequest request = ((GetVideoAnalyticsConfigurationRequest)(inValues[0]));
            return this.BeginGetVideoAnalyticsConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndGetVideoAnalyticsConfiguration(System.IAsyncResult result) {
            GetVideoAnalyticsConfigurationResponse retVal = this.EndGetVideoAnalyticsConfiguration(result);
            return new object[] {
                    retVal};
        }

        private void OnGetVideoAnalyticsConfigurationCompleted(object state) {
            // Invoking the event is skipped when it has no subscribers, so the cast below runs
            // only when someone will receive it.
            if ((this.GetVideoAnalyticsConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetVideoAnalyticsConfigurationCompleted(this, new GetVideoAnalyticsConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetVideoAnalyticsConfigurationAsync(GetVideoAnalyticsConfigurationRequest request) {
            this.GetVideoAnalyticsConfigurationAsync(request, null);
        }
        
        /// <summary>
        /// With state S, the eventual GetVideoAnalyticsConfigurationCompleted handler sees
        /// e.UserState == S and Results holding the one response.
        /// </summary>
        public void GetVideoAnalyticsConfigurationAsync(GetVideoAnalyticsConfigurationRequest request, object userState) {
            if ((this.onBeginGetVideoAnalyticsConfigurationDelegate == null)) {
                this.onBeginGetVideoAnalyticsConfigurationDelegate = new BeginOperationDelegate(this.OnBeginGetVideoAnalyticsConfiguration);
            }
            if ((this.onEndGetVideoAnalyticsConfigurationDelegate == null)) {
                this.onEndGetVideoAnalyticsConfigurationDelegate = new EndOperationDelegate(this.OnEndGetVideoAnalyticsConfiguration);
            }
            if ((this.onGetVideoAnalyticsConfigurationCompletedDelegate == null)) {
                this.onGetVideoAnalyticsConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetVideoAnalyticsConfigurationCompleted);
            }
            this.InvokeAsync(this.onBeginGetVideoAnalyticsConfigurationDelegate, new object[] {
                        request}, this.onEndGetVideoAnalyticsConfigurationDelegate, this.onGetVideoAnalyticsConfigurationCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking metadata single-configuration query; the response or exception comes straight
        /// from the channel.
        /// </summary>
        public GetMetadataConfigurationResponse GetMetadataConfiguration(GetMetadataConfigurationRequest request) {
            return base.Channel.GetMetadataConfiguration(request);
        }

        /// <summary>
        /// Starts the metadata single-configuration call and returns the IAsyncResult that
        /// EndGetMetadataConfiguration requires.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMetadataConfiguration(GetMetadataConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMetadataConfiguration(request, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call behind result finishes, then returns its response or rethrows its
        /// failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetMetadataConfigurationResponse EndGetMetadataConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetMetadataConfiguration(result);
        }
    }
}
