/*
 * Hosts an EncodingProcessControl for a work controller that is supplied from outside through
 * SetWorkController; the form never creates or starts a process itself. The control's
 * controller-link callback goes to the static EncodingProcessController.ProcessControllerLink,
 * using the device from GetCurrentEncodingDevice, which is null unless a subclass overrides it.
 * When HideOnClose is set, both the button and window closing only hide the form. Otherwise the
 * button closes the form only after the work controller's TryQuit(false) returns true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataWriterLib.Process;
using DataWriterSelfUILib;
using DataWriterReaderLib;

namespace DataWriterUILib
{
  public partial class EncodingProcessWorkControllerForm : DevExpress.XtraEditors.XtraForm, IEncodingProcessViewForm
  { 
    readonly bool hasViewForm;

    public EncodingProcessWorkControllerForm(bool hasViewForm = true)
    {
      this.hasViewForm = hasViewForm;
      InitializeComponent();

      encodingProcessControl.ProcessControllerLinkFct = ProcessControllerLink;
    }

    public EncodingProcessControl EncodingProcessControl
    {
      get { return encodingProcessControl; }
    }

    #region Methods from IEncodingProcessViewForm

    public Form FormOwner
    {
      // Without a view form, FormOwner reports null instead of this form.
      get { return hasViewForm ? this : null; }
    }

    public IEncodingProcessView View
    {
      get { return encodingProcessControl; }
    }

    public void SetWorkController(WorkController controller)
    {
      encodingProcessControl.WorkController = controller;
      controller.ShowReadCard = () =>
      {
        // Hides this form on its UI thread through Invoke before the card dialog is shown modally;
        // nothing here makes the form visible again.
        Invoke(new Action(() => { Visible = false; }));
        var f = new ReadRawCardForm(controller);
        f.ShowDialog();
        return f.CardAnalyzed;
      };
    }

    #endregion

    protected virtual IEncodingDevice GetCurrentEncodingDevice()
    {
      return null;
    }

    protected bool ProcessControllerLink(string taskName, IDictionary<string, object> kvfields, IEncodingProcessViewForm viewForm)
    {
      // (vocal/visu) optionnal link view for another task
      return EncodingProcessController.ProcessControllerLink(GetCurrentEncodingDevice(), taskName, kvfields, viewForm);
    }

    void btnClose_Click(object sender, EventArgs e)
    {
      if (encodingProcessControl.HideOnClose)
      {
        Visible = false;
      }
      else
      {
        if (encodingProcessControl.WorkController.TryQuit(false))
        {
          DialogResult = DialogResult.Cancel;

          Close();
        }
      }
    }

    private void EncodingProcessForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Hide-on-close turns the closing of a visible form into a hide; when the form is already
      // hidden, the close goes through.
      if (encodingProcessControl.HideOnClose && Visible)
      {
        Visible = false;
        e.Cancel = true;
      }
    }
  }
}
