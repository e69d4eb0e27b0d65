/*
 * Turns each Begin/End operation of a SearchPort proxy into an F# asynchronous computation, with
 * every operation handled by the same four small function objects. For one operation, the Async
 * object holds the owning odm.onvif.SearchAsync and a request. When invoked, it reads that owner's
 * proxy and passes FSharpAsync.FromBeginEnd two objects: a Begin object, which starts the call
 * with the request, callback and state, and an End object, which collects the response from the
 * returned IAsyncResult. The result is bound to a Return object that wraps the response unchanged,
 * so the finished computation yields exactly what the proxy's End method produced. Nothing is sent
 * until the returned computation runs, and Begin and End for one computation are always built in
 * the same Invoke from the owner's proxy.
 */
namespace OnvifDeviceAsyncWrappers {
  using utils.diagnostics;
  using System;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Control;
  /// <summary>
  /// Holds every adapter as a nested class; being static and internal, it has no instances and
  /// exposes nothing outside the assembly. Each operation has one group in the same order: Begin,
  /// End, Return, then Async, which is the only class that creates and joins the other three.
  /// </summary>
  internal static class SearchPortAsyncAdapters {
    /// <summary>
    /// Adapts the proxy's BeginGetServiceCapabilities to the begin-step shape
    /// FSharpAsync.FromBeginEnd expects: one tupled argument packing the request, the completion
    /// callback and the state. The proxy it calls is fixed when the object is constructed.
    /// Serializable marks the type, including its public proxy field, for runtime serialization.
    /// </summary>
    [Serializable]
    internal class GetServiceCapabilitiesBegin : FSharpFunc<Tuple<onvif10_search.GetServiceCapabilitiesRequest,AsyncCallback,object>,IAsyncResult> {
      /// <summary>
      /// The proxy this step calls; GetServiceCapabilitiesAsync passes the owner's proxy to both
      /// this step and its End partner in one Invoke, which keeps each begin/end pair on the same
      /// proxy. The attribute only hides the field from debugger variable windows.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      /// <summary>
      /// No null check: a null proxy is accepted here and fails with a NullReferenceException only
      /// when Invoke runs.
      /// </summary>
      internal GetServiceCapabilitiesBegin(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      /// <summary>
      /// Called by FromBeginEnd when the computation is started, not when it is built. The callback
      /// and state come from FromBeginEnd and are passed on untouched, so the library's own
      /// completion logic can resume the computation and then call the End step.
      /// </summary>
      public override IAsyncResult Invoke(Tuple<onvif10_search.GetServiceCapabilitiesRequest,AsyncCallback,object> tupledArg) {
        onvif10_search.GetServiceCapabilitiesRequest request = tupledArg.Item1;
        AsyncCallback callback = tupledArg.Item2;
        object state = tupledArg.Item3;
        
        // The returned IAsyncResult is what FromBeginEnd later hands to GetServiceCapabilitiesEnd;
        // an exception thrown here surfaces as a failure of the running computation, not of the
        // code that built it.
        return objectArg.BeginGetServiceCapabilities(request, callback, state);
      }
    }
    
    /// <summary>
    /// Completes a call started by GetServiceCapabilitiesBegin; under the Begin/End pattern it must
    /// receive the IAsyncResult that the Begin call on the same proxy returned, which the Async
    /// object arranges.
    /// </summary>
    [Serializable]
    internal class GetServiceCapabilitiesEnd : FSharpFunc<IAsyncResult,onvif10_search.GetServiceCapabilitiesResponse> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal GetServiceCapabilitiesEnd(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      /// <summary>
      /// Invoked once completion is signalled; any exception thrown by EndGetServiceCapabilities is
      /// not caught here and becomes the exception of the whole computation.
      /// </summary>
      public override onvif10_search.GetServiceCapabilitiesResponse Invoke(IAsyncResult asyncResult) {
        return objectArg.EndGetServiceCapabilities(asyncResult);
      }
    }
    
    /// <summary>
    /// Continuation run after the response arrives; it holds no state, so the fresh instance made
    /// on each Invoke is interchangeable with any other.
    /// </summary>
    [Serializable]
    internal class GetServiceCapabilitiesReturn : FSharpFunc<onvif10_search.GetServiceCapabilitiesResponse,FSharpAsync<onvif10_search.GetServiceCapabilitiesResponse>> {
      internal GetServiceCapabilitiesReturn() {
        
      }
      
      /// <summary>
      /// Wraps the response in a finished computation without inspecting it, so a null response
      /// passes through as null.
      /// </summary>
      public override FSharpAsync<onvif10_search.GetServiceCapabilitiesResponse> Invoke(onvif10_search.GetServiceCapabilitiesResponse response) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<onvif10_search.GetServiceCapabilitiesResponse>(response);
      }
    }
    
