namespace DataWriterUILib
{
    partial class FormatCardControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.LabelControl lblState;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
			this.lblState = new DevExpress.XtraEditors.LabelControl();
			this.SuspendLayout();
			// 
			// lblState
			// 
			this.lblState.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.lblState.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lblState.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblState.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblState.Location = new System.Drawing.Point(0, 0);
			this.lblState.Name = "lblState";
			this.lblState.Size = new System.Drawing.Size(344, 36);
			this.lblState.TabIndex = 1;
			this.lblState.Text = "[ETAT]";
			// 
			// FormatCardControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblState);
			this.Name = "FormatCardControl";
			this.Size = new System.Drawing.Size(344, 36);
			this.Load += new System.EventHandler(this.FormatCardControl_Load);
			this.ResumeLayout(false);

        }

        #endregion
    }
}
