/*
 * Non-restorable "Access" command with a duration and a duration type. The DefaultValue attributes
 * only declare defaults; they do not set the properties.
 */
using System;
using System.ComponentModel;
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon
{
    public class AccessCommand : CommandMessageBase, ICommandContainsDuration
    {
        [DefaultValue(DurationType.Momentary)]
        public DurationType DurationType { get; set; }

        [DefaultValue(0)]
        public TimeSpan Duration { get; set; }

        public override string CommandName
        {
            get { return "Access"; }
        }
    }
}
