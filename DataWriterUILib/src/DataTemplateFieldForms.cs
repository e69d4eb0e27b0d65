using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterLib.Chip;
using DataWriterLib.Service;
using DataWriterSelfUILib;
using DevExpress.XtraEditors;

namespace DataWriterUILib
{
    /// <summary>Defines a data field: its name and default value, of the type picked.</summary>
    public class AddDataFieldForm : DialogFormBase
    {
        private static readonly Type[] ValueTypes = { typeof(string), typeof(int), typeof(long), typeof(byte), typeof(bool), typeof(byte[]) };

        private readonly TextEdit tbxName;
        private readonly ComboBoxEdit cbType;
        private readonly TextEdit tbxValue;

        public AddDataFieldForm()
        {
            Text = "Data field";
            tbxName = AddRow("Name", new TextEdit());
            cbType = AddRow("Type", new ComboBoxEdit());
            cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbType.Properties.Items.AddRange(ValueTypes.Select(t => t.Name).ToArray());
            cbType.SelectedIndex = 0;
            tbxValue = AddRow("Default value", new TextEdit());
        }

        public void SetField(DataTemplateField field)
        {
            var dataField = field as DataTemplateDataField;
            if (dataField != null)
            {
                tbxName.Text = dataField.Name;
                int type = dataField.Value == null ? -1 : Array.IndexOf(ValueTypes, dataField.Value.GetType());
                cbType.SelectedIndex = Math.Max(0, type);
                tbxValue.Text = FieldHelper.GetFieldStringValue(dataField.Value);
            }
        }

        public DataTemplateDataField GetField()
        {
            var field = new DataTemplateDataField();
            GetField(field);
            return field;
        }

        /// <summary>The value text is read as the type picked; an empty text gives no default value.</summary>
        public void GetField(DataTemplateDataField field)
        {
            field.Name = tbxName.Text.Trim();
            field.Value = tbxValue.Text.Length == 0 ? null : FieldHelper.GetFieldObjectValue(ValueTypes[cbType.SelectedIndex], tbxValue.Text);
        }
    }

    /// <summary>Defines a field that shows the value of another field of the data template.</summary>
    public class AddMirrorFieldForm : DialogFormBase
    {
        private readonly TextEdit tbxName;
        private readonly ComboBoxEdit cbMirroredField;
        private DataTemplate dataTemplate;
        private DataTemplateField editedField;

        public AddMirrorFieldForm()
        {
            Text = "Mirror field";
            tbxName = AddRow("Name", new TextEdit());
            cbMirroredField = AddRow("Mirrored field", new ComboBoxEdit());
            cbMirroredField.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public void SetDataTemplate(DataTemplate dataTemplate)
        {
            this.dataTemplate = dataTemplate;
            cbMirroredField.Properties.Items.Clear();
            cbMirroredField.Properties.Items.AddRange(dataTemplate.DataTemplateFields.Where(f => f != editedField).ToArray());
        }

        public void SetField(DataTemplateField field)
        {
            editedField = field;
            cbMirroredField.Properties.Items.Remove(field);
            var mirrorField = field as DataTemplateMirrorField;
            if (mirrorField != null)
            {
                tbxName.Text = mirrorField.Name;
                cbMirroredField.SelectedItem = mirrorField.MirroredField;
            }
        }

        public DataTemplateMirrorField GetField()
        {
            var field = new DataTemplateMirrorField();
            GetField(field);
            return field;
        }

        public void GetField(DataTemplateMirrorField field)
        {
            field.DataTemplate = dataTemplate ?? field.DataTemplate;
            field.Name = tbxName.Text.Trim();
            field.MirroredField = cbMirroredField.SelectedItem as DataTemplateField;
        }
    }

    /// <summary>Defines a field that takes the result of a service of the encoding template.</summary>
    public class AddServiceResultFieldForm : DialogFormBase
    {
        private readonly TextEdit tbxName;
        private readonly ComboBoxEdit cbService;
        private DataTemplate dataTemplate;