    /// <summary>
    /// Deferred entry point for one GetServiceCapabilities call: taking Unit, it builds a fresh
    /// computation each time it is invoked. Both fields must be set before Invoke; they are public
    /// and plain, and no constructor requires them.
    /// </summary>
    [Serializable]
    internal class GetServiceCapabilitiesAsync : FSharpFunc<Unit,FSharpAsync<onvif10_search.GetServiceCapabilitiesResponse>> {
      /// <summary>
      /// Owner whose proxy is read on every Invoke; if it is null, Invoke throws a
      /// NullReferenceException before any computation exists.
      /// </summary>
      public odm.onvif.SearchAsync @this;
      /// <summary>
      /// Sent to the proxy as is, with no check here; because it is read at Invoke time, changing
      /// it after one Invoke affects only computations built later.
      /// </summary>
      public onvif10_search.GetServiceCapabilitiesRequest request;
      /// <summary>
      /// Nothing is sent here: FromBeginEnd only describes the call, and the request goes out each
      /// time the returned computation is started, so starting it twice sends two requests.
      /// </summary>
      public override FSharpAsync<onvif10_search.GetServiceCapabilitiesResponse> Invoke(Unit unitVar) {
        // The proxy is read when this line runs and given to both Begin and End, so reassigning
        // @this.proxy afterwards does not affect a computation already built. The null argument
        // supplies no cancel action, so nothing here asks the proxy to abandon a pending call on
        // cancellation. Binding to the Return step yields the response unchanged, so the result is
        // exactly what EndGetServiceCapabilities returned.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<onvif10_search.GetServiceCapabilitiesResponse,onvif10_search.GetServiceCapabilitiesResponse>(FSharpAsync.FromBeginEnd<onvif10_search.GetServiceCapabilitiesRequest,onvif10_search.GetServiceCapabilitiesResponse>(request, new GetServiceCapabilitiesBegin(@this.proxy), new GetServiceCapabilitiesEnd(@this.proxy), null), new GetServiceCapabilitiesReturn());
      }
    }
    
    /// <summary>
    /// Same begin-step shape as the GetServiceCapabilities adapter, bound to
    /// BeginGetRecordingSummary; only the request type and the proxy method differ.
    /// </summary>
    [Serializable]
    internal class GetRecordingSummaryBegin : FSharpFunc<Tuple<onvif10_search.GetRecordingSummaryRequest,AsyncCallback,object>,IAsyncResult> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal GetRecordingSummaryBegin(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      public override IAsyncResult Invoke(Tuple<onvif10_search.GetRecordingSummaryRequest,AsyncCallback,object> tupledArg) {
        onvif10_search.GetRecordingSummaryRequest request = tupledArg.Item1;
        AsyncCallback callback = tupledArg.Item2;
        object state = tupledArg.Item3;
        
        // The state object is whatever FromBeginEnd supplied; this code neither reads nor keeps
        // it.
        return objectArg.BeginGetRecordingSummary(request, callback, state);
      }
    }
    
    /// <summary>
    /// Finishes BeginGetRecordingSummary calls; it and its Begin partner are built together in one
    /// Invoke, so the IAsyncResult it receives comes from the proxy it calls.
    /// </summary>
    [Serializable]
    internal class GetRecordingSummaryEnd : FSharpFunc<IAsyncResult,onvif10_search.GetRecordingSummaryResponse> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal GetRecordingSummaryEnd(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      public override onvif10_search.GetRecordingSummaryResponse Invoke(IAsyncResult asyncResult) {
        return objectArg.EndGetRecordingSummary(asyncResult);
      }
    }
    
    [Serializable]
    internal class GetRecordingSummaryReturn : FSharpFunc<onvif10_search.GetRecordingSummaryResponse,FSharpAsync<onvif10_search.GetRecordingSummaryResponse>> {
      internal GetRecordingSummaryReturn() {
        
      }
      
      public override FSharpAsync<onvif10_search.GetRecordingSummaryResponse> Invoke(onvif10_search.GetRecordingSummaryResponse response) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<onvif10_search.GetRecordingSummaryResponse>(response);
      }
    }
    
    /// <summary>
    /// Builds one deferred GetRecordingSummary call from the owner and request fields; the ordering
    /// and null rules described for GetServiceCapabilitiesAsync hold here unchanged.
    /// </summary>
    [Serializable]
    internal class GetRecordingSummaryAsync : FSharpFunc<Unit,FSharpAsync<onvif10_search.GetRecordingSummaryResponse>> {
      public odm.onvif.SearchAsync @this;
      public onvif10_search.GetRecordingSummaryRequest request;
      public override FSharpAsync<onvif10_search.GetRecordingSummaryResponse> Invoke(Unit unitVar) {
        // New Begin, End and Return objects on each Invoke mean computations built from this
        // object share no adapter instances with one another.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<onvif10_search.GetRecordingSummaryResponse,onvif10_search.GetRecordingSummaryResponse>(FSharpAsync.FromBeginEnd<onvif10_search.GetRecordingSummaryRequest,onvif10_search.GetRecordingSummaryResponse>(request, new GetRecordingSummaryBegin(@this.proxy), new GetRecordingSummaryEnd(@this.proxy), null), new GetRecordingSummaryReturn());
      }
    }
    
    /// <summary>
    /// Begin step for GetRecordingInformation; the tuple is unpacked into named locals only to pass
    /// them in order to BeginGetRecordingInformation.
    /// </summary>
    [Serializable]
    internal class GetRecordingInformationBegin : FSharpFunc<Tuple<onvif10_search.GetRecordingInformationRequest,AsyncCallback,object>,IAsyncResult> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal GetRecordingInformationBegin(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      public override IAsyncResult Invoke(Tuple<onvif10_search.GetRecordingInformationRequest,AsyncCallback,object> tupledArg) {
        onvif10_search.GetRecordingInformationRequest request = tupledArg.Item1;
        AsyncCallback callback = tupledArg.Item2;
        object state = tupledArg.Item3;
        
        return objectArg.BeginGetRecordingInformation(request, callback, state);
      }
    }
    
    /// <summary>
    /// End step whose response type fixes the result type of the whole computation built by
    /// GetRecordingInformationAsync.
    /// </summary>
    [Serializable]
    internal class GetRecordingInformationEnd : FSharpFunc<IAsyncResult,onvif10_search.GetRecordingInformationResponse> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal GetRecordingInformationEnd(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      public override onvif10_search.GetRecordingInformationResponse Invoke(IAsyncResult asyncResult) {
        return objectArg.EndGetRecordingInformation(asyncResult);
      }
    }
    
