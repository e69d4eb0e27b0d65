using System;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterUILib;

namespace DataWriterSDK.UI
{
  /// <summary>
  /// Edits the encoding template of a task in the template designer. The designer's own file page and Save button
  /// are hidden: the caller saves the template when the dialog ends with OK.
  /// </summary>
  public class EncodingTemplateXtraForm : DevExpress.XtraEditors.XtraForm
  {
    private readonly EncodingTemplateDesignor encodingTemplateDesignor;
    private readonly DevExpress.XtraEditors.SimpleButton btnOk;

    public EncodingTemplateXtraForm()
    {
      this.encodingTemplateDesignor = new EncodingTemplateDesignor { HideTemplateSelection = true, Dock = DockStyle.Fill };
      this.btnOk = new DevExpress.XtraEditors.SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
      DevExpress.XtraEditors.SimpleButton btnCancel = new DevExpress.XtraEditors.SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
      DevExpress.XtraEditors.PanelControl panelButtons = new DevExpress.XtraEditors.PanelControl { Height = 32, Dock = DockStyle.Bottom };
      panelButtons.Controls.Add(this.btnOk);
      panelButtons.Controls.Add(btnCancel);

      this.Text = "Encoding template";
      if (!string.IsNullOrEmpty(DataWriter.ApplicationName))
        this.Text = DataWriter.ApplicationName + " - " + this.Text;
      this.Width = 1000;
      this.Height = 700;
      this.AcceptButton = this.btnOk;
      this.CancelButton = btnCancel;
      this.Controls.Add(this.encodingTemplateDesignor);
      this.Controls.Add(panelButtons);
    }

    public void SetEncodingTemplate(EncodingTemplate encodingTemplate)
    {
      this.encodingTemplateDesignor.SetEncodingTemplate(encodingTemplate);
    }
  }
}
