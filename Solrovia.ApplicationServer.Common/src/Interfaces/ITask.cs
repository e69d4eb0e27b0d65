using System;
using Solrovia.ApplicationServer.Common.Enums;
using Solrovia.ApplicationServer.Common.Interfaces;

namespace Solrovia.Attributes
{
    /// <summary>
    /// A scheduled task as the scheduler creates, saves and runs it.
    /// </summary>
    public interface ITask
    {
        Guid UniqueKey { get; }

        string Name { get; }

        TaskType TaskType { get; }

        string Subtype { get; }

        DateTime NextExecution { get; }

        ISchedulerController SchedulerController { get; set; }

        void ExecuteTask();

        void CancelTask();
    }

}

namespace Solrovia.ApplicationServer.Common.Interfaces
{
    /// <summary>
    /// Event data that carries one value, such as the key of the task that ran.
    /// </summary>
    public class GenericEventArgs<T> : EventArgs
    {
        public GenericEventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }
}
