using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DataWriterLib;
using DataWriterLib.Database;

namespace DataWriterUILib
{
	/// <summary>
	/// Data template edition form
	/// </summary>
	public partial class DataTemplateConfigurationForm : DevExpress.XtraEditors.XtraForm
    {
		/// <summary>
		/// Constructor
		/// </summary>
		public DataTemplateConfigurationForm()
		{
			InitializeComponent();
			// Runs in the constructor, so the encoding template list is filled before any caller
			// can reach SetDataTemplate.
			IEnumerable<EncodingTemplate> encodingTemplates = DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTemplateQueryDb().GetAllTemplates();
			this.dataTemplateConfigurationControl.InitTemplateList(encodingTemplates.ToArray<EncodingTemplate>());

		}

		/// <summary>
		/// Sets data template displayed
		/// </summary>
		/// <param name="dataTemplate">Data template</param>
		public void SetDataTemplate(DataTemplate dataTemplate)
		{
			this.Cursor = Cursors.WaitCursor;
			this.dataTemplateConfigurationControl.SetDataTemplate(dataTemplate);

			// Non-administrators may fill in a new template (Identifier 0 or less) but only view
			// an existing one: with OK hidden, the dialog can end only as Cancel.
			if (!UISession.GetSingleton().CanAdministrate() &&
				dataTemplate.Identifier > 0)
			{
				this.btnOk.Visible = false;
			}
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Event handler for btnOK
		/// Validates input,detects occcured errors and close form with "OK" message.
		/// </summary>
		/// <param name="sender">Who delegate this event</param>
		/// <param name="e">Event arguments</param>
		private void btnOk_Click(object sender, EventArgs e)
		{
			// When validation fails the form stays open and DialogResult is not set to OK, so the
			// caller saves nothing.
			if (this.dataTemplateConfigurationControl.ValidateValues())
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		/// <summary>
		/// Event handler for btnCancel
		/// Close form with "Cancel" message.
		/// </summary>
		/// <param name="sender">Who delegate this form</param>
		/// <param name="e">Event arguments</param>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should 
		/// be disposed; otherwise, false</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
