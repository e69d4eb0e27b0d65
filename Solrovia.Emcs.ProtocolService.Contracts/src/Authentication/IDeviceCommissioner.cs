/*
 * Disposable contract to commission or decommission a device, taking no arguments.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts.Authentication
{
    using System;

    public interface IDeviceCommissioner : IDisposable
    {
        void CommissionDevice();

        void DecommissionDevice();
    }
}
