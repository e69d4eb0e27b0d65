/*
 * Extends the base ping reply with two component-specific entries. One is the application version
 * list, serialized with BinaryFormatter and kept as a byte array. The other is whether the event
 * service implementer reports itself as the primary message bus. Callers receive the state built
 * by PingComponent.Ping with these two keys added.
 */
using System.ServiceModel;

using Solrovia.Emcs.MessageBus.Interfaces;
using Solrovia.Server;
using Solrovia.Diagnostics;
using Solrovia.Serialization;
using Solrovia.Server.ActiveActive;

namespace Solrovia.Emcs.MessageBus.Wcf
{
    /// <summary>
    /// A single service instance serves all calls concurrently, so the cached version bytes are
    /// shared by every caller.
    /// </summary>
    [ServiceBehavior( InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true )]
    public class MessageBusPingComponent : PingComponent
    {
        private readonly IEventServiceImplementer eventServiceImplementer;
        private byte[] applicationVersionsAsBytes;


        public MessageBusPingComponent( IEventServiceImplementer eventServiceImplementer, int clientInactivityTimeout ) : base( clientInactivityTimeout )
        {
            this.eventServiceImplementer = eventServiceImplementer;
        }


        public override ComponentPingState Ping( BaseLogicalAddress componentAddress )
        {
            var componentPingState = base.Ping( componentAddress );

            // Serialization runs only while the cache is empty; later pings reuse the same array.
            if ( applicationVersionsAsBytes == null )
            {
                applicationVersionsAsBytes = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter( VersionUtility.ApplicationVersions );
            }

            componentPingState.ComponentSpecificState[ "ApplicationVersions" ] = applicationVersionsAsBytes;
            // Unlike the versions, this flag is read fresh on every ping, so a change of primary
            // shows on the next reply.
            componentPingState.ComponentSpecificState[ "PrimaryServer" ] = eventServiceImplementer.IsPrimaryMessageBus;

            return componentPingState;
        }
    }
}
