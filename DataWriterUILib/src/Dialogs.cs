using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterLib.Database;
using DataWriterLib.Identification;
using DataWriterSelfUILib;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;

namespace DataWriterUILib
{
    /// <summary>Small dialog: captioned editors one under the other and OK/Cancel buttons.</summary>
    public class DialogFormBase : XtraForm
    {
        private readonly TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8), AutoScroll = true };
        protected readonly SimpleButton btnOk = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK };
        protected readonly SimpleButton btnCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public DialogFormBase()
        {
            FormBorderStyle = FormBorderStyle.Sizable;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 220);
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            Controls.Add(table);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>Adds a row: the caption on the left, the control on the right (over both columns without caption).</summary>
        protected T AddRow<T>(string caption, T control) where T : Control
        {
            control.Dock = DockStyle.Fill;
            int row = table.RowCount++;
            table.RowStyles.Add(new RowStyle(control is ListBox || control is DataGridView || (control is Panel && !(control is FlowLayoutPanel)) ? SizeType.Percent : SizeType.AutoSize, 100));
            if (caption == null)
            {
                table.Controls.Add(control, 0, row);
                table.SetColumnSpan(control, 2);
            }
            else
            {
                table.Controls.Add(new LabelControl { Text = caption, Anchor = AnchorStyles.Left }, 0, row);
                table.Controls.Add(control, 1, row);
            }
            return control;
        }
    }

    /// <summary>Asks for a name (of a new encoding template).</summary>
    public class AskName : DialogFormBase
    {
        private readonly TextEdit tbxName;

        public AskName()
        {
            Text = "Name";
            tbxName = AddRow("Name", new TextEdit());
        }

        public string EnteredName
        {
            get { return tbxName.Text; }
            set { tbxName.Text = value; }
        }
    }

    /// <summary>Asks for the index of a record.</summary>
    public class EditRecordIndexForm : DialogFormBase
    {
        private readonly SpinEdit nupIndex;

        public EditRecordIndexForm()
        {
            Text = "Record index";
            nupIndex = AddRow("Index", new SpinEdit());
            nupIndex.Properties.IsFloatValue = false;
            nupIndex.Properties.MinValue = -1;
            nupIndex.Properties.MaxValue = int.MaxValue;
        }

        public int RecordIndex
        {
            get { return (int)nupIndex.Value; }
            set { nupIndex.Value = value; }
        }
    }

    /// <summary>Asks for the name of a new identity group.</summary>
    public class AddIdentityGroupForm : DialogFormBase
    {
        private readonly TextEdit tbxName;

        public AddIdentityGroupForm()
        {
            Text = "New identity group";
            tbxName = AddRow("Name", new TextEdit());
            tbxName.TextChanged += (s, e) => btnOk.Enabled = tbxName.Text.Trim().Length > 0;
            btnOk.Enabled = false;
        }

        public string GetGroupName()
        {
            return tbxName.Text.Trim();
        }
    }

    /// <summary>Defines a custom field of an export: name, description, type and value.</summary>
    public class NewExportFieldForm : DialogFormBase
    {
        private readonly TextEdit tbxName;
        private readonly TextEdit tbxDescription;
        private readonly ComboBoxEdit cbType;
        private readonly TextEdit tbxValue;

        public NewExportFieldForm()
        {
            Text = "New field";
            tbxName = AddRow("Name", new TextEdit());
            tbxDescription = AddRow("Description", new TextEdit());
            cbType = AddRow("Type", new ComboBoxEdit());
            cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbType.Properties.Items.AddRange(Enum.GetValues(typeof(EnvSampleFieldType)));
            tbxValue = AddRow("Value", new TextEdit());
            cbType.SelectedIndexChanged += (s, e) => ConfigureValueTypeFormat(tbxValue, (EnvSampleFieldType)cbType.SelectedItem);
            cbType.SelectedItem = EnvSampleFieldType.String;
        }

        public EnvSample.EnvSampleField GetField()
        {
            return new EnvSample.EnvSampleField
            {
                Name = tbxName.Text.Trim(),
                Description = tbxDescription.Text,
                Type = (EnvSampleFieldType)cbType.SelectedItem,
                Value = tbxValue.Text
            };
        }

        /// <summary>Makes the editor take what a value of the type looks like: digits, hexadecimal bytes or any text.</summary>
        public static void ConfigureValueTypeFormat(TextEdit edit, EnvSampleFieldType type)
        {
            switch (type)
            {
                case EnvSampleFieldType.Numeric:
                    edit.Properties.Mask.MaskType = MaskType.Numeric;
                    edit.Properties.Mask.EditMask = "d";
                    break;
                case EnvSampleFieldType.Key:
                    edit.Properties.Mask.MaskType = MaskType.RegEx;
                    edit.Properties.Mask.EditMask = "([0-9A-Fa-f]{2})*";
                    break;
                default:
                    edit.Properties.Mask.MaskType = MaskType.None;
                    edit.Properties.Mask.EditMask = string.Empty;
                    break;
            }
        }
    }

    /// <summary>Settings of the identities screen: the task that produces badges and how badges are made.</summary>
    public class IdentitySettingsForm : DialogFormBase
    {
        private readonly ComboBoxEdit cbTask;
        private readonly CheckEdit chkIdentifiantFromRecord;
        private readonly CheckEdit chkBadgeMustBeAssociated;
        private readonly CheckEdit chkManualFieldsFromIdentity;
        private readonly CheckEdit chkAutoStartProduction;

        public IdentitySettingsForm()
        {
            Text = "Identity settings";
            ClientSize = new Size(460, 240);
            cbTask = AddRow("Badge task", new ComboBoxEdit());
            cbTask.DropDownStyle = ComboBoxStyle.DropDownList;
            chkIdentifiantFromRecord = AddRow(null, new CheckEdit { Text = "Take the badge identifier from the task record" });
            chkBadgeMustBeAssociated = AddRow(null, new CheckEdit { Text = "A badge must be associated with an identity" });
            chkManualFieldsFromIdentity = AddRow(null, new CheckEdit { Text = "Fill the manual fields from the identity" });
            chkAutoStartProduction = AddRow(null, new CheckEdit { Text = "Start the production at once" });

            IdentityConfiguration config = IdentityConfiguration.GetSingletonInstance();
            User user = UISession.GetSingleton().User;
            cbTask.Properties.Items.AddRange(DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTaskQueryDb().GetAllEncodingTasks(user, AccessRights.All).ToArray());
            cbTask.SelectedItem = cbTask.Properties.Items.Cast<EncodingTask>().FirstOrDefault(t => t.Identifier == config.TaskIdentifier);
            chkIdentifiantFromRecord.Checked = config.GetIdentifiantFromTaskRecord;
            chkBadgeMustBeAssociated.Checked = config.BadgeMustBeAssociated;
            chkManualFieldsFromIdentity.Checked = config.DefineManualFieldsFromIdentity;
            chkAutoStartProduction.Checked = config.AutoStartProduction;
            btnOk.Click += btnOk_Click;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            IdentityConfiguration config = IdentityConfiguration.GetSingletonInstance();
            EncodingTask task = cbTask.SelectedItem as EncodingTask;
            config.TaskIdentifier = task != null ? task.Identifier : 0;
            config.GetIdentifiantFromTaskRecord = chkIdentifiantFromRecord.Checked;
            config.BadgeMustBeAssociated = chkBadgeMustBeAssociated.Checked;
            config.DefineManualFieldsFromIdentity = chkManualFieldsFromIdentity.Checked;
            config.AutoStartProduction = chkAutoStartProduction.Checked;
            config.SaveToFile();
        }
    }

    /// <summary>Signs in to a work controller with a user name and password.</summary>
    public class AuthenticationForm : DialogFormBase
    {
        private readonly TextEdit tbxUsername;
        private readonly TextEdit tbxPassword;

        public AuthenticationForm()
        {
            Text = "Authentication";
            tbxUsername = AddRow("User name", new TextEdit());
            tbxPassword = AddRow("Password", new TextEdit());
            tbxPassword.Properties.PasswordChar = '*';
            btnOk.DialogResult = DialogResult.None;
            btnOk.Click += btnOk_Click;
        }

        public WorkController AuthenticationMethod { get; set; }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (AuthenticationMethod.Authenticate(tbxUsername.Text, tbxPassword.Text))
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                XtraMessageBox.Show(Properties.Resources.WrongPassword, Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
