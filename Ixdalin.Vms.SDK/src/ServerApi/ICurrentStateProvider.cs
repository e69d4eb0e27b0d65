/*
 * Supplies initial events in two steps, a first call and then continuation calls that take an
 * operation token. It also pushes current states for devices that are mapped to names.
 */
using System.Collections.Generic;

namespace Ixdalin.Vms.SDK.ServerApi
{
    internal interface ICurrentStateProvider
    {
        InitialEventsResult GetInitialEventsFirst();
        InitialEventsResult GetInitialEventsNext(object operationToken);
        void SendCurrentStates(Dictionary<Device, string> mapDevice2Name);
    }
}
