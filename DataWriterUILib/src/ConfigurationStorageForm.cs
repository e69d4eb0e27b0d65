/*
 * Dialog for working with a configuration storage, built around a ConfigurationStorageFactory. The
 * constructor asks the factory for a management control and an image and shows each one it gets.
 * The create button opens a separate form that uses the same factory and encoding template.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DataWriterLib.ConfigurationStorage;
using DataWriterLib;

namespace DataWriterUILib
{
    public class ConfigurationStorageForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly ConfigurationStorageFactory csFactory;
        private readonly EncodingTemplate template;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.GroupControl gpCreate;
        private DevExpress.XtraEditors.GroupControl gpManage;
        private DevExpress.XtraEditors.SimpleButton btnCreate;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.PictureBox imgConfigStorage;

        public ConfigurationStorageForm(ConfigurationStorageFactory csFactory, EncodingTemplate template)
            : base()
        {
            InitializeComponent();

            this.template = template;
            this.csFactory = csFactory;

            // If the factory supplies no management control, the manage group is disabled instead
            // of being left empty.
            ConfigurationStorageMgtControl csMgtControl = csFactory.CreateConfigurationStorageMgtControl();
            if (csMgtControl != null)
            {
                csMgtControl.Dock = DockStyle.Fill;
                gpManage.Controls.Add(csMgtControl);
            }
            else
            {
                gpManage.Enabled = false;
            }
            // The left panel is shown only when the factory supplies a large image.
            Image largeImage = csFactory.GetConfigurationStorageLargeImage();
            if (largeImage != null)
            {
                panelLeft.Visible = true;
                imgConfigStorage.Image = largeImage;
            }
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            // The creation form opens modally with this form as its owner and gets the same
            // factory and template this form received.
            CreateConfigurationStorageForm f = new CreateConfigurationStorageForm(csFactory, template);
            f.ShowDialog(this);
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationStorageForm));
            this.gpCreate = new DevExpress.XtraEditors.GroupControl();
            this.btnCreate = new DevExpress.XtraEditors.SimpleButton();
            this.gpManage = new DevExpress.XtraEditors.GroupControl();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.imgConfigStorage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.gpCreate)).BeginInit();
            this.gpCreate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gpManage)).BeginInit();
            this.panelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgConfigStorage)).BeginInit();
            this.SuspendLayout();
            // 
            // gpCreate
            // 
            this.gpCreate.Controls.Add(this.btnCreate);
            resources.ApplyResources(this.gpCreate, "gpCreate");
            this.gpCreate.Name = "gpCreate";
            // 
            // btnCreate
            // 
            resources.ApplyResources(this.btnCreate, "btnCreate");
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // gpManage
            // 
            resources.ApplyResources(this.gpManage, "gpManage");
            this.gpManage.Name = "gpManage";
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.imgConfigStorage);
            resources.ApplyResources(this.panelLeft, "panelLeft");
            this.panelLeft.Name = "panelLeft";
            // 
            // imgConfigStorage
            // 
            resources.ApplyResources(this.imgConfigStorage, "imgConfigStorage");
            this.imgConfigStorage.Name = "imgConfigStorage";
            this.imgConfigStorage.TabStop = false;
            // 
            // ConfigurationStorageForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gpManage);
            this.Controls.Add(this.gpCreate);
            this.Controls.Add(this.panelLeft);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ConfigurationStorageForm";
            ((System.ComponentModel.ISupportInitialize)(this.gpCreate)).EndInit();
            this.gpCreate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gpManage)).EndInit();
            this.panelLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgConfigStorage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
