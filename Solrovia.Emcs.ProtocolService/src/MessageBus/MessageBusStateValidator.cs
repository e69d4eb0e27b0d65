/*
 * Checks whether the running assembly's version fits the version data that the message bus sends
 * as component state. The constructor records an assembly name once, and Validate reads the
 * "ApplicationVersions" entry. Validate deserializes that entry with BinaryFormatter into a map of
 * names to version ranges and asks VersionUtility whether this name and version are compatible. A
 * missing entry, an incompatible version or any exception gives ValidationFailed.
 */
using System;
using System.Collections.Generic;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus.ActiveActive;
using Solrovia.Server;
using Solrovia.Server.ActiveActive;
using Solrovia.Serialization;

namespace Solrovia.Emcs.ProtocolService.MessageBus
{
    public class MessageBusStateValidator : IValidateComponentState
    {
        private static readonly SolroviaLogger log =
            SolroviaLogger.GetLogger(
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly System.Reflection.AssemblyName assemblyName;

        public MessageBusStateValidator()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetEntryAssembly();
            // GetEntryAssembly returns null when there is no managed entry point, for example when
            // called from unmanaged code; the assembly that called this constructor is used
            // instead.
            if (assembly == null)
                assembly = System.Reflection.Assembly.GetCallingAssembly();
            assemblyName = assembly.GetName();
        }

        public ComponentValidationResult Validate(ActiveActiveComponent component, IDictionary<string, object> componentSpecificState)
        {
            try
            {
                object state;
                if (!componentSpecificState.TryGetValue("ApplicationVersions", out state))
                {
                    log.Error("No version information returned by message bus");
                    return ComponentValidationResult.ValidationFailed;
                }

                // A value that is not a byte array becomes null here; any exception the
                // deserialize call then throws is caught below and reported as a failed
                // validation.
                var versions = state as byte[];
                IDictionary<string, List<VersionRange>> stateVersions =
                        SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<IDictionary<string, List<VersionRange>>>(versions);
                // Only the simple name and version of the assembly chosen in the constructor are
                // compared against the deserialized ranges.
                bool valid = VersionUtility.CheckCompatibleVersion(assemblyName.Name, assemblyName.Version, stateVersions);
                if (!valid)
                    log.ErrorFormat("Message bus version mismatch: our version is {0}", assemblyName.Version);

                return valid ? ComponentValidationResult.ValidationSucceeded : ComponentValidationResult.ValidationFailed;
            }
            catch (Exception ex)
            {
                log.Error("Failed to validate message bus state", ex);
                return ComponentValidationResult.ValidationFailed;
            }
        }
    }
}
