/*
 * Wraps the Begin/End asynchronous operations of an ONVIF device proxy as F# async computations
 * that return a single value. Each operation follows the same pattern. A workflow object builds
 * the request and reads the proxy from the DeviceAsync it holds. FSharpAsync.FromBeginEnd then
 * turns a Begin func and an End func over that proxy into an async of the raw response. Bind hands
 * the response to a continuation that picks out the field callers need, or substitutes a default.
 * Nothing runs on the device until the returned async is started; the classes themselves keep no
 * state beyond the references they are given.
 */
using System;
using Microsoft.FSharp.Core;

namespace OnvifDeviceAsyncWrappers {
  static partial class DeviceAsyncHelpers
  {
    /// <summary>
    /// Adapts BeginGetCapabilities to the tupled function shape FromBeginEnd expects. FromBeginEnd
    /// supplies the AsyncCallback and state itself, so callers never build the tuple by hand.
    /// </summary>
    [Serializable]
    internal class GetCapabilitiesBeginFunc : FSharpFunc<System.Tuple<onvif10_device.GetCapabilitiesRequest, System.AsyncCallback, object>, System.IAsyncResult> {
      /// <summary>
      /// Hidden from debugger variable windows; it is the proxy whose Begin and End methods are
      /// paired for one request.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public readonly onvif10_device.Device objectArg;
      /// <summary>
      /// The same proxy must go to both the Begin and End funcs of one call, because End accepts
      /// only an IAsyncResult produced by that proxy's own Begin.
      /// </summary>
      internal GetCapabilitiesBeginFunc(onvif10_device.Device objectArg) {
        this.objectArg = objectArg;
      }
      /// <summary>
      /// Item1 is the request, Item2 the completion callback FromBeginEnd registers, and Item3 its
      /// state object, forwarded in that order.
      /// </summary>
      public override System.IAsyncResult Invoke(System.Tuple<onvif10_device.GetCapabilitiesRequest, System.AsyncCallback, object> tupledArg) {
        return this.objectArg.BeginGetCapabilities(tupledArg.Item1, tupledArg.Item2, tupledArg.Item3);
      }
    }

    /// <summary>
    /// Completes the call started by GetCapabilitiesBeginFunc. A fault raised by EndGetCapabilities
    /// surfaces as an exception in the async rather than in this object.
    /// </summary>
    [Serializable]
    internal class GetCapabilitiesEndFunc : FSharpFunc<System.IAsyncResult, onvif10_device.GetCapabilitiesResponse> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public readonly onvif10_device.Device objectArg;
      internal GetCapabilitiesEndFunc(onvif10_device.Device objectArg) {
        this.objectArg = objectArg;
      }
      public override onvif10_device.GetCapabilitiesResponse Invoke(System.IAsyncResult asyncResult) {
        return this.objectArg.EndGetCapabilities(asyncResult);
      }
    }

    /// <summary>
    /// Runs after the response arrives and reduces it to its Capabilities. It is the only
    /// continuation here that replaces a null payload with a default.
    /// </summary>
    [Serializable]
    internal class CapabilitiesResultContinuation : FSharpFunc<onvif10_device.GetCapabilitiesResponse, Microsoft.FSharp.Control.FSharpAsync<onvif.services.Capabilities>> {
      internal CapabilitiesResultContinuation() {
      }
      /// <summary>
      /// The parameter is never null in practice when reached through Bind, since a failed End
      /// throws before this runs; only the Capabilities field inside it is checked.
      /// </summary>
      public override Microsoft.FSharp.Control.FSharpAsync<onvif.services.Capabilities> Invoke(onvif10_device.GetCapabilitiesResponse _arg1) {
        onvif.services.Capabilities capabilities = _arg1.Capabilities;
        // The reference comparison through object skips any overloaded equality operator on the
        // generated type.
        if ((object) capabilities != (object) null)
          return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Return<onvif.services.Capabilities>(_arg1.Capabilities);
        // A device that answers without a Capabilities element yields an empty Capabilities
        // instance, so callers can read properties without a null check at the top level; nested
        // members may still be null.
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Return<onvif.services.Capabilities>(new onvif.services.Capabilities());
      }
    }

