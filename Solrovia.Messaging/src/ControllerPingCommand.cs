/*
 * Defines a ServiceCommand aimed at a controller that carries a physical address string, with a
 * fixed type string and a className topic entry. PhysicalAddress has a private setter, so only the
 * addressed constructor can give it a value.
 */
using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable]
    public class ControllerPingCommand : ServiceCommand
    {
        /// <summary>
        /// PhysicalAddress stays null when this constructor is used.
        /// </summary>
        public ControllerPingCommand()
        {
        }

        public ControllerPingCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            UInt16 objectId,
            string physicalAddress)
            : base(
                logicalSourceAddress,
                logicalTargetAddress,
                timeToLive,
                OpenAlveVikType.Controller,
                objectId
                )
        {
            PhysicalAddress = physicalAddress;
        }

        /// <summary>
        /// The Command Type that this object will report.
        /// </summary>
        [DoNotLog]
        public override string CommandTypeString { get { return "TransactionProvider_ControllerPing"; } }

        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            builder.Append("className=ControllerPingCommand");
            builder.Append(';');
        }

        public String PhysicalAddress { get; private set; }
    }
}
