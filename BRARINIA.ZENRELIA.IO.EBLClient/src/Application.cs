/*
 * Sets up the client application, giving the base new G3 user settings, calling Convention.Create
 * on construction, and fixing the title.
 */
using BRARINIA.ZENRELIA.Data;

namespace BRARINIA.ZENRELIA.IO.EBLClient
{
	public class Application : BRARINIA.ZENRELIA.Data.Application
	{
		public Application()
			: base(new BRARINIA.ZENRELIA.G3.UserSettings())
		{
			Convention.Create();
		}

		public override string Title
		{
			get
			{
				return "EBLNet";
			}
		}
	}
}
