/*
 * Shows a chip object's identifier, name and description as labels and lets the user edit its
 * priority and enabled flag. SetChipObject keeps the object and fills every field;
 * SaveToChipObject writes back only priority and enabled state, so the parameterless overload
 * needs SetChipObject first, or it throws on a null object. Subclasses override both virtual
 * methods to add their own fields.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DataWriterLib.Properties;

namespace DataWriterLib.Chip
{
	/// <summary>
	/// control used to display and edit a chip object
	/// </summary>
	public class ChipObjectControl : DevExpress.XtraEditors.XtraUserControl
	{

		/// <summary>
		/// associated chip object
		/// </summary>
		protected ChipObject chipObject;

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.PanelControl panelObject;
		private System.Windows.Forms.Label lblDescriptionValue;
		private DevExpress.XtraEditors.LabelControl lblNameValue;
		private DevExpress.XtraEditors.LabelControl lblIdentifierValue;
		private System.Windows.Forms.Panel panelPriority;
		/// <summary>
		/// InitializeComponent sets whole numbers only and a maximum of 100, so SaveToChipObject's
		/// int cast keeps the full value; for example 42 becomes Priority 42.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit nupPriority;
		private DevExpress.XtraEditors.LabelControl lblPriority;
		private DevExpress.XtraEditors.CheckEdit chkIsEnabled;

		//- - - - - - - - CONSTRUCTOR - - - - - - - 

		/// <summary>
		/// Constructor
		/// </summary>
		public ChipObjectControl()
		{
			// Builds every label and editor, which SetChipObject writes into, so it must run
			// first.
			InitializeComponent();
		}

		//- - - - - - - - METHODS - - - - - - - - 

		/// <summary>
		/// ChipObject property get
		/// </summary>
		public ChipObject ChipObject
		{
			// Read-only; stays null until SetChipObject is called.
			get { return chipObject; }
		}

		/// <summary>
		/// set all data for the fields
		/// </summary>
		public virtual void SetChipObject(ChipObject chipObject)
		{
			//save the object
			this.chipObject = chipObject;

			//set the identifier
			this.lblIdentifierValue.Text = "Operation #" + chipObject.Identifier;

			//set the name and description
			this.lblNameValue.Text = chipObject.Name;
			this.lblDescriptionValue.Text = chipObject.Description;

			//set the priority
			this.nupPriority.Value = chipObject.Priority;

			//is enabled
			this.chkIsEnabled.Checked = chipObject.IsEnabled;
		}

		/// <summary>
		/// This method is used to save all data from fields
		/// </summary>
		public void SaveToChipObject()
		{
			//save the data
			SaveToChipObject(chipObject);
		}

		/// <summary>
		/// This methos is used to save all data from fields
		/// </summary>
		public virtual void SaveToChipObject(ChipObject chipObject)
		{
			//save the priority
			chipObject.Priority = (int)this.nupPriority.Value;

			//save is enabled
			chipObject.IsEnabled = this.chkIsEnabled.Checked;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// The base call also disposes the child controls added in InitializeComponent.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChipObjectControl));
			this.panelObject = new DevExpress.XtraEditors.PanelControl();
			this.chkIsEnabled = new DevExpress.XtraEditors.CheckEdit();
			this.lblDescriptionValue = new System.Windows.Forms.Label();
			this.lblNameValue = new DevExpress.XtraEditors.LabelControl();
			this.panelPriority = new System.Windows.Forms.Panel();
			this.nupPriority = new DevExpress.XtraEditors.SpinEdit();
			this.lblPriority = new DevExpress.XtraEditors.LabelControl();
			this.lblIdentifierValue = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.panelObject)).BeginInit();
			this.panelObject.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkIsEnabled.Properties)).BeginInit();
			this.panelPriority.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nupPriority.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelObject
			// 
			resources.ApplyResources(this.panelObject, "panelObject");
			this.panelObject.Controls.Add(this.chkIsEnabled);
			this.panelObject.Controls.Add(this.lblDescriptionValue);
			this.panelObject.Controls.Add(this.lblNameValue);
			this.panelObject.Controls.Add(this.panelPriority);
			this.panelObject.Controls.Add(this.lblIdentifierValue);
			this.panelObject.Name = "panelObject";
			// 
			// chkIsEnabled
			// 
			resources.ApplyResources(this.chkIsEnabled, "chkIsEnabled");
			this.chkIsEnabled.Name = "chkIsEnabled";
			this.chkIsEnabled.Properties.Caption = resources.GetString("chkIsEnabled.Properties.Caption");
			// 
			// lblDescriptionValue
			// 
			resources.ApplyResources(this.lblDescriptionValue, "lblDescriptionValue");
			this.lblDescriptionValue.Name = "lblDescriptionValue";
			// 
			// lblNameValue
			// 
			this.lblNameValue.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblNameValue.Appearance.Font")));
			resources.ApplyResources(this.lblNameValue, "lblNameValue");
			this.lblNameValue.Name = "lblNameValue";
			// 
			// panelPriority
			// 
			this.panelPriority.Controls.Add(this.nupPriority);
			this.panelPriority.Controls.Add(this.lblPriority);
			resources.ApplyResources(this.panelPriority, "panelPriority");
			this.panelPriority.Name = "panelPriority";
			// 
			// nupPriority
			// 
			resources.ApplyResources(this.nupPriority, "nupPriority");
			this.nupPriority.Name = "nupPriority";
			this.nupPriority.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.nupPriority.Properties.IsFloatValue = false;
			this.nupPriority.Properties.Mask.EditMask = resources.GetString("nupPriority.Properties.Mask.EditMask");
			this.nupPriority.Properties.MaxValue = new decimal(new int[] {
				100,
				0,
				0,
				0});
			// 
			// lblPriority
			// 
			resources.ApplyResources(this.lblPriority, "lblPriority");
			this.lblPriority.Name = "lblPriority";
			// 
			// lblIdentifierValue
			// 
			this.lblIdentifierValue.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			resources.ApplyResources(this.lblIdentifierValue, "lblIdentifierValue");
			this.lblIdentifierValue.Name = "lblIdentifierValue";
			// 
			// ChipObjectControl
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panelObject);
			this.DoubleBuffered = true;
			this.Name = "ChipObjectControl";
			((System.ComponentModel.ISupportInitialize)(this.panelObject)).EndInit();
			this.panelObject.ResumeLayout(false);
			this.panelObject.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkIsEnabled.Properties)).EndInit();
			this.panelPriority.ResumeLayout(false);
			this.panelPriority.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nupPriority.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