    /// <summary>
    /// Identity continuation for this operation; making it map the response to something else would
    /// also require changing the Bind type arguments and the Async class's return type.
    /// </summary>
    [Serializable]
    internal class GetRecordingInformationReturn : FSharpFunc<onvif10_search.GetRecordingInformationResponse,FSharpAsync<onvif10_search.GetRecordingInformationResponse>> {
      internal GetRecordingInformationReturn() {
        
      }
      
      public override FSharpAsync<onvif10_search.GetRecordingInformationResponse> Invoke(onvif10_search.GetRecordingInformationResponse response) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<onvif10_search.GetRecordingInformationResponse>(response);
      }
    }
    
    [Serializable]
    internal class GetRecordingInformationAsync : FSharpFunc<Unit,FSharpAsync<onvif10_search.GetRecordingInformationResponse>> {
      public odm.onvif.SearchAsync @this;
      public onvif10_search.GetRecordingInformationRequest request;
      public override FSharpAsync<onvif10_search.GetRecordingInformationResponse> Invoke(Unit unitVar) {
        // Bind runs the Return step only after End completes; because Return only wraps, this
        // computation fails exactly when BeginGetRecordingInformation or
        // EndGetRecordingInformation throws.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<onvif10_search.GetRecordingInformationResponse,onvif10_search.GetRecordingInformationResponse>(FSharpAsync.FromBeginEnd<onvif10_search.GetRecordingInformationRequest,onvif10_search.GetRecordingInformationResponse>(request, new GetRecordingInformationBegin(@this.proxy), new GetRecordingInformationEnd(@this.proxy), null), new GetRecordingInformationReturn());
      }
    }
    
    /// <summary>
    /// Begin step for GetMediaAttributes; the computation built around it keeps this instance, so
    /// every start of that one computation calls the proxy stored here.
    /// </summary>
    [Serializable]
    internal class GetMediaAttributesBegin : FSharpFunc<Tuple<onvif10_search.GetMediaAttributesRequest,AsyncCallback,object>,IAsyncResult> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal GetMediaAttributesBegin(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      public override IAsyncResult Invoke(Tuple<onvif10_search.GetMediaAttributesRequest,AsyncCallback,object> tupledArg) {
        onvif10_search.GetMediaAttributesRequest request = tupledArg.Item1;
        AsyncCallback callback = tupledArg.Item2;
        object state = tupledArg.Item3;
        
        return objectArg.BeginGetMediaAttributes(request, callback, state);
      }
    }
    
    [Serializable]
    internal class GetMediaAttributesEnd : FSharpFunc<IAsyncResult,onvif10_search.GetMediaAttributesResponse> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal GetMediaAttributesEnd(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      /// <summary>
      /// Returns whatever EndGetMediaAttributes gives, with no check for null or empty content.
      /// </summary>
      public override onvif10_search.GetMediaAttributesResponse Invoke(IAsyncResult asyncResult) {
        return objectArg.EndGetMediaAttributes(asyncResult);
      }
    }
    
    [Serializable]
    internal class GetMediaAttributesReturn : FSharpFunc<onvif10_search.GetMediaAttributesResponse,FSharpAsync<onvif10_search.GetMediaAttributesResponse>> {
      internal GetMediaAttributesReturn() {
        
      }
      
      public override FSharpAsync<onvif10_search.GetMediaAttributesResponse> Invoke(onvif10_search.GetMediaAttributesResponse response) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<onvif10_search.GetMediaAttributesResponse>(response);
      }
    }
    
    /// <summary>
    /// Deferred GetMediaAttributes call, built from the same two fields as the other Async objects;
    /// it never caches a computation, so every Invoke produces an independent one.
    /// </summary>
    [Serializable]
    internal class GetMediaAttributesAsync : FSharpFunc<Unit,FSharpAsync<onvif10_search.GetMediaAttributesResponse>> {
      public odm.onvif.SearchAsync @this;
      public onvif10_search.GetMediaAttributesRequest request;
      public override FSharpAsync<onvif10_search.GetMediaAttributesResponse> Invoke(Unit unitVar) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<onvif10_search.GetMediaAttributesResponse,onvif10_search.GetMediaAttributesResponse>(FSharpAsync.FromBeginEnd<onvif10_search.GetMediaAttributesRequest,onvif10_search.GetMediaAttributesResponse>(request, new GetMediaAttributesBegin(@this.proxy), new GetMediaAttributesEnd(@this.proxy), null), new GetMediaAttributesReturn());
      }
    }
    
    /// <summary>
    /// Begin step for FindRecordings; like every Begin class here it returns the proxy's
    /// IAsyncResult directly rather than wrapping it, so completion flows straight from the proxy
    /// to FromBeginEnd.
    /// </summary>
    [Serializable]
    internal class FindRecordingsBegin : FSharpFunc<Tuple<onvif10_search.FindRecordingsRequest,AsyncCallback,object>,IAsyncResult> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal FindRecordingsBegin(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      public override IAsyncResult Invoke(Tuple<onvif10_search.FindRecordingsRequest,AsyncCallback,object> tupledArg) {
        onvif10_search.FindRecordingsRequest request = tupledArg.Item1;
        AsyncCallback callback = tupledArg.Item2;
        object state = tupledArg.Item3;
        
        return objectArg.BeginFindRecordings(request, callback, state);
      }
    }
    
    /// <summary>
    /// End step for FindRecordings; nothing here keeps data from the response for later calls, so
    /// any value a following request needs must be placed into that request by the caller.
    /// </summary>
    [Serializable]
    internal class FindRecordingsEnd : FSharpFunc<IAsyncResult,onvif10_search.FindRecordingsResponse> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal FindRecordingsEnd(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      public override onvif10_search.FindRecordingsResponse Invoke(IAsyncResult asyncResult) {
        return objectArg.EndFindRecordings(asyncResult);
      }
    }
    
    [Serializable]
    internal class FindRecordingsReturn : FSharpFunc<onvif10_search.FindRecordingsResponse,FSharpAsync<onvif10_search.FindRecordingsResponse>> {
      internal FindRecordingsReturn() {
        
      }
      
      public override FSharpAsync<onvif10_search.FindRecordingsResponse> Invoke(onvif10_search.FindRecordingsResponse response) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<onvif10_search.FindRecordingsResponse>(response);
      }
    }
    
    /// <summary>
    /// Deferred FindRecordings call. No adapter links this response to a later
    /// GetRecordingSearchResults or EndSearch request, so any sequencing between these calls
    /// happens outside this class.
    /// </summary>
    [Serializable]
    internal class FindRecordingsAsync : FSharpFunc<Unit,FSharpAsync<onvif10_search.FindRecordingsResponse>> {
      public odm.onvif.SearchAsync @this;
      public onvif10_search.FindRecordingsRequest request;
      public override FSharpAsync<onvif10_search.FindRecordingsResponse> Invoke(Unit unitVar) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<onvif10_search.FindRecordingsResponse,onvif10_search.FindRecordingsResponse>(FSharpAsync.FromBeginEnd<onvif10_search.FindRecordingsRequest,onvif10_search.FindRecordingsResponse>(request, new FindRecordingsBegin(@this.proxy), new FindRecordingsEnd(@this.proxy), null), new FindRecordingsReturn());
      }
    }
    
    /// <summary>
    /// Begin step for GetRecordingSearchResults, with the same tuple unpacking and pass-through of
    /// callback and state as the other Begin steps.
    /// </summary>
    [Serializable]
    internal class GetRecordingSearchResultsBegin : FSharpFunc<Tuple<onvif10_search.GetRecordingSearchResultsRequest,AsyncCallback,object>,IAsyncResult> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal GetRecordingSearchResultsBegin(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      public override IAsyncResult Invoke(Tuple<onvif10_search.GetRecordingSearchResultsRequest,AsyncCallback,object> tupledArg) {
        onvif10_search.GetRecordingSearchResultsRequest request = tupledArg.Item1;
        AsyncCallback callback = tupledArg.Item2;
        object state = tupledArg.Item3;
        
        return objectArg.BeginGetRecordingSearchResults(request, callback, state);
      }
    }
    
    /// <summary>
    /// End step for GetRecordingSearchResults; this code calls it only through FromBeginEnd, once
    /// per started computation.
    /// </summary>
    [Serializable]
    internal class GetRecordingSearchResultsEnd : FSharpFunc<IAsyncResult,onvif10_search.GetRecordingSearchResultsResponse> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal GetRecordingSearchResultsEnd(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      public override onvif10_search.GetRecordingSearchResultsResponse Invoke(IAsyncResult asyncResult) {
        return objectArg.EndGetRecordingSearchResults(asyncResult);
      }
    }
    
    /// <summary>
    /// Stateless identity continuation; its empty internal constructor lets
    /// GetRecordingSearchResultsAsync create it inside the assembly.
    /// </summary>
    [Serializable]
    internal class GetRecordingSearchResultsReturn : FSharpFunc<onvif10_search.GetRecordingSearchResultsResponse,FSharpAsync<onvif10_search.GetRecordingSearchResultsResponse>> {
      internal GetRecordingSearchResultsReturn() {
        
      }
      
      public override FSharpAsync<onvif10_search.GetRecordingSearchResultsResponse> Invoke(onvif10_search.GetRecordingSearchResultsResponse response) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<onvif10_search.GetRecordingSearchResultsResponse>(response);
      }
    }
    
    /// <summary>
    /// Deferred GetRecordingSearchResults call; the request sent is whatever the field held at
    /// Invoke time, not at start time.
    /// </summary>
    [Serializable]
    internal class GetRecordingSearchResultsAsync : FSharpFunc<Unit,FSharpAsync<onvif10_search.GetRecordingSearchResultsResponse>> {
      public odm.onvif.SearchAsync @this;
      public onvif10_search.GetRecordingSearchResultsRequest request;
      public override FSharpAsync<onvif10_search.GetRecordingSearchResultsResponse> Invoke(Unit unitVar) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<onvif10_search.GetRecordingSearchResultsResponse,onvif10_search.GetRecordingSearchResultsResponse>(FSharpAsync.FromBeginEnd<onvif10_search.GetRecordingSearchResultsRequest,onvif10_search.GetRecordingSearchResultsResponse>(request, new GetRecordingSearchResultsBegin(@this.proxy), new GetRecordingSearchResultsEnd(@this.proxy), null), new GetRecordingSearchResultsReturn());
      }
    }
    
    /// <summary>
    /// Begin step for FindEvents, tied at construction to one proxy reference that later changes to
    /// the owner do not alter.
    /// </summary>
    [Serializable]
    internal class FindEventsBegin : FSharpFunc<Tuple<onvif10_search.FindEventsRequest,AsyncCallback,object>,IAsyncResult> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal FindEventsBegin(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      public override IAsyncResult Invoke(Tuple<onvif10_search.FindEventsRequest,AsyncCallback,object> tupledArg) {
        onvif10_search.FindEventsRequest request = tupledArg.Item1;
        AsyncCallback callback = tupledArg.Item2;
        object state = tupledArg.Item3;
        
        return objectArg.BeginFindEvents(request, callback, state);
      }
    }
    
    [Serializable]
    internal class FindEventsEnd : FSharpFunc<IAsyncResult,onvif10_search.FindEventsResponse> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal FindEventsEnd(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      /// <summary>
      /// An exception from EndFindEvents is not caught here, so it ends the computation with that
      /// exception.
      /// </summary>
      public override onvif10_search.FindEventsResponse Invoke(IAsyncResult asyncResult) {
        return objectArg.EndFindEvents(asyncResult);
      }
    }
    
    [Serializable]
    internal class FindEventsReturn : FSharpFunc<onvif10_search.FindEventsResponse,FSharpAsync<onvif10_search.FindEventsResponse>> {
      internal FindEventsReturn() {
        
      }
      
      public override FSharpAsync<onvif10_search.FindEventsResponse> Invoke(onvif10_search.FindEventsResponse response) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<onvif10_search.FindEventsResponse>(response);
      }
    }
    
    /// <summary>
    /// Deferred FindEvents call; like the other search-starting operations, it is connected to its
    /// result-fetching operation only through caller code.
    /// </summary>
    [Serializable]
    internal class FindEventsAsync : FSharpFunc<Unit,FSharpAsync<onvif10_search.FindEventsResponse>> {
      public odm.onvif.SearchAsync @this;
      public onvif10_search.FindEventsRequest request;
      public override FSharpAsync<onvif10_search.FindEventsResponse> Invoke(Unit unitVar) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<onvif10_search.FindEventsResponse,onvif10_search.FindEventsResponse>(FSharpAsync.FromBeginEnd<onvif10_search.FindEventsRequest,onvif10_search.FindEventsResponse>(request, new FindEventsBegin(@this.proxy), new FindEventsEnd(@this.proxy), null), new FindEventsReturn());
      }
    }
    
    /// <summary>
    /// Begin step for GetEventSearchResults; a null proxy passed to its constructor shows up as a
    /// NullReferenceException when the computation starts.
    /// </summary>
    [Serializable]
    internal class GetEventSearchResultsBegin : FSharpFunc<Tuple<onvif10_search.GetEventSearchResultsRequest,AsyncCallback,object>,IAsyncResult> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal GetEventSearchResultsBegin(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      public override IAsyncResult Invoke(Tuple<onvif10_search.GetEventSearchResultsRequest,AsyncCallback,object> tupledArg) {
        onvif10_search.GetEventSearchResultsRequest request = tupledArg.Item1;
        AsyncCallback callback = tupledArg.Item2;
        object state = tupledArg.Item3;
        
        return objectArg.BeginGetEventSearchResults(request, callback, state);
      }
    }
    
    /// <summary>
    /// End step for GetEventSearchResults; it receives the IAsyncResult produced by
    /// GetEventSearchResultsBegin in the same computation.
    /// </summary>
    [Serializable]
    internal class GetEventSearchResultsEnd : FSharpFunc<IAsyncResult,onvif10_search.GetEventSearchResultsResponse> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal GetEventSearchResultsEnd(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      public override onvif10_search.GetEventSearchResultsResponse Invoke(IAsyncResult asyncResult) {
        return objectArg.EndGetEventSearchResults(asyncResult);
      }
    }
    
    [Serializable]
    internal class GetEventSearchResultsReturn : FSharpFunc<onvif10_search.GetEventSearchResultsResponse,FSharpAsync<onvif10_search.GetEventSearchResultsResponse>> {
      internal GetEventSearchResultsReturn() {
        
      }
      
      public override FSharpAsync<onvif10_search.GetEventSearchResultsResponse> Invoke(onvif10_search.GetEventSearchResultsResponse response) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<onvif10_search.GetEventSearchResultsResponse>(response);
      }
    }
    
    /// <summary>
    /// Deferred GetEventSearchResults call; each Invoke reads the request field again, so one
    /// instance can build computations for different requests if the field is changed between
    /// Invokes.
    /// </summary>
    [Serializable]
    internal class GetEventSearchResultsAsync : FSharpFunc<Unit,FSharpAsync<onvif10_search.GetEventSearchResultsResponse>> {
      public odm.onvif.SearchAsync @this;
      public onvif10_search.GetEventSearchResultsRequest request;
      public override FSharpAsync<onvif10_search.GetEventSearchResultsResponse> Invoke(Unit unitVar) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<onvif10_search.GetEventSearchResultsResponse,onvif10_search.GetEventSearchResultsResponse>(FSharpAsync.FromBeginEnd<onvif10_search.GetEventSearchResultsRequest,onvif10_search.GetEventSearchResultsResponse>(request, new GetEventSearchResultsBegin(@this.proxy), new GetEventSearchResultsEnd(@this.proxy), null), new GetEventSearchResultsReturn());
      }
    }
    
    /// <summary>
    /// Begin step for FindPTZPosition, shaped like the others so FromBeginEnd can pass the request
    /// it was given together with its own callback and state.
    /// </summary>
    [Serializable]
    internal class FindPTZPositionBegin : FSharpFunc<Tuple<onvif10_search.FindPTZPositionRequest,AsyncCallback,object>,IAsyncResult> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal FindPTZPositionBegin(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      public override IAsyncResult Invoke(Tuple<onvif10_search.FindPTZPositionRequest,AsyncCallback,object> tupledArg) {
        onvif10_search.FindPTZPositionRequest request = tupledArg.Item1;
        AsyncCallback callback = tupledArg.Item2;
        object state = tupledArg.Item3;
        
        return objectArg.BeginFindPTZPosition(request, callback, state);
      }
    }
    
    [Serializable]
    internal class FindPTZPositionEnd : FSharpFunc<IAsyncResult,onvif10_search.FindPTZPositionResponse> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal FindPTZPositionEnd(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      /// <summary>
      /// Returns EndFindPTZPosition's response directly; its type is the value the Return step then
      /// wraps.
      /// </summary>
      public override onvif10_search.FindPTZPositionResponse Invoke(IAsyncResult asyncResult) {
        return objectArg.EndFindPTZPosition(asyncResult);
      }
    }
    
    /// <summary>
    /// Wraps through DefaultAsyncBuilder, the same builder an F# async block uses, so the result
    /// behaves like one returned from such a block.
    /// </summary>
    [Serializable]
    internal class FindPTZPositionReturn : FSharpFunc<onvif10_search.FindPTZPositionResponse,FSharpAsync<onvif10_search.FindPTZPositionResponse>> {
      internal FindPTZPositionReturn() {
        
      }
      
      public override FSharpAsync<onvif10_search.FindPTZPositionResponse> Invoke(onvif10_search.FindPTZPositionResponse response) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<onvif10_search.FindPTZPositionResponse>(response);
      }
    }
    
    [Serializable]
    internal class FindPTZPositionAsync : FSharpFunc<Unit,FSharpAsync<onvif10_search.FindPTZPositionResponse>> {
      public odm.onvif.SearchAsync @this;
      public onvif10_search.FindPTZPositionRequest request;
      public override FSharpAsync<onvif10_search.FindPTZPositionResponse> Invoke(Unit unitVar) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<onvif10_search.FindPTZPositionResponse,onvif10_search.FindPTZPositionResponse>(FSharpAsync.FromBeginEnd<onvif10_search.FindPTZPositionRequest,onvif10_search.FindPTZPositionResponse>(request, new FindPTZPositionBegin(@this.proxy), new FindPTZPositionEnd(@this.proxy), null), new FindPTZPositionReturn());
      }
    }
    
    /// <summary>
    /// Begin step for GetPTZPositionSearchResults; its callback argument is the one FromBeginEnd
    /// uses to learn that the call has finished.
    /// </summary>
    [Serializable]
    internal class GetPTZPositionSearchResultsBegin : FSharpFunc<Tuple<onvif10_search.GetPTZPositionSearchResultsRequest,AsyncCallback,object>,IAsyncResult> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal GetPTZPositionSearchResultsBegin(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      public override IAsyncResult Invoke(Tuple<onvif10_search.GetPTZPositionSearchResultsRequest,AsyncCallback,object> tupledArg) {
        onvif10_search.GetPTZPositionSearchResultsRequest request = tupledArg.Item1;
        AsyncCallback callback = tupledArg.Item2;
        object state = tupledArg.Item3;
        
        return objectArg.BeginGetPTZPositionSearchResults(request, callback, state);
      }
    }
    
    [Serializable]
    internal class GetPTZPositionSearchResultsEnd : FSharpFunc<IAsyncResult,onvif10_search.GetPTZPositionSearchResultsResponse> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal GetPTZPositionSearchResultsEnd(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      /// <summary>
      /// End step for GetPTZPositionSearchResults, passing the proxy's response on without change.
      /// </summary>
      public override onvif10_search.GetPTZPositionSearchResultsResponse Invoke(IAsyncResult asyncResult) {
        return objectArg.EndGetPTZPositionSearchResults(asyncResult);
      }
    }
    
    [Serializable]
    internal class GetPTZPositionSearchResultsReturn : FSharpFunc<onvif10_search.GetPTZPositionSearchResultsResponse,FSharpAsync<onvif10_search.GetPTZPositionSearchResultsResponse>> {
      internal GetPTZPositionSearchResultsReturn() {
        
      }
      
      public override FSharpAsync<onvif10_search.GetPTZPositionSearchResultsResponse> Invoke(onvif10_search.GetPTZPositionSearchResultsResponse response) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<onvif10_search.GetPTZPositionSearchResultsResponse>(response);
      }
    }
    
    /// <summary>
    /// Deferred GetPTZPositionSearchResults call built on the same Bind and Return chain as every
    /// other operation here.
    /// </summary>
    [Serializable]
    internal class GetPTZPositionSearchResultsAsync : FSharpFunc<Unit,FSharpAsync<onvif10_search.GetPTZPositionSearchResultsResponse>> {
      public odm.onvif.SearchAsync @this;
      public onvif10_search.GetPTZPositionSearchResultsRequest request;
      public override FSharpAsync<onvif10_search.GetPTZPositionSearchResultsResponse> Invoke(Unit unitVar) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<onvif10_search.GetPTZPositionSearchResultsResponse,onvif10_search.GetPTZPositionSearchResultsResponse>(FSharpAsync.FromBeginEnd<onvif10_search.GetPTZPositionSearchResultsRequest,onvif10_search.GetPTZPositionSearchResultsResponse>(request, new GetPTZPositionSearchResultsBegin(@this.proxy), new GetPTZPositionSearchResultsEnd(@this.proxy), null), new GetPTZPositionSearchResultsReturn());
      }
    }
    
    /// <summary>
    /// Begin step for GetSearchState; each start of a computation built with it issues a new
    /// BeginGetSearchState call.
    /// </summary>
    [Serializable]
    internal class GetSearchStateBegin : FSharpFunc<Tuple<onvif10_search.GetSearchStateRequest,AsyncCallback,object>,IAsyncResult> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal GetSearchStateBegin(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      public override IAsyncResult Invoke(Tuple<onvif10_search.GetSearchStateRequest,AsyncCallback,object> tupledArg) {
        onvif10_search.GetSearchStateRequest request = tupledArg.Item1;
        AsyncCallback callback = tupledArg.Item2;
        object state = tupledArg.Item3;
        
        return objectArg.BeginGetSearchState(request, callback, state);
      }
    }
    
    [Serializable]
    internal class GetSearchStateEnd : FSharpFunc<IAsyncResult,onvif10_search.GetSearchStateResponse> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal GetSearchStateEnd(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      /// <summary>
      /// End step for GetSearchState; the state it returns is read from the proxy when the call
      /// completes, and nothing here caches it.
      /// </summary>
      public override onvif10_search.GetSearchStateResponse Invoke(IAsyncResult asyncResult) {
        return objectArg.EndGetSearchState(asyncResult);
      }
    }
    
    [Serializable]
    internal class GetSearchStateReturn : FSharpFunc<onvif10_search.GetSearchStateResponse,FSharpAsync<onvif10_search.GetSearchStateResponse>> {
      internal GetSearchStateReturn() {
        
      }
      
      public override FSharpAsync<onvif10_search.GetSearchStateResponse> Invoke(onvif10_search.GetSearchStateResponse response) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<onvif10_search.GetSearchStateResponse>(response);
      }
    }
    
    /// <summary>
    /// Deferred GetSearchState call. Building and starting are separate, so repeated queries can
    /// either start one built computation again or invoke this object again, and both send a new
    /// request each time.
    /// </summary>
    [Serializable]
    internal class GetSearchStateAsync : FSharpFunc<Unit,FSharpAsync<onvif10_search.GetSearchStateResponse>> {
      public odm.onvif.SearchAsync @this;
      public onvif10_search.GetSearchStateRequest request;
      public override FSharpAsync<onvif10_search.GetSearchStateResponse> Invoke(Unit unitVar) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<onvif10_search.GetSearchStateResponse,onvif10_search.GetSearchStateResponse>(FSharpAsync.FromBeginEnd<onvif10_search.GetSearchStateRequest,onvif10_search.GetSearchStateResponse>(request, new GetSearchStateBegin(@this.proxy), new GetSearchStateEnd(@this.proxy), null), new GetSearchStateReturn());
      }
    }
    
    /// <summary>
    /// The operation's own name begins with End, so the proxy methods are BeginEndSearch and
    /// EndEndSearch; they follow the usual Begin/End pattern and are not the End step of another
    /// operation.
    /// </summary>
    [Serializable]
    internal class EndSearchBegin : FSharpFunc<Tuple<onvif10_search.EndSearchRequest,AsyncCallback,object>,IAsyncResult> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal EndSearchBegin(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      public override IAsyncResult Invoke(Tuple<onvif10_search.EndSearchRequest,AsyncCallback,object> tupledArg) {
        onvif10_search.EndSearchRequest request = tupledArg.Item1;
        AsyncCallback callback = tupledArg.Item2;
        object state = tupledArg.Item3;
        
        return objectArg.BeginEndSearch(request, callback, state);
      }
    }
    
    [Serializable]
    internal class EndSearchEnd : FSharpFunc<IAsyncResult,onvif10_search.EndSearchResponse> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal EndSearchEnd(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      /// <summary>
      /// Completes a BeginEndSearch call by calling EndEndSearch with its IAsyncResult; an
      /// exception it throws fails the computation.
      /// </summary>
      public override onvif10_search.EndSearchResponse Invoke(IAsyncResult asyncResult) {
        return objectArg.EndEndSearch(asyncResult);
      }
    }
    
    [Serializable]
    internal class EndSearchReturn : FSharpFunc<onvif10_search.EndSearchResponse,FSharpAsync<onvif10_search.EndSearchResponse>> {
      internal EndSearchReturn() {
        
      }
      
      public override FSharpAsync<onvif10_search.EndSearchResponse> Invoke(onvif10_search.EndSearchResponse response) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<onvif10_search.EndSearchResponse>(response);
      }
    }
    
    /// <summary>
    /// Deferred EndSearch call; nothing in this class records whether it has been sent, so building
    /// or starting it more than once is not prevented here.
    /// </summary>
    [Serializable]
    internal class EndSearchAsync : FSharpFunc<Unit,FSharpAsync<onvif10_search.EndSearchResponse>> {
      public odm.onvif.SearchAsync @this;
      public onvif10_search.EndSearchRequest request;
      public override FSharpAsync<onvif10_search.EndSearchResponse> Invoke(Unit unitVar) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<onvif10_search.EndSearchResponse,onvif10_search.EndSearchResponse>(FSharpAsync.FromBeginEnd<onvif10_search.EndSearchRequest,onvif10_search.EndSearchResponse>(request, new EndSearchBegin(@this.proxy), new EndSearchEnd(@this.proxy), null), new EndSearchReturn());
      }
    }
    
    /// <summary>
    /// Begin step for FindMetadata, holding the proxy that its End partner in the same Invoke also
    /// holds.
    /// </summary>
    [Serializable]
    internal class FindMetadataBegin : FSharpFunc<Tuple<onvif10_search.FindMetadataRequest,AsyncCallback,object>,IAsyncResult> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal FindMetadataBegin(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      public override IAsyncResult Invoke(Tuple<onvif10_search.FindMetadataRequest,AsyncCallback,object> tupledArg) {
        onvif10_search.FindMetadataRequest request = tupledArg.Item1;
        AsyncCallback callback = tupledArg.Item2;
        object state = tupledArg.Item3;
        
        return objectArg.BeginFindMetadata(request, callback, state);
      }
    }
    
    [Serializable]
    internal class FindMetadataEnd : FSharpFunc<IAsyncResult,onvif10_search.FindMetadataResponse> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal FindMetadataEnd(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      /// <summary>
      /// End step for FindMetadata, returning the proxy's response object as is.
      /// </summary>
      public override onvif10_search.FindMetadataResponse Invoke(IAsyncResult asyncResult) {
        return objectArg.EndFindMetadata(asyncResult);
      }
    }
    
    [Serializable]
    internal class FindMetadataReturn : FSharpFunc<onvif10_search.FindMetadataResponse,FSharpAsync<onvif10_search.FindMetadataResponse>> {
      internal FindMetadataReturn() {
        
      }
      
      public override FSharpAsync<onvif10_search.FindMetadataResponse> Invoke(onvif10_search.FindMetadataResponse response) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<onvif10_search.FindMetadataResponse>(response);
      }
    }
    
    /// <summary>
    /// Deferred FindMetadata call; like FindRecordings and FindEvents, its response is not passed
    /// to any result-fetching adapter by this code.
    /// </summary>
    [Serializable]
    internal class FindMetadataAsync : FSharpFunc<Unit,FSharpAsync<onvif10_search.FindMetadataResponse>> {
      public odm.onvif.SearchAsync @this;
      public onvif10_search.FindMetadataRequest request;
      public override FSharpAsync<onvif10_search.FindMetadataResponse> Invoke(Unit unitVar) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<onvif10_search.FindMetadataResponse,onvif10_search.FindMetadataResponse>(FSharpAsync.FromBeginEnd<onvif10_search.FindMetadataRequest,onvif10_search.FindMetadataResponse>(request, new FindMetadataBegin(@this.proxy), new FindMetadataEnd(@this.proxy), null), new FindMetadataReturn());
      }
    }
    
    /// <summary>
    /// Begin step for GetMetadataSearchResults, unpacking the tuple from FromBeginEnd and
    /// forwarding all three parts to BeginGetMetadataSearchResults.
    /// </summary>
    [Serializable]
    internal class GetMetadataSearchResultsBegin : FSharpFunc<Tuple<onvif10_search.GetMetadataSearchResultsRequest,AsyncCallback,object>,IAsyncResult> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal GetMetadataSearchResultsBegin(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      public override IAsyncResult Invoke(Tuple<onvif10_search.GetMetadataSearchResultsRequest,AsyncCallback,object> tupledArg) {
        onvif10_search.GetMetadataSearchResultsRequest request = tupledArg.Item1;
        AsyncCallback callback = tupledArg.Item2;
        object state = tupledArg.Item3;
        
        return objectArg.BeginGetMetadataSearchResults(request, callback, state);
      }
    }
    
    [Serializable]
    internal class GetMetadataSearchResultsEnd : FSharpFunc<IAsyncResult,onvif10_search.GetMetadataSearchResultsResponse> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] public onvif10_search.SearchPort objectArg;
      internal GetMetadataSearchResultsEnd(onvif10_search.SearchPort objectArg) {
        this.objectArg = objectArg;
      }
      
      /// <summary>
      /// End step for GetMetadataSearchResults; the IAsyncResult must be the one
      /// BeginGetMetadataSearchResults returned on this same proxy.
      /// </summary>
      public override onvif10_search.GetMetadataSearchResultsResponse Invoke(IAsyncResult asyncResult) {
        return objectArg.EndGetMetadataSearchResults(asyncResult);
      }
    }
    
    [Serializable]
    internal class GetMetadataSearchResultsReturn : FSharpFunc<onvif10_search.GetMetadataSearchResultsResponse,FSharpAsync<onvif10_search.GetMetadataSearchResultsResponse>> {
      internal GetMetadataSearchResultsReturn() {
        
      }
      
      public override FSharpAsync<onvif10_search.GetMetadataSearchResultsResponse> Invoke(onvif10_search.GetMetadataSearchResultsResponse response) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<onvif10_search.GetMetadataSearchResultsResponse>(response);
      }
    }
    
    /// <summary>
    /// Deferred GetMetadataSearchResults call; both fields must be set before Invoke, since a null
    /// owner throws at Invoke and a null request is passed on unchecked.
    /// </summary>
    [Serializable]
    internal class GetMetadataSearchResultsAsync : FSharpFunc<Unit,FSharpAsync<onvif10_search.GetMetadataSearchResultsResponse>> {
      public odm.onvif.SearchAsync @this;
      public onvif10_search.GetMetadataSearchResultsRequest request;
      public override FSharpAsync<onvif10_search.GetMetadataSearchResultsResponse> Invoke(Unit unitVar) {
        // Same chain as the other operations: FromBeginEnd with fresh Begin and End objects over
        // the owner's proxy, no cancel action, and an identity Return step, so the result is
        // EndGetMetadataSearchResults's response.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<onvif10_search.GetMetadataSearchResultsResponse,onvif10_search.GetMetadataSearchResultsResponse>(FSharpAsync.FromBeginEnd<onvif10_search.GetMetadataSearchResultsRequest,onvif10_search.GetMetadataSearchResultsResponse>(request, new GetMetadataSearchResultsBegin(@this.proxy), new GetMetadataSearchResultsEnd(@this.proxy), null), new GetMetadataSearchResultsReturn());
      }
    }
  }
}
