/*
 * Editor base for task log settings with a read-only name box laid out from resources, plus an
 * abstract factory base for creating task logs.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;

using DataWriterReaderLib;

namespace DataWriterLib.TaskLog
{
	public class TaskLogControl : PluginControl<TaskLog>
	{
		private IContainer components;
		private GroupControl gpGeneral;
		private LabelControl lblName;
		private TextEdit tbxName;

		public TaskLogControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Empty hooks that subclass editors override to load and store their own log's settings.
		/// </summary>
		public virtual void SetTaskLog(TaskLog taskLog)
		{
		}

		public virtual void GetTaskLog(TaskLog taskLog)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TaskLogControl));
			this.gpGeneral = new GroupControl();
			this.tbxName = new TextEdit();
			this.lblName = new LabelControl();
			((ISupportInitialize)(this.gpGeneral)).BeginInit();
			this.gpGeneral.SuspendLayout();
			((ISupportInitialize)(this.tbxName.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// gpGeneral
			// 
			resources.ApplyResources(this.gpGeneral, "gpGeneral");
			this.gpGeneral.Controls.Add(this.tbxName);
			this.gpGeneral.Controls.Add(this.lblName);
			this.gpGeneral.Name = "gpGeneral";
			// 
			// tbxName
			// 
			resources.ApplyResources(this.tbxName, "tbxName");
			this.tbxName.Name = "tbxName";
			this.tbxName.Properties.AccessibleDescription = resources.GetString("tbxName.Properties.AccessibleDescription");
			this.tbxName.Properties.AccessibleName = resources.GetString("tbxName.Properties.AccessibleName");
			this.tbxName.Properties.AutoHeight = ((bool)(resources.GetObject("tbxName.Properties.AutoHeight")));
			this.tbxName.Properties.Mask.AutoComplete = ((AutoCompleteType)(resources.GetObject("tbxName.Properties.Mask.AutoComplete")));
			this.tbxName.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("tbxName.Properties.Mask.BeepOnError")));
			this.tbxName.Properties.Mask.EditMask = resources.GetString("tbxName.Properties.Mask.EditMask");
			this.tbxName.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tbxName.Properties.Mask.IgnoreMaskBlank")));
			this.tbxName.Properties.Mask.MaskType = ((MaskType)(resources.GetObject("tbxName.Properties.Mask.MaskType")));
			this.tbxName.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("tbxName.Properties.Mask.PlaceHolder")));
			this.tbxName.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tbxName.Properties.Mask.SaveLiteral")));
			this.tbxName.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tbxName.Properties.Mask.ShowPlaceHolders")));
			this.tbxName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("tbxName.Properties.Mask.UseMaskAsDisplayFormat")));
			this.tbxName.Properties.NullValuePrompt = resources.GetString("tbxName.Properties.NullValuePrompt");
			this.tbxName.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("tbxName.Properties.NullValuePromptShowForEmptyValue")));
			this.tbxName.Properties.ReadOnly = true;
			// 
			// lblName
			// 
			resources.ApplyResources(this.lblName, "lblName");
			this.lblName.Name = "lblName";
			// 
			// TaskLogControl
			// 
			resources.ApplyResources(this, "$this");
			this.Appearance.BackColor = ((Color)(resources.GetObject("TaskLogControl.Appearance.BackColor")));
			this.Appearance.GradientMode = ((LinearGradientMode)(resources.GetObject("TaskLogControl.Appearance.GradientMode")));
			this.Appearance.Image = ((Image)(resources.GetObject("TaskLogControl.Appearance.Image")));
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.gpGeneral);
			this.DoubleBuffered = true;
			this.Name = "TaskLogControl";
			((ISupportInitialize)(this.gpGeneral)).EndInit();
			this.gpGeneral.ResumeLayout(false);
			this.gpGeneral.PerformLayout();
			((ISupportInitialize)(this.tbxName.Properties)).EndInit();
			this.ResumeLayout(false);
		}
	}
	public abstract class TaskLogFactory : PluginFactory<TaskLogFactory, TaskLog>
	{
		/// <summary>
		/// Protected, so only derived factories can be created.
		/// </summary>
		protected TaskLogFactory() { }
	}
}
