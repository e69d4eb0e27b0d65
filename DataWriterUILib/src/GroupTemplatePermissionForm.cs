/*
 * A dialog that links encoding templates to a group and sets the access rights of each link.
 * SetGroup must be called before use: it stores the group and fills the associated list with the
 * group's GroupTemplatePermission objects and the available list with every other template. The
 * Add and Remove buttons move a template between the lists, update the group's TemplatePermissions
 * and write the add or delete to the database at once. Ticked rights are copied into the selected
 * permission object only when the selection changes or the form closes, with selectedperm linking
 * the check boxes to that object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterLib.Database;
using DataWriter.DbLayer;
using DevExpress.XtraEditors;

namespace DataWriterUILib
{
	public class GroupTemplatePermissionForm : XtraForm
	{
		/// <summary>
		/// Null until SetGroup runs; RefreshTemplates and the Add button both read it.
		/// </summary>
		private Group group;
		/// <summary>
		/// The permission whose rights the check boxes show; while it is null,
		/// UpdateSelectedPermission does nothing.
		/// </summary>
		private GroupTemplatePermission selectedperm;

		private IContainer components = null;
		private GroupControl gpTemplates;
		private GroupControl gpRights;
		private PanelControl panelBottom;
		private SimpleButton btnClose;
		private CheckedListBoxControl chkLbRights;
		private GroupControl gpAssociatedTemplates;
		private PanelControl panelAssociationActions;
		private GroupControl gpAvailableTemplates;
		private ListBoxControl lbAvailableTemplates;
		private ListBoxControl lbAssociatedTemplates;
		private SimpleButton btnRemoveAsso;
		private SimpleButton btnAddAsso;

		public GroupTemplatePermissionForm()
		{
			InitializeComponent();

			// Needs chkLbRights, which InitializeComponent creates.
			InitRights();
		}

		public void SetGroup(Group group)
		{
			this.group = group;
			RefreshTemplates();
		}

		private void RefreshTemplates()
		{
			lbAssociatedTemplates.Items.Clear();
			lbAvailableTemplates.Items.Clear();
            lbAssociatedTemplates.Items.AddRange(group.TemplatePermissions.ToArray());

            // The query object comes from the factory's shared singleton instance.
            var encodingDb = DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTemplateQueryDb();
			List<EncodingTemplate> allTemplates = new List<EncodingTemplate>(encodingDb.GetAllTemplates());
			
			// A template already associated with the group is left out, so the two lists never
			// hold the same template.
			foreach (EncodingTemplate t in allTemplates)
			{
				bool found = false;
				foreach (object assoc in lbAssociatedTemplates.Items)
				{
					// Every template is checked against every associated permission, so the work
					// grows as templates times associations.
					if (((GroupTemplatePermission)assoc).Template == t)
					{
						found = true;
						break;
					}
				}
				if (!found)
				{
					lbAvailableTemplates.Items.Add(t);
				}
			}
		}

		private void InitRights()
		{
			foreach (string a in Enum.GetNames(typeof(AccessRights)))
			{
				// The item's value is the raw enum name, which the handlers below pass to
				// Enum.Parse; only the displayed text gets spaces added.
				chkLbRights.Items.Add(a, GroupPropertiesControl.AddSpacesToSentence(a, true));
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			// Closing raises FormClosing, whose handler copies the current ticks into the selected
			// permission.
			DialogResult = DialogResult.OK;
			this.Close();
		}

		private void lbAssociatedTemplates_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Must run before selectedperm is reassigned, so the ticks still on screen are stored
			// in the previously selected permission; moved later, they would overwrite the new
			// selection.
			UpdateSelectedPermission();

			// When nothing is selected, the boxes keep their last ticks but are disabled, so they
			// cannot be edited.
			gpRights.Enabled = lbAssociatedTemplates.SelectedIndex > -1;
			selectedperm = lbAssociatedTemplates.SelectedItem as GroupTemplatePermission;
			if (gpRights.Enabled)
			{
				foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in chkLbRights.Items)
				{
					// Each item's Value is the enum name set in InitRights. A box is ticked only
					// when every bit of that flag is set.
					AccessRights flag = (AccessRights)Enum.Parse(typeof(AccessRights), item.Value.ToString());
					item.CheckState = (selectedperm.Rights & flag) == flag ? CheckState.Checked : CheckState.Unchecked;
				}
			}
		}

		private void UpdateSelectedPermission()
		{
			if (selectedperm != null)
			{
				// Rebuilt from zero so that unticked rights are cleared. This only sets the
				// object's Rights; no database call is made here.
				selectedperm.Rights = 0;
				foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in chkLbRights.Items)
				{
					AccessRights flag = (AccessRights)Enum.Parse(typeof(AccessRights), item.Value.ToString());
					if (item.CheckState == CheckState.Checked)
					{
						selectedperm.Rights |= flag;
					}
				}
			}
		}

		private void btnAddAsso_Click(object sender, EventArgs e)
		{
			if (lbAvailableTemplates.SelectedIndex > -1)
			{
				EncodingTemplate availableTemplate = lbAvailableTemplates.SelectedItem as EncodingTemplate;
				GroupTemplatePermission perm = new GroupTemplatePermission();
				perm.Template = availableTemplate;
				perm.Group = group;
				// AddToDB below is called once, right after the permission is created; later ticks
				// change only the object's Rights.
				group.TemplatePermissions.Add(perm);
				lbAssociatedTemplates.Items.Add(perm);
				// Selecting the new entry raises SelectedIndexChanged, which stores the old
				// selection's ticks and shows the new one's rights.
				lbAssociatedTemplates.SelectedItem = perm;
				// Removing the template keeps the two lists from both holding it.
				lbAvailableTemplates.Items.Remove(availableTemplate);
				perm.DbLayer.AddToDB();
			}
		}

		private void btnRemoveAsso_Click(object sender, EventArgs e)
		{
			if (lbAssociatedTemplates.SelectedIndex > -1)
			{
				// The permission leaves the group's collection, both lists and the database in one
				// click.
				GroupTemplatePermission assoc = lbAssociatedTemplates.SelectedItem as GroupTemplatePermission;
				lbAvailableTemplates.Items.Add(assoc.Template);
				group.TemplatePermissions.Remove(assoc);
				lbAssociatedTemplates.Items.Remove(lbAssociatedTemplates.SelectedItem);
				assoc.DbLayer.DeleteFromDB(false);
			}
		}

		private void GroupTemplatePermissionForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Ticks for the current selection are otherwise only held in the check boxes.
			UpdateSelectedPermission();
		}

		/// <summary>
		/// Components are disposed only when disposing is true.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The available list fills the space left of the action buttons, and the associated list
		/// is docked right. The rights box and Close panel are docked along the bottom. Rights
		/// starts disabled until an associated template is selected.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(GroupTemplatePermissionForm));
			this.gpTemplates = new GroupControl();
			this.gpAvailableTemplates = new GroupControl();
			this.lbAvailableTemplates = new ListBoxControl();
			this.panelAssociationActions = new PanelControl();
			this.btnRemoveAsso = new SimpleButton();
			this.btnAddAsso = new SimpleButton();
			this.gpAssociatedTemplates = new GroupControl();
			this.lbAssociatedTemplates = new ListBoxControl();
			this.gpRights = new GroupControl();
			this.chkLbRights = new CheckedListBoxControl();
			this.panelBottom = new PanelControl();
			this.btnClose = new SimpleButton();
			((ISupportInitialize)(this.gpTemplates)).BeginInit();
			this.gpTemplates.SuspendLayout();
			((ISupportInitialize)(this.gpAvailableTemplates)).BeginInit();
			this.gpAvailableTemplates.SuspendLayout();
			((ISupportInitialize)(this.lbAvailableTemplates)).BeginInit();
			((ISupportInitialize)(this.panelAssociationActions)).BeginInit();
			this.panelAssociationActions.SuspendLayout();
			((ISupportInitialize)(this.gpAssociatedTemplates)).BeginInit();
			this.gpAssociatedTemplates.SuspendLayout();
			((ISupportInitialize)(this.lbAssociatedTemplates)).BeginInit();
			((ISupportInitialize)(this.gpRights)).BeginInit();
			this.gpRights.SuspendLayout();
			((ISupportInitialize)(this.chkLbRights)).BeginInit();
			((ISupportInitialize)(this.panelBottom)).BeginInit();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// gpTemplates
			// 
			this.gpTemplates.Controls.Add(this.gpAvailableTemplates);
			this.gpTemplates.Controls.Add(this.panelAssociationActions);
			this.gpTemplates.Controls.Add(this.gpAssociatedTemplates);
			this.gpTemplates.Dock = DockStyle.Fill;
			this.gpTemplates.Location = new Point(0, 0);
			this.gpTemplates.Name = "gpTemplates";
			this.gpTemplates.Size = new Size(663, 285);
			this.gpTemplates.TabIndex = 0;
			this.gpTemplates.Text = "Templates";
			// 
			// gpAvailableTemplates
			// 
			this.gpAvailableTemplates.Controls.Add(this.lbAvailableTemplates);
			this.gpAvailableTemplates.Dock = DockStyle.Fill;
			this.gpAvailableTemplates.Location = new Point(2, 20);
			this.gpAvailableTemplates.Name = "gpAvailableTemplates";
			this.gpAvailableTemplates.Size = new Size(286, 263);
			this.gpAvailableTemplates.TabIndex = 2;
			this.gpAvailableTemplates.Text = "Available Templates";
			// 
			// lbAvailableTemplates
			// 
			this.lbAvailableTemplates.Dock = DockStyle.Fill;
			this.lbAvailableTemplates.Location = new Point(2, 20);
			this.lbAvailableTemplates.Name = "lbAvailableTemplates";
			this.lbAvailableTemplates.Size = new Size(282, 241);
			this.lbAvailableTemplates.TabIndex = 1;
			// 
			// panelAssociationActions
			// 
			this.panelAssociationActions.Controls.Add(this.btnRemoveAsso);
			this.panelAssociationActions.Controls.Add(this.btnAddAsso);
			this.panelAssociationActions.Dock = DockStyle.Right;
			this.panelAssociationActions.Location = new Point(288, 20);
			this.panelAssociationActions.Name = "panelAssociationActions";
			this.panelAssociationActions.Size = new Size(117, 263);
			this.panelAssociationActions.TabIndex = 1;
			// 
			// btnRemoveAsso
			// 
			this.btnRemoveAsso.Anchor = AnchorStyles.None;
			this.btnRemoveAsso.Location = new Point(21, 139);
			this.btnRemoveAsso.Name = "btnRemoveAsso";
			this.btnRemoveAsso.Size = new Size(75, 23);
			this.btnRemoveAsso.TabIndex = 1;
			this.btnRemoveAsso.Text = "<< Remove";
			this.btnRemoveAsso.Click += new EventHandler(this.btnRemoveAsso_Click);
			// 
			// btnAddAsso
			// 
			this.btnAddAsso.Anchor = AnchorStyles.None;
			this.btnAddAsso.Location = new Point(21, 101);
			this.btnAddAsso.Name = "btnAddAsso";
			this.btnAddAsso.Size = new Size(75, 23);
			this.btnAddAsso.TabIndex = 0;
			this.btnAddAsso.Text = "Add >>";
			this.btnAddAsso.Click += new EventHandler(this.btnAddAsso_Click);
			// 
			// gpAssociatedTemplates
			// 
			this.gpAssociatedTemplates.Controls.Add(this.lbAssociatedTemplates);
			this.gpAssociatedTemplates.Dock = DockStyle.Right;
			this.gpAssociatedTemplates.Location = new Point(405, 20);
			this.gpAssociatedTemplates.Name = "gpAssociatedTemplates";
			this.gpAssociatedTemplates.Size = new Size(256, 263);
			this.gpAssociatedTemplates.TabIndex = 0;
			this.gpAssociatedTemplates.Text = "Associated Templates";
			// 
			// lbAssociatedTemplates
			// 
			this.lbAssociatedTemplates.Dock = DockStyle.Fill;
			this.lbAssociatedTemplates.Location = new Point(2, 20);
			this.lbAssociatedTemplates.Name = "lbAssociatedTemplates";
			this.lbAssociatedTemplates.Size = new Size(252, 241);
			this.lbAssociatedTemplates.TabIndex = 0;
			this.lbAssociatedTemplates.SelectedIndexChanged += new EventHandler(this.lbAssociatedTemplates_SelectedIndexChanged);
			// 
			// gpRights
			// 
			this.gpRights.Controls.Add(this.chkLbRights);
			this.gpRights.Dock = DockStyle.Bottom;
			this.gpRights.Enabled = false;
			this.gpRights.Location = new Point(0, 285);
			this.gpRights.Name = "gpRights";
			this.gpRights.Size = new Size(663, 184);
			this.gpRights.TabIndex = 1;
			this.gpRights.Text = "Rights";
			// 
			// chkLbRights
			// 
			this.chkLbRights.CheckOnClick = true;
			this.chkLbRights.Dock = DockStyle.Fill;
			this.chkLbRights.HorizontalScrollbar = true;
			this.chkLbRights.Location = new Point(2, 20);
			this.chkLbRights.MultiColumn = true;
			this.chkLbRights.Name = "chkLbRights";
			this.chkLbRights.Size = new Size(659, 162);
			this.chkLbRights.TabIndex = 4;
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.btnClose);
			this.panelBottom.Dock = DockStyle.Bottom;
			this.panelBottom.Location = new Point(0, 469);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new Size(663, 37);
			this.panelBottom.TabIndex = 2;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnClose.Location = new Point(576, 9);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(75, 23);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			// 
			// GroupTemplatePermissionForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(663, 506);
			this.Controls.Add(this.gpTemplates);
			this.Controls.Add(this.gpRights);
			this.Controls.Add(this.panelBottom);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.Name = "GroupTemplatePermissionForm";
			this.Text = "Permissions";
			this.FormClosing += new FormClosingEventHandler(this.GroupTemplatePermissionForm_FormClosing);
			((ISupportInitialize)(this.gpTemplates)).EndInit();
			this.gpTemplates.ResumeLayout(false);
			((ISupportInitialize)(this.gpAvailableTemplates)).EndInit();
			this.gpAvailableTemplates.ResumeLayout(false);
			((ISupportInitialize)(this.lbAvailableTemplates)).EndInit();
			((ISupportInitialize)(this.panelAssociationActions)).EndInit();
			this.panelAssociationActions.ResumeLayout(false);
			((ISupportInitialize)(this.gpAssociatedTemplates)).EndInit();
			this.gpAssociatedTemplates.ResumeLayout(false);
			((ISupportInitialize)(this.lbAssociatedTemplates)).EndInit();
			((ISupportInitialize)(this.gpRights)).EndInit();
			this.gpRights.ResumeLayout(false);
			((ISupportInitialize)(this.chkLbRights)).EndInit();
			((ISupportInitialize)(this.panelBottom)).EndInit();
			this.panelBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
