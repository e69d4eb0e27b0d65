using System;
using System.Drawing;

namespace DataWriterSelfUILib
{
    partial class CardLockControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CardLockControl));
            this.btnLoadConfig = new DevExpress.XtraEditors.SimpleButton();
            this.lblConfigLoaded = new DevExpress.XtraEditors.LabelControl();
            this.btnCreateCard = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteCard = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // btnLoadConfig
            // 
            resources.ApplyResources(this.btnLoadConfig, "btnLoadConfig");
            this.btnLoadConfig.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("btnLoadConfig.Appearance.GradientMode")));
            this.btnLoadConfig.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("btnLoadConfig.Appearance.Image")));
            this.btnLoadConfig.Appearance.Options.UseTextOptions = true;
            this.btnLoadConfig.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnLoadConfig.Name = "btnLoadConfig";
            this.btnLoadConfig.Click += new System.EventHandler(this.btnLoadConfig_Click);
            // 
            // lblConfigLoaded
            // 
            resources.ApplyResources(this.lblConfigLoaded, "lblConfigLoaded");
            this.lblConfigLoaded.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblConfigLoaded.Appearance.Image")));
            this.lblConfigLoaded.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("lblConfigLoaded.AppearanceDisabled.Image")));
            this.lblConfigLoaded.AppearanceHovered.Image = ((System.Drawing.Image)(resources.GetObject("lblConfigLoaded.AppearanceHovered.Image")));
            this.lblConfigLoaded.AppearancePressed.Image = ((System.Drawing.Image)(resources.GetObject("lblConfigLoaded.AppearancePressed.Image")));
            this.lblConfigLoaded.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblConfigLoaded.Appearance.Font")));
            this.lblConfigLoaded.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblConfigLoaded.Appearance.ForeColor")));
            this.lblConfigLoaded.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lblConfigLoaded.Appearance.GradientMode")));
            this.lblConfigLoaded.Name = "lblConfigLoaded";
            // 
            // btnCreateCard
            // 
            resources.ApplyResources(this.btnCreateCard, "btnCreateCard");
            this.btnCreateCard.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("btnCreateCard.Appearance.GradientMode")));
            this.btnCreateCard.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("btnCreateCard.Appearance.Image")));
            this.btnCreateCard.Appearance.Options.UseTextOptions = true;
            this.btnCreateCard.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnCreateCard.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnCreateCard.Name = "btnCreateCard";
            this.btnCreateCard.Click += new System.EventHandler(this.btnCreateCard_Click);
            // 
            // btnDeleteCard
            // 
            resources.ApplyResources(this.btnDeleteCard, "btnDeleteCard");
            this.btnDeleteCard.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("btnDeleteCard.Appearance.GradientMode")));
            this.btnDeleteCard.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteCard.Appearance.Image")));
            this.btnDeleteCard.Appearance.Options.UseTextOptions = true;
            this.btnDeleteCard.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnDeleteCard.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnDeleteCard.Name = "btnDeleteCard";
            this.btnDeleteCard.Click += new System.EventHandler(this.btnDeleteCard_Click);
            // 
            // CardLockControl
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("CardLockControl.Appearance.BackColor")));
            this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("CardLockControl.Appearance.GradientMode")));
            this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("CardLockControl.Appearance.Image")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDeleteCard);
            this.Controls.Add(this.btnCreateCard);
            this.Controls.Add(this.lblConfigLoaded);
            this.Controls.Add(this.btnLoadConfig);
            this.Name = "CardLockControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraEditors.SimpleButton btnLoadConfig;
        private DevExpress.XtraEditors.LabelControl lblConfigLoaded;
        private DevExpress.XtraEditors.SimpleButton btnCreateCard;
        private DevExpress.XtraEditors.SimpleButton btnDeleteCard;


        #endregion
    }
}