        public AddServiceResultFieldForm()
        {
            Text = "Service result field";
            tbxName = AddRow("Name", new TextEdit());
            cbService = AddRow("Service", new ComboBoxEdit());
            cbService.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public void SetDataTemplate(DataTemplate dataTemplate)
        {
            this.dataTemplate = dataTemplate;
            cbService.Properties.Items.Clear();
            if (dataTemplate.EncodingTemplate != null)
            {
                cbService.Properties.Items.AddRange(dataTemplate.EncodingTemplate.GetAllServices().ToArray());
            }
        }

        public void SetField(DataTemplateField field)
        {
            var resultField = field as DataTemplateServiceResultField;
            if (resultField != null)
            {
                tbxName.Text = resultField.Name;
                cbService.SelectedItem = resultField.Service;
            }
        }

        /// <summary>Null when no service is picked.</summary>
        public DataTemplateServiceResultField GetField()
        {
            if (cbService.SelectedItem == null)
            {
                return null;
            }

            var field = new DataTemplateServiceResultField();
            GetField(field);
            return field;
        }

        public void GetField(DataTemplateServiceResultField field)
        {
            field.DataTemplate = dataTemplate ?? field.DataTemplate;
            field.Name = tbxName.Text.Trim();
            field.Service = cbService.SelectedItem as ChipService;
        }
    }

    /// <summary>Defines a field bound to a property (an action field) of an action of the encoding template.</summary>
    public class AddActionFieldForm : DialogFormBase
    {
        private readonly TextEdit tbxName;
        private readonly ComboBoxEdit cbAction;
        private readonly ComboBoxEdit cbActionField;
        private DataTemplate dataTemplate;

        public AddActionFieldForm()
        {
            Text = "Action field";
            tbxName = AddRow("Name", new TextEdit());
            cbAction = AddRow("Action", new ComboBoxEdit());
            cbAction.DropDownStyle = ComboBoxStyle.DropDownList;
            cbActionField = AddRow("Action field", new ComboBoxEdit());
            cbActionField.DropDownStyle = ComboBoxStyle.DropDownList;
            cbAction.SelectedIndexChanged += cbAction_SelectedIndexChanged;
        }

        public void SetDataTemplate(DataTemplate dataTemplate)
        {
            this.dataTemplate = dataTemplate;
            cbAction.Properties.Items.Clear();
            if (dataTemplate != null && dataTemplate.EncodingTemplate != null)
            {
                var actions = new List<ChipAction>();
                AddActions(actions, dataTemplate.EncodingTemplate.Root);
                cbAction.Properties.Items.AddRange(actions.ToArray());
            }
        }

        private static void AddActions(List<ChipAction> actions, ChipAction action)
        {
            if (action != null)
            {
                if (action.GetActionFields().Count > 0)
                {
                    actions.Add(action);
                }

                foreach (ChipAction child in action.Actions)
                {
                    AddActions(actions, child);
                }
            }
        }

        private void cbAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbActionField.Properties.Items.Clear();
            var action = cbAction.SelectedItem as ChipAction;
            if (action != null)
            {
                cbActionField.Properties.Items.AddRange(action.GetActionFields().ToArray());
                cbActionField.SelectedIndex = cbActionField.Properties.Items.Count > 0 ? 0 : -1;
            }
        }

        public void SetField(DataTemplateActionField field)
        {
            if (dataTemplate == null)
            {
                SetDataTemplate(field.DataTemplate);
            }

            tbxName.Text = field.Name;
            cbAction.SelectedItem = field.Action;
            cbActionField.SelectedItem = field.ActionField;
        }

        public DataTemplateActionField GetField()
        {
            var field = new DataTemplateActionField();
            GetField(field);
            return field;
        }

        public void GetField(DataTemplateActionField field)
        {
            field.DataTemplate = dataTemplate ?? field.DataTemplate;
            field.Name = tbxName.Text.Trim();
            field.ActionField = cbActionField.SelectedItem as string;
            field.Action = cbAction.SelectedItem as ChipAction;
        }
    }
}