    [Serializable]
    internal partial class GetCapabilitiesWorkflow : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<onvif.services.Capabilities>> {
      /// <summary>
      /// The DeviceAsync whose proxy field supplies the device connection; it is read when Invoke
      /// runs, not when the workflow object is created.
      /// </summary>
      public odm.onvif.DeviceAsync @this;
      /// <summary>
      /// The fully built request. GetCapabilitiesByCategoryWorkflow fills in its Category array
      /// before handing it over.
      /// </summary>
      public onvif10_device.GetCapabilitiesRequest request;
      /// <summary>
      /// Builds, but does not start, the async; the Unit argument only marks this as a deferred
      /// body suitable for Delay.
      /// </summary>
      public override Microsoft.FSharp.Control.FSharpAsync<onvif.services.Capabilities> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
        // The proxy is read twice here, but both reads happen in the same Invoke, so Begin and End
        // see one instance. The final null is the absent cancel action, so cancelling the async
        // stops waiting without calling anything to abort the pending request.
        Microsoft.FSharp.Control.FSharpAsync<onvif10_device.GetCapabilitiesResponse> call = Microsoft.FSharp.Control.FSharpAsync.FromBeginEnd<onvif10_device.GetCapabilitiesRequest, onvif10_device.GetCapabilitiesResponse>(this.request, new DeviceAsyncHelpers.GetCapabilitiesBeginFunc(this.@this.proxy), new DeviceAsyncHelpers.GetCapabilitiesEndFunc(this.@this.proxy), null);
        // Sequences the remote call and the null-to-default mapping. The mapping runs only after
        // EndGetCapabilities returns successfully.
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<onvif10_device.GetCapabilitiesResponse, onvif.services.Capabilities>(call, new DeviceAsyncHelpers.CapabilitiesResultContinuation());
      }
    }

    /// <summary>
    /// Entry point for a capabilities query. It normalises the requested categories and defers the
    /// actual call to GetCapabilitiesWorkflow.
    /// </summary>
    [Serializable]
    internal class GetCapabilitiesByCategoryWorkflow : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<onvif.services.Capabilities>> {
      public odm.onvif.DeviceAsync @this;
      /// <summary>
      /// May be null or empty. Both cases are treated as a request for every category.
      /// </summary>
      public onvif.services.CapabilityCategory[] categories;
      public override Microsoft.FSharp.Control.FSharpAsync<onvif.services.Capabilities> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
        // A fresh request is made on every Invoke, so running the async twice never shares a
        // request object between calls.
        onvif10_device.GetCapabilitiesRequest request = new onvif10_device.GetCapabilitiesRequest();
        Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> setCategories;
        // Null is tested first so Length is never read on a null array. For example, null and new
        // CapabilityCategory[0] both take this branch.
        if ((object) this.categories == (object) null || this.categories.Length == 0) {
          // A one-element array holding All replaces the missing choice. Callers passing nothing
          // therefore receive every capability set the device reports instead of sending an empty
          // Category list.
          request.Category = new onvif.services.CapabilityCategory[1]{ onvif.services.CapabilityCategory.All };
          // Zero is an async that does nothing and yields unit; it stands in for the branch's
          // effect, which has already been applied to request.
          setCategories = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        } else {
          // A non-empty array is sent unchanged. For example, { Media, PTZ } goes to the device
          // exactly as given, with no reordering or deduplication.
          request.Category = this.categories;
          setCategories = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        // Combine runs setCategories and then the delayed body. Delay means
        // GetCapabilitiesWorkflow.Invoke, and with it the FromBeginEnd setup and proxy read,
        // happens only once the resulting async is started.
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Combine<onvif.services.Capabilities>(setCategories, Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<onvif.services.Capabilities>(new DeviceAsyncHelpers.GetCapabilitiesWorkflow(this.@this, request)));
      }
    }

    /// <summary>
    /// Adapts BeginGetDeviceInformation to FromBeginEnd's tupled begin shape, passing request,
    /// callback and state through in order.
    /// </summary>
    [Serializable]
    internal class GetDeviceInformationBeginFunc : FSharpFunc<System.Tuple<onvif10_device.GetDeviceInformationRequest, System.AsyncCallback, object>, System.IAsyncResult> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public readonly onvif10_device.Device objectArg;
      internal GetDeviceInformationBeginFunc(onvif10_device.Device objectArg) {
        this.objectArg = objectArg;
      }
      public override System.IAsyncResult Invoke(System.Tuple<onvif10_device.GetDeviceInformationRequest, System.AsyncCallback, object> tupledArg) {
        return this.objectArg.BeginGetDeviceInformation(tupledArg.Item1, tupledArg.Item2, tupledArg.Item3);
      }
    }

    [Serializable]
    internal class GetDeviceInformationEndFunc : FSharpFunc<System.IAsyncResult, onvif10_device.GetDeviceInformationResponse> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public readonly onvif10_device.Device objectArg;
      internal GetDeviceInformationEndFunc(onvif10_device.Device objectArg) {
        this.objectArg = objectArg;
      }
      public override onvif10_device.GetDeviceInformationResponse Invoke(System.IAsyncResult asyncResult) {
        return this.objectArg.EndGetDeviceInformation(asyncResult);
      }
    }

    /// <summary>
    /// Passes the device-information response through unchanged. The manufacturer, model and
    /// related fields therefore stay together in one object rather than being split out.
    /// </summary>
    [Serializable]
    internal class DeviceInformationResultContinuation : FSharpFunc<onvif10_device.GetDeviceInformationResponse, Microsoft.FSharp.Control.FSharpAsync<onvif10_device.GetDeviceInformationResponse>> {
      internal DeviceInformationResultContinuation() {
      }
      /// <summary>
      /// No null check is made here, unlike the capabilities continuation; whatever
      /// EndGetDeviceInformation returned is what the caller receives.
      /// </summary>
      public override Microsoft.FSharp.Control.FSharpAsync<onvif10_device.GetDeviceInformationResponse> Invoke(onvif10_device.GetDeviceInformationResponse _arg2) {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Return<onvif10_device.GetDeviceInformationResponse>(_arg2);
      }
    }

    /// <summary>
    /// Query workflow with no parameters. Only the DeviceAsync is captured, because the request
    /// carries no fields.
    /// </summary>
    [Serializable]
    internal class GetDeviceInformationWorkflow : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<onvif10_device.GetDeviceInformationResponse>> {
      public odm.onvif.DeviceAsync @this;
      public override Microsoft.FSharp.Control.FSharpAsync<onvif10_device.GetDeviceInformationResponse> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
        // An empty request object is enough, since the operation takes no arguments.
        onvif10_device.GetDeviceInformationRequest request = new onvif10_device.GetDeviceInformationRequest();
        // The proxy is read here at Invoke time, so Begin and End go to the same instance; null
        // means no cancel action is registered.
        Microsoft.FSharp.Control.FSharpAsync<onvif10_device.GetDeviceInformationResponse> call = Microsoft.FSharp.Control.FSharpAsync.FromBeginEnd<onvif10_device.GetDeviceInformationRequest, onvif10_device.GetDeviceInformationResponse>(request, new DeviceAsyncHelpers.GetDeviceInformationBeginFunc(this.@this.proxy), new DeviceAsyncHelpers.GetDeviceInformationEndFunc(this.@this.proxy), null);
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<onvif10_device.GetDeviceInformationResponse, onvif10_device.GetDeviceInformationResponse>(call, new DeviceAsyncHelpers.DeviceInformationResultContinuation());
      }
    }

    /// <summary>
    /// Adapts BeginGetScopes to the tupled begin shape FromBeginEnd requires.
    /// </summary>
    [Serializable]
    internal class GetScopesBeginFunc : FSharpFunc<System.Tuple<onvif10_device.GetScopesRequest, System.AsyncCallback, object>, System.IAsyncResult> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public readonly onvif10_device.Device objectArg;
      internal GetScopesBeginFunc(onvif10_device.Device objectArg) {
        this.objectArg = objectArg;
      }
      public override System.IAsyncResult Invoke(System.Tuple<onvif10_device.GetScopesRequest, System.AsyncCallback, object> tupledArg) {
        return this.objectArg.BeginGetScopes(tupledArg.Item1, tupledArg.Item2, tupledArg.Item3);
      }
    }

    [Serializable]
    internal class GetScopesEndFunc : FSharpFunc<System.IAsyncResult, onvif10_device.GetScopesResponse> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public readonly onvif10_device.Device objectArg;
      internal GetScopesEndFunc(onvif10_device.Device objectArg) {
        this.objectArg = objectArg;
      }
      public override onvif10_device.GetScopesResponse Invoke(System.IAsyncResult asyncResult) {
        return this.objectArg.EndGetScopes(asyncResult);
      }
    }

    /// <summary>
    /// Extracts the Scopes array from the response.
    /// </summary>
    [Serializable]
    internal class ScopesResultContinuation : FSharpFunc<onvif10_device.GetScopesResponse, Microsoft.FSharp.Control.FSharpAsync<onvif.services.Scope[]>> {
      internal ScopesResultContinuation() {
      }
      /// <summary>
      /// Returns the array as received. If the device sends no scopes this may be null rather than
      /// empty, since no default is substituted here.
      /// </summary>
      public override Microsoft.FSharp.Control.FSharpAsync<onvif.services.Scope[]> Invoke(onvif10_device.GetScopesResponse _arg3) {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Return<onvif.services.Scope[]>(_arg3.Scopes);
      }
    }

    /// <summary>
    /// Fetches the device's scope list. The request is parameterless, so each Invoke builds a new
    /// empty GetScopesRequest.
    /// </summary>
    [Serializable]
    internal class GetScopesWorkflow : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<onvif.services.Scope[]>> {
      public odm.onvif.DeviceAsync @this;
      public override Microsoft.FSharp.Control.FSharpAsync<onvif.services.Scope[]> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
        onvif10_device.GetScopesRequest request = new onvif10_device.GetScopesRequest();
        Microsoft.FSharp.Control.FSharpAsync<onvif10_device.GetScopesResponse> call = Microsoft.FSharp.Control.FSharpAsync.FromBeginEnd<onvif10_device.GetScopesRequest, onvif10_device.GetScopesResponse>(request, new DeviceAsyncHelpers.GetScopesBeginFunc(this.@this.proxy), new DeviceAsyncHelpers.GetScopesEndFunc(this.@this.proxy), null);
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<onvif10_device.GetScopesResponse, onvif.services.Scope[]>(call, new DeviceAsyncHelpers.ScopesResultContinuation());
      }
    }

    /// <summary>
    /// Adapts BeginSetScopes to FromBeginEnd's tupled begin shape, with request, callback and state
    /// forwarded in order.
    /// </summary>
    [Serializable]
    internal class SetScopesBeginFunc : FSharpFunc<System.Tuple<onvif10_device.SetScopesRequest, System.AsyncCallback, object>, System.IAsyncResult> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public readonly onvif10_device.Device objectArg;
      internal SetScopesBeginFunc(onvif10_device.Device objectArg) {
        this.objectArg = objectArg;
      }
      public override System.IAsyncResult Invoke(System.Tuple<onvif10_device.SetScopesRequest, System.AsyncCallback, object> tupledArg) {
        return this.objectArg.BeginSetScopes(tupledArg.Item1, tupledArg.Item2, tupledArg.Item3);
      }
    }

    [Serializable]
    internal class SetScopesEndFunc : FSharpFunc<System.IAsyncResult, onvif10_device.SetScopesResponse> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public readonly onvif10_device.Device objectArg;
      internal SetScopesEndFunc(onvif10_device.Device objectArg) {
        this.objectArg = objectArg;
      }
      public override onvif10_device.SetScopesResponse Invoke(System.IAsyncResult asyncResult) {
        return this.objectArg.EndSetScopes(asyncResult);
      }
    }

    /// <summary>
    /// Discards the SetScopes response, which carries nothing the caller needs, and signals
    /// completion only.
    /// </summary>
    [Serializable]
    internal class SetScopesResultContinuation : FSharpFunc<onvif10_device.SetScopesResponse, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> {
      internal SetScopesResultContinuation() {
      }
      /// <summary>
      /// Unit is represented by null at runtime, so this cast yields the unit value rather than a
      /// missing result.
      /// </summary>
      public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(onvif10_device.SetScopesResponse _arg4) {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Return<Microsoft.FSharp.Core.Unit>((Microsoft.FSharp.Core.Unit) null);
      }
    }

    /// <summary>
    /// Replaces the device's configurable scopes with the given strings and completes with unit
    /// once the device acknowledges.
    /// </summary>
    [Serializable]
    internal class SetScopesWorkflow : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> {
      public odm.onvif.DeviceAsync @this;
      /// <summary>
      /// Assigned straight to the request; null or empty arrays are not checked here, so what
      /// reaches the device is exactly this value.
      /// </summary>
      public string[] scopes;
      public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
        onvif10_device.SetScopesRequest request = new onvif10_device.SetScopesRequest();
        // The request is filled before FromBeginEnd is built, so the Begin call always sees the
        // scopes captured on this workflow.
        request.Scopes = this.scopes;
        Microsoft.FSharp.Control.FSharpAsync<onvif10_device.SetScopesResponse> call = Microsoft.FSharp.Control.FSharpAsync.FromBeginEnd<onvif10_device.SetScopesRequest, onvif10_device.SetScopesResponse>(request, new DeviceAsyncHelpers.SetScopesBeginFunc(this.@this.proxy), new DeviceAsyncHelpers.SetScopesEndFunc(this.@this.proxy), null);
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<onvif10_device.SetScopesResponse, Microsoft.FSharp.Core.Unit>(call, new DeviceAsyncHelpers.SetScopesResultContinuation());
      }
    }

    /// <summary>
    /// Adapts BeginGetNetworkInterfaces to the tupled function FromBeginEnd calls to start the
    /// request.
    /// </summary>
    [Serializable]
    internal class GetNetworkInterfacesBeginFunc : FSharpFunc<System.Tuple<onvif10_device.GetNetworkInterfacesRequest, System.AsyncCallback, object>, System.IAsyncResult> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public readonly onvif10_device.Device objectArg;
      internal GetNetworkInterfacesBeginFunc(onvif10_device.Device objectArg) {
        this.objectArg = objectArg;
      }
      public override System.IAsyncResult Invoke(System.Tuple<onvif10_device.GetNetworkInterfacesRequest, System.AsyncCallback, object> tupledArg) {
        return this.objectArg.BeginGetNetworkInterfaces(tupledArg.Item1, tupledArg.Item2, tupledArg.Item3);
      }
    }

    [Serializable]
    internal class GetNetworkInterfacesEndFunc : FSharpFunc<System.IAsyncResult, onvif10_device.GetNetworkInterfacesResponse> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public readonly onvif10_device.Device objectArg;
      internal GetNetworkInterfacesEndFunc(onvif10_device.Device objectArg) {
        this.objectArg = objectArg;
      }
      public override onvif10_device.GetNetworkInterfacesResponse Invoke(System.IAsyncResult asyncResult) {
        return this.objectArg.EndGetNetworkInterfaces(asyncResult);
      }
    }

    /// <summary>
    /// Reduces the response to its NetworkInterfaces array.
    /// </summary>
    [Serializable]
    internal class NetworkInterfacesResultContinuation : FSharpFunc<onvif10_device.GetNetworkInterfacesResponse, Microsoft.FSharp.Control.FSharpAsync<onvif.services.NetworkInterface[]>> {
      internal NetworkInterfacesResultContinuation() {
      }
      /// <summary>
      /// The array is returned as the device sent it. No default replaces a null value, so callers
      /// must handle a missing list themselves.
      /// </summary>
      public override Microsoft.FSharp.Control.FSharpAsync<onvif.services.NetworkInterface[]> Invoke(onvif10_device.GetNetworkInterfacesResponse _arg5) {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Return<onvif.services.NetworkInterface[]>(_arg5.NetworkInterfaces);
      }
    }

    [Serializable]
    internal class GetNetworkInterfacesWorkflow : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<onvif.services.NetworkInterface[]>> {
      public odm.onvif.DeviceAsync @this;
      public override Microsoft.FSharp.Control.FSharpAsync<onvif.services.NetworkInterface[]> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
        onvif10_device.GetNetworkInterfacesRequest request = new onvif10_device.GetNetworkInterfacesRequest();
        Microsoft.FSharp.Control.FSharpAsync<onvif10_device.GetNetworkInterfacesResponse> call = Microsoft.FSharp.Control.FSharpAsync.FromBeginEnd<onvif10_device.GetNetworkInterfacesRequest, onvif10_device.GetNetworkInterfacesResponse>(request, new DeviceAsyncHelpers.GetNetworkInterfacesBeginFunc(this.@this.proxy), new DeviceAsyncHelpers.GetNetworkInterfacesEndFunc(this.@this.proxy), null);
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<onvif10_device.GetNetworkInterfacesResponse, onvif.services.NetworkInterface[]>(call, new DeviceAsyncHelpers.NetworkInterfacesResultContinuation());
      }
    }

    /// <summary>
    /// Adapts BeginSetNetworkInterfaces to FromBeginEnd's tupled begin shape.
    /// </summary>
    [Serializable]
    internal class SetNetworkInterfacesBeginFunc : FSharpFunc<System.Tuple<onvif10_device.SetNetworkInterfacesRequest, System.AsyncCallback, object>, System.IAsyncResult> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public readonly onvif10_device.Device objectArg;
      internal SetNetworkInterfacesBeginFunc(onvif10_device.Device objectArg) {
        this.objectArg = objectArg;
      }
      public override System.IAsyncResult Invoke(System.Tuple<onvif10_device.SetNetworkInterfacesRequest, System.AsyncCallback, object> tupledArg) {
        return this.objectArg.BeginSetNetworkInterfaces(tupledArg.Item1, tupledArg.Item2, tupledArg.Item3);
      }
    }

    [Serializable]
    internal class SetNetworkInterfacesEndFunc : FSharpFunc<System.IAsyncResult, onvif10_device.SetNetworkInterfacesResponse> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public readonly onvif10_device.Device objectArg;
      internal SetNetworkInterfacesEndFunc(onvif10_device.Device objectArg) {
        this.objectArg = objectArg;
      }
      public override onvif10_device.SetNetworkInterfacesResponse Invoke(System.IAsyncResult asyncResult) {
        return this.objectArg.EndSetNetworkInterfaces(asyncResult);
      }
    }

    /// <summary>
    /// Maps the set-interface response to its RebootNeeded flag, the only part returned to the
    /// caller.
    /// </summary>
    [Serializable]
    internal class RebootNeededResultContinuation : FSharpFunc<onvif10_device.SetNetworkInterfacesResponse, Microsoft.FSharp.Control.FSharpAsync<bool>> {
      internal RebootNeededResultContinuation() {
      }
      /// <summary>
      /// A true result means the device reports that the new settings take effect only after a
      /// reboot; this code just passes the flag on and triggers nothing itself.
      /// </summary>
      public override Microsoft.FSharp.Control.FSharpAsync<bool> Invoke(onvif10_device.SetNetworkInterfacesResponse _arg6) {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Return<bool>(_arg6.RebootNeeded);
      }
    }

    /// <summary>
    /// Applies one network interface configuration and yields the device's reboot-needed flag.
    /// </summary>
    [Serializable]
    internal class SetNetworkInterfacesWorkflow : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<bool>> {
      public odm.onvif.DeviceAsync @this;
      /// <summary>
      /// Identifies which interface the configuration targets and is sent unchanged as
      /// InterfaceToken.
      /// </summary>
      public string token;
      public onvif.services.NetworkInterfaceSetConfiguration networkInterface;
      public override Microsoft.FSharp.Control.FSharpAsync<bool> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
        onvif10_device.SetNetworkInterfacesRequest request = new onvif10_device.SetNetworkInterfacesRequest();
        // Both fields are set before the call is built. Because the request is created inside
        // Invoke, each run of the async sends the token and configuration held at that moment.
        request.InterfaceToken = this.token;
        request.NetworkInterface = this.networkInterface;
        Microsoft.FSharp.Control.FSharpAsync<onvif10_device.SetNetworkInterfacesResponse> call = Microsoft.FSharp.Control.FSharpAsync.FromBeginEnd<onvif10_device.SetNetworkInterfacesRequest, onvif10_device.SetNetworkInterfacesResponse>(request, new DeviceAsyncHelpers.SetNetworkInterfacesBeginFunc(this.@this.proxy), new DeviceAsyncHelpers.SetNetworkInterfacesEndFunc(this.@this.proxy), null);
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<onvif10_device.SetNetworkInterfacesResponse, bool>(call, new DeviceAsyncHelpers.RebootNeededResultContinuation());
      }
    }

    /// <summary>
    /// Adapts BeginGetNetworkDefaultGateway to the tupled begin shape FromBeginEnd expects.
    /// </summary>
    [Serializable]
    internal class GetNetworkDefaultGatewayBeginFunc : FSharpFunc<System.Tuple<onvif10_device.GetNetworkDefaultGatewayRequest, System.AsyncCallback, object>, System.IAsyncResult> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public readonly onvif10_device.Device objectArg;
      internal GetNetworkDefaultGatewayBeginFunc(onvif10_device.Device objectArg) {
        this.objectArg = objectArg;
      }
      public override System.IAsyncResult Invoke(System.Tuple<onvif10_device.GetNetworkDefaultGatewayRequest, System.AsyncCallback, object> tupledArg) {
        return this.objectArg.BeginGetNetworkDefaultGateway(tupledArg.Item1, tupledArg.Item2, tupledArg.Item3);
      }
    }

    [Serializable]
    internal class GetNetworkDefaultGatewayEndFunc : FSharpFunc<System.IAsyncResult, onvif10_device.GetNetworkDefaultGatewayResponse> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public readonly onvif10_device.Device objectArg;
      internal GetNetworkDefaultGatewayEndFunc(onvif10_device.Device objectArg) {
        this.objectArg = objectArg;
      }
      public override onvif10_device.GetNetworkDefaultGatewayResponse Invoke(System.IAsyncResult asyncResult) {
        return this.objectArg.EndGetNetworkDefaultGateway(asyncResult);
      }
    }

    /// <summary>
    /// Extracts the NetworkGateway from the default-gateway response.
    /// </summary>
    [Serializable]
    internal class NetworkGatewayResultContinuation : FSharpFunc<onvif10_device.GetNetworkDefaultGatewayResponse, Microsoft.FSharp.Control.FSharpAsync<onvif.services.NetworkGateway>> {
      internal NetworkGatewayResultContinuation() {
      }
      /// <summary>
      /// Returns the gateway object as received, with no null fallback.
      /// </summary>
      public override Microsoft.FSharp.Control.FSharpAsync<onvif.services.NetworkGateway> Invoke(onvif10_device.GetNetworkDefaultGatewayResponse _arg7) {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Return<onvif.services.NetworkGateway>(_arg7.NetworkGateway);
      }
    }

    /// <summary>
    /// Parameterless query for the default gateway, following the same build, call and extract
    /// sequence as the other getters.
    /// </summary>
    [Serializable]
    internal class GetNetworkDefaultGatewayWorkflow : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<onvif.services.NetworkGateway>> {
      public odm.onvif.DeviceAsync @this;
      public override Microsoft.FSharp.Control.FSharpAsync<onvif.services.NetworkGateway> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
        onvif10_device.GetNetworkDefaultGatewayRequest request = new onvif10_device.GetNetworkDefaultGatewayRequest();
        // Begin and End funcs are built from one read of the proxy field inside this Invoke, so
        // both halves of the call target the same proxy; null registers no cancel action.
        Microsoft.FSharp.Control.FSharpAsync<onvif10_device.GetNetworkDefaultGatewayResponse> call = Microsoft.FSharp.Control.FSharpAsync.FromBeginEnd<onvif10_device.GetNetworkDefaultGatewayRequest, onvif10_device.GetNetworkDefaultGatewayResponse>(request, new DeviceAsyncHelpers.GetNetworkDefaultGatewayBeginFunc(this.@this.proxy), new DeviceAsyncHelpers.GetNetworkDefaultGatewayEndFunc(this.@this.proxy), null);
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<onvif10_device.GetNetworkDefaultGatewayResponse, onvif.services.NetworkGateway>(call, new DeviceAsyncHelpers.NetworkGatewayResultContinuation());
      }
    }
  }
}
