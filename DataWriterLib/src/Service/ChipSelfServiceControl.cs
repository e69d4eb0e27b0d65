/*
 * Keeps the IsMSB setting of a ChipSelfService in step with the two radio buttons on this control.
 * SetPluginConfig loads the flag into the buttons after the base control reads its own settings,
 * and GetPluginConfig writes it back after the base stores its settings.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DataWriterLib.Service;
using System.Xml.Serialization;

namespace DataWriterLib.Service
{
	[ControlView(typeof(ChipSelfService))]
    public partial class ChipSelfServiceControl : ChipServiceControl
    {
		public ChipSelfServiceControl()
		{
			InitializeComponent();
		}
		public override void SetPluginConfig(ChipService chipService)
		{
			if (chipService == null)
			{
				// With no service given, a fresh ChipSelfService supplies the default byte order
				// to both the base control and the buttons.
				chipService = new ChipSelfService();
			}
			base.SetPluginConfig(chipService);
			if (chipService is ChipSelfService)
			{
                ChipSelfService selfService = chipService as ChipSelfService;
                rbtnMSB.Checked = selfService.IsMSB;
                rbtnLSB.Checked = !selfService.IsMSB;
			}
			
		}

		public override void GetPluginConfig(ChipService chipService)
		{
			base.GetPluginConfig(chipService);
			if (chipService is ChipSelfService)
			{
                ChipSelfService bll = chipService as ChipSelfService;
                // Only the MSB button is read, so LSB is stored as IsMSB being false.
                bll.IsMSB = rbtnMSB.Checked;
			}
			
		}
	}
}
