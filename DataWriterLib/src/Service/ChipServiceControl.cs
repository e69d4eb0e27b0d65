/*
 * Edits the label of a chip service through one label and one text box in a panel docked at the
 * top.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CommonLib.TypeConverter;

using DevExpress.XtraEditors;

using DataWriterReaderLib;

namespace DataWriterLib.Service
{
	public class ChipServiceControl : PluginControl<ChipService>
	{
		private IContainer components;
		private LabelControl lblLabel;
		private TextEdit tbxLabel;
		private Panel panelChipService;

		public ChipServiceControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A null label shows as an empty box, and a null service leaves the box unchanged.
		/// </summary>
		public override void SetPluginConfig(ChipService chipService)
		{
			base.SetPluginConfig(chipService);
			if (chipService != null)
			{
				tbxLabel.Text = chipService.Label ?? string.Empty;
			}
		}

		/// <summary>
		/// Writes the box text back as is, so an empty box gives an empty label, which ToString
		/// then replaces with the reference and name.
		/// </summary>
		public override void GetPluginConfig(ChipService chipService)
		{
			base.GetPluginConfig(chipService);
			if (chipService != null)
			{
				chipService.Label = tbxLabel.Text;
			}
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
			this.lblLabel = new LabelControl();
			this.tbxLabel = new TextEdit();
			this.panelChipService = new Panel();
			((ISupportInitialize)(this.tbxLabel.Properties)).BeginInit();
			this.panelChipService.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblLabel
			// 
			this.lblLabel.Location = new Point(6, 6);
			this.lblLabel.Name = "lblLabel";
			this.lblLabel.Size = new Size(29, 13);
			this.lblLabel.TabIndex = 0;
			this.lblLabel.Text = "Label:";
			// 
			// tbxLabel
			// 
			this.tbxLabel.Location = new Point(41, 3);
			this.tbxLabel.Name = "tbxLabel";
			this.tbxLabel.Size = new Size(144, 20);
			this.tbxLabel.TabIndex = 1;
			// 
			// panelChipService
			// 
			this.panelChipService.Controls.Add(this.tbxLabel);
			this.panelChipService.Controls.Add(this.lblLabel);
			this.panelChipService.Dock = DockStyle.Top;
			this.panelChipService.Location = new Point(0, 0);
			this.panelChipService.Name = "panelChipService";
			this.panelChipService.Size = new Size(191, 26);
			this.panelChipService.TabIndex = 2;
			// 
			// ChipServiceControl
			// 
			this.Appearance.BackColor = Color.Transparent;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panelChipService);
			this.DoubleBuffered = true;
			this.Name = "ChipServiceControl";
			this.Size = new Size(191, 28);
			((ISupportInitialize)(this.tbxLabel.Properties)).EndInit();
			this.panelChipService.ResumeLayout(false);
			this.panelChipService.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
