using System.Net.Security;
using System.ServiceModel;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    /// <summary>
    /// Sequence operations work on two kinds of id: a seed id names the configured sequence, a
    /// running sequence id names one playing instance of it.
    /// </summary>
    [ServiceContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018"
        , SessionMode = SessionMode.Required
        , ProtectionLevel = ProtectionLevel.EncryptAndSign)]
    [DeliveryRequirements(RequireOrderedDelivery = true)]
    internal interface ISequenceManagerSdkService
    {
        /// <summary>
        /// Maps a running instance back to the seed it was started from.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        BigId GetSeedIdFromSequenceId(BigId runningSequenceId);

        /// <summary>
        /// Takes a seed id, not a running sequence id.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        string GetSeedName(BigId sequenceSeedId);

        /// <summary>
        /// Gets running instances of sequences based on sequence seed logical number.
        /// </summary>
        /// <param name="logicalNumber">The logical number.</param>
        /// <returns>Id of running sequences.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        BigId[] GetRunningSequencesBySequenceSeedLogicalNumber(int logicalNumber);

        /// <summary>
        /// Gets running instances of sequences based on sequence seed id.
        /// </summary>
        /// <param name="sequenceSeedId">The sequence seed id.</param>
        /// <returns>Ids of sequences.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        BigId[] GetSequencesBySequenceSeedId(BigId sequenceSeedId);

        /// <summary>
        /// Gets running instances of sequences based on sequence seed name.
        /// </summary>
        /// <param name="name">Sequence seed name.</param>
        /// <returns>Ids of sequences.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        BigId[] GetSequencesBySequenceSeedName(string name);

        /// <summary>
        /// Takes the id of a running instance, as returned by DisplaySequence or the lookups here.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        void Unload(BigId runningSequenceId);

        /// <summary>
        /// The command is sent as a plain int and is meant to carry a SequencePlayCommand value, so
        /// those numbers are part of the wire contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        void ExecutePlayCommand(BigId runningSequenceId, int command);
    }
}
