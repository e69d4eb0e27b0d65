using System.Linq;

namespace DataWriterLib.Process
{
	/// <summary>
	/// this enum is used to define the behavoir when the state is change from the link
	/// </summary>
	public enum WorkControllerStateBehavior
	{
		/// <summary>
		/// used for manual user decision
		/// </summary>
		Overwrite,

		/// <summary>
		/// used for scripted decision
		/// </summary>
		Ignore,

		Stop,
	}
}
