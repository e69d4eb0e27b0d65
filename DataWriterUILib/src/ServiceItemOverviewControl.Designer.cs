namespace DataWriterUILib
{
    partial class ServiceItemOverviewControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupOverview = new DevExpress.XtraEditors.GroupControl();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.panelRight = new System.Windows.Forms.Panel();
            this.imgIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.groupOverview)).BeginInit();
            this.groupOverview.SuspendLayout();
            this.panelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // groupOverview
            // 
            this.groupOverview.AppearanceCaption.Options.UseTextOptions = true;
            this.groupOverview.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.groupOverview.Controls.Add(this.lblDescription);
            this.groupOverview.Controls.Add(this.panelRight);
            this.groupOverview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.groupOverview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupOverview.Location = new System.Drawing.Point(0, 0);
            this.groupOverview.Name = "groupOverview";
            this.groupOverview.Size = new System.Drawing.Size(293, 93);
            this.groupOverview.TabIndex = 0;
            this.groupOverview.Text = "[SERVICE NAME]";
            this.groupOverview.Click += new System.EventHandler(this.groupOverview_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDescription.Location = new System.Drawing.Point(2, 21);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(218, 70);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.Click += new System.EventHandler(this.groupOverview_Click);
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.imgIcon);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(220, 21);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(71, 70);
            this.panelRight.TabIndex = 2;
            this.panelRight.Click += new System.EventHandler(this.groupOverview_Click);
            // 
            // imgIcon
            // 
            this.imgIcon.BackColor = System.Drawing.Color.Transparent;
            this.imgIcon.Location = new System.Drawing.Point(3, 3);
            this.imgIcon.Name = "imgIcon";
            this.imgIcon.Size = new System.Drawing.Size(64, 64);
            this.imgIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgIcon.TabIndex = 0;
            this.imgIcon.TabStop = false;
            this.imgIcon.Click += new System.EventHandler(this.groupOverview_Click);
            // 
            // ServiceItemOverviewControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupOverview);
            this.DoubleBuffered = true;
            this.Name = "ServiceItemOverviewControl";
            this.Size = new System.Drawing.Size(293, 93);
            this.Click += new System.EventHandler(this.groupOverview_Click);
            ((System.ComponentModel.ISupportInitialize)(this.groupOverview)).EndInit();
            this.groupOverview.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupOverview;
        private DevExpress.XtraEditors.LabelControl lblDescription;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.PictureBox imgIcon;
    }
}
