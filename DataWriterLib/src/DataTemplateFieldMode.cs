using System.Linq;
using System.ComponentModel;

namespace DataWriterLib
{
	/// <summary>
	/// This enum describes the mode of the data to be processed before the personalization phase, or after the personalization phase.
	/// </summary>
	public enum DataTemplateFieldMode
	{
		/// <summary>
		/// Read data from the data source, before the personalization
		/// </summary>
		[Description("Read data from the data source, before the personalization process")]
		Read,

		/// <summary>
		/// Write data to the data source, after the personalization
		/// </summary>
		[Description("Write data to the data source, after the personalization process")]
		Write,
	}
}
