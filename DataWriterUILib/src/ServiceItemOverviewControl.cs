/*
 * Shows one service as a clickable card: the name goes in the group caption, the description in
 * the label, and a click anywhere raises OverviewClicked so a handler can use DetailNode.
 */
using System;
using DataWriterLib;
using DataWriterLib.Service;
using DataWriterUILib.TreeList;
using DevExpress.XtraEditors;

namespace DataWriterUILib
{
	public partial class ServiceItemOverviewControl : XtraUserControl
	{
		public ServiceItemOverviewControl(ChipService service, TreeListNode detailNode)
		{

			InitializeComponent();

			DetailNode = detailNode;

			groupOverview.Text = service.Name;
			lblDescription.Text = service.GetDescription();

		}

		public TreeListNode DetailNode { get; set; }

		public event EventHandler OverviewClicked;

		protected void OnOverviewClicked()
		{
			if (OverviewClicked != null)
			{
				OverviewClicked(this, new EventArgs());
			}
		}

		/// <summary>
		/// The designer routes clicks on the group, label, right panel, icon and the control itself
		/// to this handler.
		/// </summary>
		private void groupOverview_Click(object sender, EventArgs e)
		{

			OnOverviewClicked();

		}
	}
}
