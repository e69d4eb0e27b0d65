/*
 * Internal command carrying a pause length; ToString prefixes "Delay:" to the TimeSpan text, so
 * 1.5 seconds gives "Delay:00:00:01.5000000".
 */
namespace Solrovia.Emcs.ProtocolService.Contracts
{
    using System;
    using Solrovia.Messaging;

    public sealed class DelayCommand : InternalCommand
    {
        readonly TimeSpan delay;

        public DelayCommand(LogicalAddress sourceAddress, TimeSpan delay)
            : base(sourceAddress)
        {
            this.delay = delay;
        }

        public TimeSpan Delay
        {
            get { return delay; }
        }

        public override string ToString()
        {
            return "Delay:" + delay.ToString();
        }
    }
}
