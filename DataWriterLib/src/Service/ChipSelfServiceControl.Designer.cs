using DevExpress.XtraEditors;
namespace DataWriterLib.Service
{
	public partial class ChipSelfServiceControl : ChipServiceControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChipSelfServiceControl));
            this.rbtnMSB = new System.Windows.Forms.RadioButton();
            this.rbtnLSB = new System.Windows.Forms.RadioButton();
            this.lblByteSex = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // rbtnMSB
            // 
            resources.ApplyResources(this.rbtnMSB, "rbtnMSB");
            this.rbtnMSB.Checked = true;
            this.rbtnMSB.Name = "rbtnMSB";
            this.rbtnMSB.TabStop = true;
            this.rbtnMSB.UseVisualStyleBackColor = true;
            // 
            // rbtnLSB
            // 
            resources.ApplyResources(this.rbtnLSB, "rbtnLSB");
            this.rbtnLSB.Name = "rbtnLSB";
            this.rbtnLSB.TabStop = true;
            this.rbtnLSB.UseVisualStyleBackColor = true;
            // 
            // lblByteSex
            // 
            resources.ApplyResources(this.lblByteSex, "lblByteSex");
            this.lblByteSex.Name = "lblByteSex";
            // 
            // ChipSelfServiceControl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ChipSelfServiceControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblByteSex);
            this.Controls.Add(this.rbtnLSB);
            this.Controls.Add(this.rbtnMSB);
            this.MinimumSize = new System.Drawing.Size(189, 74);
            this.Name = "ChipSelfServiceControl";
            this.Controls.SetChildIndex(this.rbtnMSB, 0);
            this.Controls.SetChildIndex(this.rbtnLSB, 0);
            this.Controls.SetChildIndex(this.lblByteSex, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
        private System.Windows.Forms.RadioButton rbtnMSB;
        private System.Windows.Forms.RadioButton rbtnLSB;
        private System.Windows.Forms.Label lblByteSex;


	}
}
