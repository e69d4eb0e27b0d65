/*
 * Names custom license fields and EMCS license modules, pools and limits in two enums. In both,
 * the first member, None, has the value zero.
 */
using Solrovia.Licensing;
using System;

namespace Solrovia.Server
{
    /// <summary>
    /// Members take implicit consecutive values from zero, so ControllerReaders is 11. Inserting a
    /// member mid-list shifts the number of every later member.
    /// </summary>
    public enum CustomLicense
    {
        None,
        Owner,
        Version,
        Sites,
        SiteManager,
        AdminManager,
        RemoteMaintenance,
        ControllerHli,
        ControllerInovonics,
        ControllerEthernet,
        ControllerInputs,
        ControllerReaders
    }

    /// <summary>
    /// Definition of License Modules that can be achtivated or defines the limit for and EMCS
    /// </summary>
    public enum LicenseEmcsModule
    {
        /// <summary>
        /// Numbering follows declaration order, so PoolCardReaderInterface is 26. None is also the
        /// value of an unset field of this type.
        /// </summary>
        None,
        AdminManager,
        SiteManager,
        ApplicationServer,
        MessageBus,
        ProtocolService,
        SitesLimit,
        InputsLimit,
        ReadersLimit,
        PoolHostHli,
        PoolElevatorHli,
        PoolIrisysProtocol,
        PoolDualReporting,
        PoolMulticardFormat,
        PoolPeerToPeer,
        PoolInovonics,
        PoolRemoteMaintenance,
        PoolGenericDvr,
        PoolEnhancedPap,
        PoolEthernet,
        PoolAccessControl,
        PoolAlarmPanel,
        PoolPtz,
        PoolMediumMemoryModel,
        PoolLargeMemoryModel,
        PoolIPCameras,
        PoolCardReaderInterface,
    }
}
