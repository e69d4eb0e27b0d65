/*
 * Serializable command that tells the protocol service which kind of configuration change to load;
 * the change type is fixed at construction and exposed read-only.
 */
using System;
using Solrovia.Attributes;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService
{
    [Serializable]
    public class ProtocolServiceLoadConfigurationCommand : CommandMessage
    {
        public const string ConfigurationTypeTag = "configurationType";
        public const string PointNumberTag = "pointNumber";

        private readonly EmcsConfigurationChangeTypes configurationType;

        public ProtocolServiceLoadConfigurationCommand(EmcsConfigurationChangeTypes configurationType)
        {
            this.configurationType = configurationType;
        }

        /// <summary>
        /// Reports the ProtocolServiceLoadConfigurationCommand command type, which receivers can
        /// match on to recognise this message.
        /// </summary>
        public override OpenSolroviaCommandType CommandType
        {
            get { return OpenSolroviaCommandType.ProtocolServiceLoadConfigurationCommand; }
        }

        [DoNotLog]
        public override string CommandTypeString
        {
            get { return "InternalProtocolServiceLoadConfigurationCommand"; }
        }
        public EmcsConfigurationChangeTypes ConfigurationType
        {
            get { return configurationType; }
        }
    }
}
