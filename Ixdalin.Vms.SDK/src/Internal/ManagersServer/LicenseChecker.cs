/*
 * Answers whether a named license feature is enabled by asking the system information service
 * inside Execute.
 */
namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
    using System;
    using ServerSdkContracts;

    internal class LicenseChecker : SdkManagerBase, ILicenseChecker
    {
        private readonly ISystemInformationManagerSdkService service;

        internal LicenseChecker(ISystemInformationManagerSdkService service)
        {
            this.service = service;
        }

        public bool IsFeatureLicensed(string licenseFeauture)
        {
            // A null feature name throws an SdkException that wraps an ArgumentNullException,
            // before the service is called.
            if (licenseFeauture == null)
            {
                throw new SdkException(new ArgumentNullException(nameof(licenseFeauture)));
            }

            return Execute(() => this.service.IsFeatureLicensed(licenseFeauture));
        }
    }
}
