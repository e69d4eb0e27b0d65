using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Tasks
{
	/// <summary>
	/// Interface to all events as well as a few control statments able to handle a single description with minimal prerequisites 
	/// </summary>
	public interface ITask
	{
		event TaskCompletedEventHandler OnTaskCompleted;

		event TaskEventEventHandler OnTaskEvent;

		event TaskExceptionHandler OnTaskException;

		event ProgressEventHandler OnTaskProgress;

		event TaskStartedEventHandler OnTaskStarted;

		void Start();

		/// <summary>
		/// Only asks the task to stop. Running shows when it has actually finished.
		/// </summary>
		void Stop();

        bool Running { get;}

        /// <summary>
        /// Set by a one-shot timer that the task arms itself.
        /// </summary>
        bool TimedOut { get;}

        Control InvokeControl { get;}
	}
}
