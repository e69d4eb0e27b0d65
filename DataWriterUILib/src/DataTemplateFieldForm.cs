using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterLib.DataSource;
using DataWriterUILib.Properties;
using DevExpress.XtraEditors;

namespace DataWriterUILib
{
	public partial class DataTemplateFieldForm : DevExpress.XtraEditors.XtraForm
    {
		private DataTemplateField dataTemplateField;

		public DataTemplateFieldForm()
		{
			InitializeComponent();
			
		}

		public void SetDataSources(List<DataSource> dataSources)
		{
			this.dataTemplateFieldControl.SetDataSources(dataSources);
		}

		public void SetDataTemplateField(DataTemplateField dataTemplateField)
		{
			// The reference is kept so that OK writes back into the caller's own object, changing
			// it in place.
			this.dataTemplateField = dataTemplateField;
			this.dataTemplateFieldControl.SetDataTemplateField(dataTemplateField);
		}

		/// <summary>
		/// Event handler for btnOK
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			// Values are copied into the field only on OK. The Cancel path skips this copy.
			this.dataTemplateFieldControl.GetDataTemplateField(this.dataTemplateField);

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Event handler for btnCancel
		/// </summary>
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
