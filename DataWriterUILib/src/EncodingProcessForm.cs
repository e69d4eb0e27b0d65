/*
 * Hosts an encoding run in a dialog. Each constructor builds an EncodingProcessController around a
 * task or an existing process, gives it a session for the current UI user and initializes the
 * configured readers. InitInterface then wires the embedded EncodingProcessControl as the view,
 * attaches a LocalWorkController and points every task work-controller link at one shared view
 * form. Encoding starts when the form is first shown, using either field values or a record array.
 * The end event marks success, and closing is refused until the process is canceled or ended.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DataWriterLib;
using DataWriterSelfUILib;

namespace DataWriterUILib
{
  public partial class EncodingProcessForm : DevExpress.XtraEditors.XtraForm, IEncodingProcessViewForm
  {
    /// <summary>
    /// Field values handed to the encoding call; this stays null when the records constructor is
    /// used, and the call then receives null.
    /// </summary>
    readonly IDictionary<string, object> applyFieldValues;

    /// <summary>
    /// When true, the process end event closes the form by itself.
    /// </summary>
    readonly bool autoClose;

    /// <summary>
    /// Holds the result of CancelProcess, so a later close attempt asks for cancellation again only
    /// if the earlier attempt returned false.
    /// </summary>
    bool canceled;

    public DataWriterLib.Process.EncodingProcessController encodingProcessController;

    /// <summary>
    /// Set only by the end event; when true, closing goes ahead with DialogResult OK.
    /// </summary>
    bool encodingSuccess;

    /// <summary>
    /// Non-null only when the records constructor is used; whether it is null decides between
    /// field-value encoding and record encoding on Shown.
    /// </summary>
    readonly TaskRecord[] records;

    readonly bool startNewThread;

    public EncodingProcessForm(EncodingTask task,
                        IDictionary<string, object> applyFieldValues = null,
                        bool startNewThread = true,
                        bool autoClose = false)
    {
      InitializeComponent();

      encodingProcessController = new DataWriterLib.Process.EncodingProcessController();
      encodingProcessController.Process.CurrentTask = task;
      encodingProcessController.Process.GlobalSession = CreateGlobalSession();
      encodingProcessController.Process.InitWithConfiguredReaders(true);

      this.applyFieldValues = applyFieldValues;
      this.startNewThread = startNewThread;
      this.autoClose = autoClose;

      InitInterface();
    }

    public EncodingProcessForm(EncodingTask task,
                               TaskRecord[] records,
                               bool startNewThread = true,
                               bool autoClose = false)
    {
      InitializeComponent();

      encodingProcessController = new DataWriterLib.Process.EncodingProcessController();
      encodingProcessController.Process.CurrentTask = task;
      encodingProcessController.Process.GlobalSession = CreateGlobalSession();
      encodingProcessController.Process.InitWithConfiguredReaders(true);

      this.records = records;
      this.startNewThread = startNewThread;
      this.autoClose = autoClose;

      InitInterface();
    }

    public EncodingProcessForm(DataWriterLib.Process.EncodingProcess process,
                               IDictionary<string, object> applyFieldValues = null,
                               bool startNewThread = true,
                               bool autoClose = false)
    {
      InitializeComponent();

      // Wraps the given process instead of assigning a task, so CurrentTask comes from that
      // process; InitInterface reads it for the title and the work-controller links.
      encodingProcessController = new DataWriterLib.Process.EncodingProcessController(process);
      encodingProcessController.Process.GlobalSession = CreateGlobalSession();
      encodingProcessController.Process.InitWithConfiguredReaders(true);

      this.applyFieldValues = applyFieldValues;
      this.startNewThread = startNewThread;
      this.autoClose = autoClose;

      InitInterface();
    }

    #region Methods from IEncodingProcessViewForm

    public Form FormOwner
    {
      get { return this; }
    }

    public void SetWorkController(WorkController controller)
    {
      encodingProcessControl.WorkController = controller;
      controller.ShowReadCard = () =>
      {
        var f = new ReadRawCardForm(controller);
        f.ShowDialog();
        return f.CardAnalyzed;
      };
    }

    public IEncodingProcessView View
    {
      get { return encodingProcessControl; }
    }

    #endregion

    /// <summary>
    /// Builds the session from the logged-in UI user, the application product name and the machine
    /// name; each constructor assigns it before initializing the readers.
    /// </summary>
    protected EncodingSession CreateGlobalSession()
    {
      // Process session is created immediately by DataWriterLib, we only care about LocalWorkController to create session at the right time
      return new EncodingSession
             {
               AuthenticatedUser = UISession.GetSingleton().User,
               ClientApplication = Application.ProductName,
               ClientName = Environment.MachineName
             };
    }

    void InitInterface()
    {
      // Appends the task's string form to the resource-loaded title, so a title "Encoding" becomes
      // "Encoding " followed by the task text.
      Text += string.Format(" {0}", encodingProcessController.Process.CurrentTask);

      encodingProcessController.SetProcessView(encodingProcessControl);

      // Device settings are copied only when a task is present; otherwise SharedConfig keeps its
      // designer value of null.
      if (encodingProcessController.Process != null && encodingProcessController.Process.CurrentTask != null)
      {
        encodingProcessControl.SharedConfig = encodingProcessController.Process.CurrentTask.GetActualDeviceSettings();
      }

      encodingProcessControl.ProcessControllerLinkFct = encodingProcessController.Process.ProcessControllerLink;

      // The control is given the work controller before Init links that controller to the process
      // controller.
      var workController = new DataWriterLib.Process.LocalWorkController();
      encodingProcessControl.WorkController = workController;
      workController.Init(encodingProcessController);

      // Rights for records, tasks and administration are read from the UI session singleton once,
      // when the form is built.
      encodingProcessController.ProcessView.SetUIAccess(UISession.GetSingleton().CanControlRecords(),
                                                        UISession.GetSingleton().CanControlTasks(),
                                                        UISession.GetSingleton().CanAdministrate());

      // Subscribing here is how the form learns that encoding ended, through
      // process_EncodingProcessEnded.
      encodingProcessController.Process.EncodingProcessEnded += process_EncodingProcessEnded;

      DataWriterLib.Process.LocalWorkController.SetDefaultUser(UISession.GetSingleton().User);

      // Additionnal forms can be displayed and connected to Work Controller when necessary
      var genericViewForm = new GenericEncodingProcessViewForm();
      // One view form, owned by this dialog, is shared by every linked work controller; links
      // whose controller is null are skipped.
      genericViewForm.FormOwner = this;
      // 1er item = EncodingProcessControl
      genericViewForm.View = new DataWriterLib.Process.WorkControllerLinkView(encodingProcessControl, encodingProcessControl);
      // additional item = EncodingProcessForm via a GenericEncodingProcessViewForm
      foreach (var workControllerLink in encodingProcessController.Process.CurrentTask.WorkControllerLinks)
      {
        if (workControllerLink.WorkController != null)
        {
          workControllerLink.WorkController.SetView(genericViewForm);
        }
      }
    }

    /// <summary>
    /// This is the only place where encodingSuccess becomes true, so a Close triggered by autoClose
    /// passes FormClosing with DialogResult OK.
    /// </summary>
    void process_EncodingProcessEnded(object sender, EventArgs e)
    {
      encodingSuccess = true;
      if (autoClose)
      {
        Close();
      }
    }

    /// <summary>
    /// Cancel is set before Close, but FormClosing overwrites it with OK if encoding ended, and it
    /// may refuse to close otherwise.
    /// </summary>
    void btnClose_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;

      Close();
    }

    private void EncodingProcessForm_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Encoding starts on Shown, after the form is visible; when startNewThread is false, Encode or
    /// EncodeRecords is called directly from this handler.
    /// </summary>
    private void EncodingProcessForm_Shown(object sender, EventArgs e)
    {
      if (startNewThread)
      {
        if (records == null)
        {
          encodingProcessController.Process.StartEncode(applyFieldValues);

        }
        else
        {
          encodingProcessController.Process.StartEncodeRecords(records);
        }
      }
      else
      {
        if (records == null)
        {
          encodingProcessController.Process.Encode(applyFieldValues);

        }
        else
        {
          encodingProcessController.Process.EncodeRecords(records);
        }
      }
    }

    /// <summary>
    /// For example, if the user closes mid-run, CancelProcess(false) is tried, and if the process
    /// is still neither canceled nor ended, e.Cancel keeps the form open.
    /// </summary>
    private void EncodingProcessForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (encodingSuccess)
      {
        DialogResult = DialogResult.OK;
      }
      else
      {
        if (!canceled)
        {
          canceled = encodingProcessController.CancelProcess(false);
        }

        // Closing is refused while the process is neither canceled nor ended
        if (!encodingProcessController.Process.IsCanceled && !encodingProcessController.Process.IsEnded)
        {
          e.Cancel = true;
        }
      }

      if (!e.Cancel)
      {
        // Readers are released only when closing actually proceeds, so a refused close leaves them
        // initialized for the running process.
        encodingProcessController.Process.UninitReaders();
      }
    }
  }
}
