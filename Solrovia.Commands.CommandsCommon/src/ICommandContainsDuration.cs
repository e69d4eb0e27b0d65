/*
 * Lets callers read and set a TimeSpan duration on any command that implements it.
 */
using System;
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon
{
    public interface ICommandContainsDuration : ICommandMessage
    {
        TimeSpan Duration { get; set; }
    }
}
