namespace DataWriterLib.Chip
{
    partial class RootChipActionControl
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

        private void InitializeComponent()
        {
            this.panelService = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panelService
            // 
            this.panelService.AutoScroll = true;
            this.panelService.AutoSize = true;
            this.panelService.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelService.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelService.Location = new System.Drawing.Point(0, 97);
            this.panelService.Name = "panelService";
            this.panelService.Size = new System.Drawing.Size(400, 73);
            this.panelService.TabIndex = 5;
            // 
            // RootChipActionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelService);
            this.Name = "RootChipActionControl";
            this.Size = new System.Drawing.Size(400, 170);
            this.Controls.SetChildIndex(this.panelService, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panelService;
    }
}
