using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DataWriterSelfUILib
{
    /// <summary>Small dialog: a caption, one or more text boxes and OK/Cancel buttons.</summary>
    public class CodeFormBase : XtraForm
    {
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };
        protected readonly SimpleButton btnOk = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK };
        protected readonly SimpleButton btnCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public CodeFormBase()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(280, 200);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            Controls.Add(panel);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        protected TextEdit AddField(string caption, bool secret)
        {
            panel.Controls.Add(new LabelControl { Text = caption });
            var box = new TextEdit { Width = 240 };
            if (secret) box.Properties.PasswordChar = '*';
            panel.Controls.Add(box);
            return box;
        }
    }

    /// <summary>Asks for the password that unlocks a locked template.</summary>
    public class LockPasswordForm : CodeFormBase
    {
        private readonly TextEdit tbxPassword;

        public LockPasswordForm()
        {
            Text = "Password";
            tbxPassword = AddField("Password", true);
        }

        public string GetPassword()
        {
            return tbxPassword.Text;
        }
    }

    /// <summary>Asks for a code of the configuration card (PIN or PUK).</summary>
    public class AskCodeForm : CodeFormBase
    {
        private readonly TextEdit tbxCode;

        public AskCodeForm(string codeName)
        {
            Text = codeName;
            tbxCode = AddField(codeName, true);
        }

        public string GetCode()
        {
            return tbxCode.Text;
        }
    }

    /// <summary>Asks for the PIN, PUK and password of a new configuration card; OK needs the password twice.</summary>
    public class CreateSoftwareCard : CodeFormBase
    {
        private readonly TextEdit tbxPIN;
        private readonly TextEdit tbxPUK;
        private readonly TextEdit tbxPassword;
        private readonly TextEdit tbxConfirm;

        public CreateSoftwareCard()
        {
            Text = "Configuration card";
            tbxPIN = AddField("PIN", true);
            tbxPUK = AddField("PUK", true);
            tbxPassword = AddField("Password", true);
            tbxConfirm = AddField("Confirm password", true);
            ClientSize = new Size(280, 280);
            EventHandler check = (s, e) => btnOk.Enabled = tbxPIN.Text.Length > 0 && tbxPUK.Text.Length > 0 && tbxPassword.Text.Length > 0 && tbxPassword.Text == tbxConfirm.Text;
            foreach (TextEdit t in new[] { tbxPIN, tbxPUK, tbxPassword, tbxConfirm }) t.TextChanged += check;
            check(null, EventArgs.Empty);
        }

        public string GetPIN() { return tbxPIN.Text; }
        public string GetPUK() { return tbxPUK.Text; }
        public string GetPassword() { return tbxPassword.Text; }
    }

    /// <summary>Screen part that gives the password unlocking a locked template.</summary>
    public abstract class TemplateLockBaseControl : XtraUserControl
    {
        public abstract string GetPassword();
    }

    /// <summary>View form made of an owner form and a view, for views that are not a form themselves.</summary>
    public class GenericEncodingProcessViewForm : IEncodingProcessViewForm
    {
        public Form FormOwner { get; set; }

        public IEncodingProcessView View { get; set; }

        public WorkController WorkController { get; private set; }

        public void SetWorkController(WorkController controller)
        {
            WorkController = controller;
        }
    }
}
