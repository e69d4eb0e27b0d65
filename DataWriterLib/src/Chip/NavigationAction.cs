using System.Windows.Forms;
using System.Xml.Serialization;
using DataWriterLib.Properties;
using DataWriterReaderLib;

namespace DataWriterLib.Chip
{
	/// <summary>
	/// This action is the base of all actions navigating the encoding context
	/// </summary>
	public abstract class NavigationAction : ChipAction
	{
		/// <summary>
		/// This method is used to navigate the encoding context
		/// </summary>
		/// <param name="context"></param>
		public abstract void NavigateContext(EncodingContext context);
	}
}
