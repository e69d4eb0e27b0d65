using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DataWriterLib;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DataWriterUILib
{
    /// <summary>
    /// Editor of a database object: shows the object and writes the values entered back to it and to the database.
    /// </summary>
    public interface IControlDbLayer
    {
        void SetInstance(object instance);

        void Save(object instance);
    }

    /// <summary>
    /// Hosts the editor of a database object (an IControlDbLayer) with a Save button that stores the object.
    /// </summary>
    public class ControlDbLayerControl : XtraUserControl
    {
        private readonly PanelControl panelControl;
        private readonly SimpleButton btnSave;
        private Control control;
        private object instance;

        public ControlDbLayerControl()
        {
            panelControl = new PanelControl { Dock = DockStyle.Fill };
            btnSave = new SimpleButton { Text = "Save", Dock = DockStyle.Right, Width = 90 };
            var panelButtons = new PanelControl { Dock = DockStyle.Bottom, Height = 32 };
            panelButtons.Controls.Add(btnSave);
            Controls.Add(panelControl);
            Controls.Add(panelButtons);
            btnSave.Click += (s, e) => Save();
        }

        public void SetControl(Control control)
        {
            this.control = control;
            panelControl.Controls.Clear();
            control.Dock = DockStyle.Fill;
            panelControl.Controls.Add(control);
        }

        public void SetInstance(object instance)
        {
            this.instance = instance;
            (control as IControlDbLayer)?.SetInstance(instance);
        }

        public void Save()
        {
            (control as IControlDbLayer)?.Save(instance);
        }
    }

    /// <summary>Edits one Group: its name, its rights, and (in a dialog) its rights per encoding template.</summary>
    public class GroupPropertiesControl : XtraUserControl, IControlDbLayer
    {
        private readonly TextEdit tbxName;
        private readonly CheckedListBoxControl chkLbRights;
        private Group group;

        public GroupPropertiesControl()
        {
            var gpProperties = new GroupControl { Text = "Group", Dock = DockStyle.Fill };
            var panelTop = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            tbxName = new TextEdit { Width = 240 };
            var btnTemplates = new SimpleButton { Text = "Template permissions...", Width = 160 };
            panelTop.Controls.Add(new LabelControl { Text = "Name", Padding = new Padding(0, 6, 0, 0) });
            panelTop.Controls.Add(tbxName);
            panelTop.Controls.Add(btnTemplates);
            chkLbRights = new CheckedListBoxControl { Dock = DockStyle.Fill, CheckOnClick = true };
            gpProperties.Controls.Add(chkLbRights);
            gpProperties.Controls.Add(panelTop);
            Controls.Add(gpProperties);
            foreach (string right in Enum.GetNames(typeof(AccessRights)))
            {
                chkLbRights.Items.Add(right, AddSpacesToSentence(right, true));
            }
            btnTemplates.Click += btnTemplates_Click;
        }

        public void SetInstance(object instance)
        {
            group = instance as Group;
            if (group != null)
            {
                tbxName.Text = group.Name;
                foreach (CheckedListBoxItem item in chkLbRights.Items)
                {
                    var flag = (AccessRights)Enum.Parse(typeof(AccessRights), item.Value.ToString());
                    item.CheckState = flag != 0 && (group.GlobalRights & flag) == flag ? CheckState.Checked : CheckState.Unchecked;
                }
            }
        }

        public void Save(object instance)
        {
            var g = instance as Group;
            if (g != null)
            {
                g.Name = tbxName.Text;
                g.GlobalRights = AccessRights.Default;
                foreach (CheckedListBoxItem item in chkLbRights.Items)
                {
                    if (item.CheckState == CheckState.Checked)
                    {
                        g.GlobalRights |= (AccessRights)Enum.Parse(typeof(AccessRights), item.Value.ToString());
                    }
                }
                g.DbLayer.SaveToDB(false);
            }
        }

        private void btnTemplates_Click(object sender, EventArgs e)
        {
            if (group != null)
            {
                // The permissions are stored with their group: a new group is saved first.
                if (group.Identifier == 0)
                {
                    Save(group);
                }

                using (var form = new GroupTemplatePermissionForm())
                {
                    form.SetGroup(group);
                    form.ShowDialog(this);
                }
                group.DbLayer.SaveChildrensToDB();
            }
        }

        /// <summary>
        /// "ManageTasks" gives "Manage Tasks". With preserveAcronyms a run of capitals stays together ("SAMUnlock" gives
        /// "SAM Unlock").
        /// </summary>
        public static string AddSpacesToSentence(string text, bool preserveAcronyms)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return string.Empty;
            }

            var result = new StringBuilder(text.Length * 2);
            result.Append(text[0]);
            for (int i = 1; i < text.Length; i++)
            {
                if (char.IsUpper(text[i]))
                {
                    bool previousIsLower = text[i - 1] != ' ' && !char.IsUpper(text[i - 1]);
                    bool acronymEnds = preserveAcronyms && char.IsUpper(text[i - 1]) && i < text.Length - 1 && !char.IsUpper(text[i + 1]);
                    if (previousIsLower || acronymEnds || (!preserveAcronyms && text[i - 1] != ' '))
                    {
                        result.Append(' ');
                    }
                }
                result.Append(text[i]);
            }
            return result.ToString();
        }
    }
}
