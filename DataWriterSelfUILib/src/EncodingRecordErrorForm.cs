/*
 * Error prompt for a record that returns the user's choice through DialogResult: Retry, Ignore for
 * skip, or Cancel. It stays topmost and pulls focus when loaded and shown.
 */
using System;
using System.Windows.Forms;

namespace DataWriterSelfUILib
{
  public partial class EncodingRecordErrorForm : DevExpress.XtraEditors.XtraForm
  {

    public EncodingRecordErrorForm(string message = "")
    {
      InitializeComponent();
      // A null or empty message hides the label, but its height still counts in the size set
      // below.
      if (String.IsNullOrEmpty(message))
        errorMsg.Visible = false;
      errorMsg.Text = message;

      this.Height = errorMsg.Height + panel1.Height + lblError.Height + 25;
      this.Width = lblError.Width;
    }

    private void btnSkipRecord_Click(object sender, EventArgs e)
    {
      // Ignore separates skipping from cancelling, because the designer gives both buttons a
      // Cancel result.
      DialogResult = DialogResult.Ignore;
      this.Close();
    }

    private void btnRetryRecord_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Retry;
      this.Close();
    }

    private void btnCancelRecord_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      this.Close();
    }

    private void EncodingRecordErrorForm_Load(object sender, EventArgs e)
    {
      this.Focus();
    }

    private void EncodingRecordErrorForm_Shown(object sender, EventArgs e)
    {
      this.BringToFront();
      this.Activate();
    }



  }
}
