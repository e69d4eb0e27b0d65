using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using OnvifDeviceAsyncWrappers;

namespace odm.onvif {
  /// <summary>
  /// F# async access to an ONVIF device service. Each member returns a cold async that runs the
  /// matching DeviceAsyncHelpers workflow on the proxy when started.
  /// </summary>
  public class DeviceAsync {
    internal readonly onvif10_device.Device proxy;

    public DeviceAsync(onvif10_device.Device proxy) {
      this.proxy = proxy;
    }

    public FSharpAsync<global::onvif.services.Capabilities> GetCapabilities(global::onvif.services.CapabilityCategory[] categories) {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new DeviceAsyncHelpers.GetCapabilitiesByCategoryWorkflow { @this = this, categories = categories });
    }

    public FSharpAsync<onvif10_device.GetDeviceInformationResponse> GetDeviceInformation() {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new DeviceAsyncHelpers.GetDeviceInformationWorkflow { @this = this });
    }

    public FSharpAsync<global::onvif.services.Scope[]> GetScopes() {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new DeviceAsyncHelpers.GetScopesWorkflow { @this = this });
    }

    public FSharpAsync<Unit> SetScopes(string[] scopes) {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new DeviceAsyncHelpers.SetScopesWorkflow { @this = this, scopes = scopes });
    }

    public FSharpAsync<global::onvif.services.NetworkInterface[]> GetNetworkInterfaces() {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new DeviceAsyncHelpers.GetNetworkInterfacesWorkflow { @this = this });
    }

    public FSharpAsync<bool> SetNetworkInterfaces(string token, global::onvif.services.NetworkInterfaceSetConfiguration networkInterface) {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new DeviceAsyncHelpers.SetNetworkInterfacesWorkflow { @this = this, token = token, networkInterface = networkInterface });
    }

    public FSharpAsync<global::onvif.services.NetworkGateway> GetNetworkDefaultGateway() {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new DeviceAsyncHelpers.GetNetworkDefaultGatewayWorkflow { @this = this });
    }
  }
}

namespace OnvifDeviceAsyncWrappers {
  static partial class DeviceAsyncHelpers {
    internal partial class GetCapabilitiesWorkflow {
      internal GetCapabilitiesWorkflow(odm.onvif.DeviceAsync @this, onvif10_device.GetCapabilitiesRequest request) {
        this.@this = @this;
        this.request = request;
      }
    }
  }
}
