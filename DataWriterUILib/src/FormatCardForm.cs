/*
 * Hosts a FormatCardControl in a dialog and passes the template through to it. Closing the form by
 * any path cancels the running format through FormClosing.
 */
using System;
using System.Windows.Forms;
using DataWriterLib;
using DevExpress.XtraEditors;

namespace DataWriterUILib
{
	public partial class FormatCardForm : XtraForm
	{
		#region Constructeurs

		public FormatCardForm()
		{
			InitializeComponent();
		}
		#endregion

		#region Propriétés

		public EncodingTemplate Template
		{
			get { return formatCardControl.Template; }
			set { formatCardControl.Template = value; }
		}
		#endregion

		#region Méthodes de format

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void FormatCardForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			formatCardControl.Cancel();
		}
		#endregion
	}
}
