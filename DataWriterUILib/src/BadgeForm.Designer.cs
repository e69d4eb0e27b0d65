namespace DataWriterUILib
{
	partial class BadgeForm
	{
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		/// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BadgeForm));
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            this.gpIdentity = new DevExpress.XtraEditors.GroupControl();
            this.imgIdentityPhoto = new System.Windows.Forms.PictureBox();
            this.lblIdentityName = new DevExpress.XtraEditors.LabelControl();
            this.lblIdentifiant = new DevExpress.XtraEditors.LabelControl();
            this.tbxIdentifiant = new DevExpress.XtraEditors.TextEdit();
            this.chkActive = new DevExpress.XtraEditors.CheckEdit();
            this.lblState = new DevExpress.XtraEditors.LabelControl();
            this.cbState = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dateExpiration = new DevExpress.XtraEditors.DateEdit();
            this.chkExpirationDate = new DevExpress.XtraEditors.CheckEdit();
            this.btnDeliveryReceipt = new DevExpress.XtraEditors.SimpleButton();
            this.btnProduceCard = new DevExpress.XtraEditors.SimpleButton();
            this.tbxId = new DevExpress.XtraEditors.TextEdit();
            this.lblId = new DevExpress.XtraEditors.LabelControl();
            this.gpPreview = new DevExpress.XtraEditors.GroupControl();
            this.lblRefreshPreview = new DevExpress.XtraEditors.LabelControl();
            this.imgPreview = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpIdentity)).BeginInit();
            this.gpIdentity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgIdentityPhoto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxIdentifiant.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateExpiration.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateExpiration.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExpirationDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpPreview)).BeginInit();
            this.gpPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnOk);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 242);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(432, 35);
            this.panelButtons.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(352, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Close";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOk.Location = new System.Drawing.Point(271, 7);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Save";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // gpIdentity
            // 
            this.gpIdentity.Controls.Add(this.imgIdentityPhoto);
            this.gpIdentity.Controls.Add(this.lblIdentityName);
            this.gpIdentity.Enabled = false;
            this.gpIdentity.Location = new System.Drawing.Point(291, 12);
            this.gpIdentity.Name = "gpIdentity";
            this.gpIdentity.Size = new System.Drawing.Size(128, 138);
            this.gpIdentity.TabIndex = 3;
            this.gpIdentity.Text = "Identity";
            // 
            // imgIdentityPhoto
            // 
            this.imgIdentityPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.imgIdentityPhoto.Location = new System.Drawing.Point(16, 39);
            this.imgIdentityPhoto.Name = "imgIdentityPhoto";
            this.imgIdentityPhoto.Size = new System.Drawing.Size(97, 96);
            this.imgIdentityPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgIdentityPhoto.TabIndex = 1;
            this.imgIdentityPhoto.TabStop = false;
            // 
            // lblIdentityName
            // 
            this.lblIdentityName.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIdentityName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblIdentityName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblIdentityName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblIdentityName.Location = new System.Drawing.Point(2, 20);
            this.lblIdentityName.Name = "lblIdentityName";
            this.lblIdentityName.Size = new System.Drawing.Size(124, 13);
            this.lblIdentityName.TabIndex = 0;
            this.lblIdentityName.Text = "Not Assigned";
            // 
            // lblIdentifiant
            // 
            this.lblIdentifiant.Location = new System.Drawing.Point(56, 51);
            this.lblIdentifiant.Name = "lblIdentifiant";
            this.lblIdentifiant.Size = new System.Drawing.Size(54, 13);
            this.lblIdentifiant.TabIndex = 4;
            this.lblIdentifiant.Text = "Identifiant:";
            // 
            // tbxIdentifiant
            // 
            this.tbxIdentifiant.Location = new System.Drawing.Point(116, 48);
            this.tbxIdentifiant.Name = "tbxIdentifiant";
            this.tbxIdentifiant.Size = new System.Drawing.Size(145, 20);
            this.tbxIdentifiant.TabIndex = 5;
            // 
            // chkActive
            // 
            this.chkActive.EditValue = true;
            this.chkActive.Location = new System.Drawing.Point(208, 219);
            this.chkActive.Name = "chkActive";
            this.chkActive.Properties.Caption = "Active";
            this.chkActive.Size = new System.Drawing.Size(53, 19);
            this.chkActive.TabIndex = 10;
            // 
            // lblState
            // 
            this.lblState.Location = new System.Drawing.Point(80, 87);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(30, 13);
            this.lblState.TabIndex = 11;
            this.lblState.Text = "State:";
            // 
            // cbState
            // 
            this.cbState.Location = new System.Drawing.Point(116, 84);
            this.cbState.Name = "cbState";
            this.cbState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbState.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbState.Size = new System.Drawing.Size(145, 20);
            this.cbState.TabIndex = 12;
            // 
            // dateExpiration
            // 
            this.dateExpiration.EditValue = null;
            this.dateExpiration.Enabled = false;
            this.dateExpiration.Location = new System.Drawing.Point(116, 157);
            this.dateExpiration.Name = "dateExpiration";
            this.dateExpiration.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateExpiration.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateExpiration.Size = new System.Drawing.Size(145, 20);
            this.dateExpiration.TabIndex = 14;
            // 
            // chkExpirationDate
            // 
            this.chkExpirationDate.Location = new System.Drawing.Point(12, 158);
            this.chkExpirationDate.Name = "chkExpirationDate";
            this.chkExpirationDate.Properties.Caption = "Expiration Date:";
            this.chkExpirationDate.Size = new System.Drawing.Size(98, 19);
            this.chkExpirationDate.TabIndex = 15;
            this.chkExpirationDate.CheckedChanged += new System.EventHandler(this.chkExpirationDate_CheckedChanged);
            // 
            // btnDeliveryReceipt
            // 
            this.btnDeliveryReceipt.Enabled = false;
            this.btnDeliveryReceipt.Location = new System.Drawing.Point(30, 118);
            this.btnDeliveryReceipt.Name = "btnDeliveryReceipt";
            this.btnDeliveryReceipt.Size = new System.Drawing.Size(106, 23);
            this.btnDeliveryReceipt.TabIndex = 2;
            this.btnDeliveryReceipt.Text = "Delivery receipt";
            // 
            // btnProduceCard
            // 
            this.btnProduceCard.Enabled = false;
            this.btnProduceCard.Location = new System.Drawing.Point(142, 118);
            this.btnProduceCard.Name = "btnProduceCard";
            this.btnProduceCard.Size = new System.Drawing.Size(106, 23);
            this.btnProduceCard.TabIndex = 16;
            this.btnProduceCard.Text = "Produce Card";
            this.btnProduceCard.Click += new System.EventHandler(this.btnProduceCard_Click);
            // 
            // tbxId
            // 
            this.tbxId.Location = new System.Drawing.Point(116, 12);
            this.tbxId.Name = "tbxId";
            this.tbxId.Properties.ReadOnly = true;
            this.tbxId.Size = new System.Drawing.Size(145, 20);
            this.tbxId.TabIndex = 18;
            // 
            // lblId
            // 
            this.lblId.Location = new System.Drawing.Point(63, 15);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(47, 13);
            this.lblId.TabIndex = 17;
            this.lblId.Text = "Badge Id:";
            // 
            // gpPreview
            // 
            this.gpPreview.Controls.Add(this.lblRefreshPreview);
            this.gpPreview.Controls.Add(this.imgPreview);
            this.gpPreview.Enabled = false;
            this.gpPreview.Location = new System.Drawing.Point(291, 156);
            this.gpPreview.Name = "gpPreview";
            this.gpPreview.Size = new System.Drawing.Size(129, 82);
            this.gpPreview.TabIndex = 19;
            this.gpPreview.Text = "Preview";
            // 
            // lblRefreshPreview
            // 
            this.lblRefreshPreview.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblRefreshPreview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRefreshPreview.Location = new System.Drawing.Point(118, 4);
            this.lblRefreshPreview.Name = "lblRefreshPreview";
            this.lblRefreshPreview.Size = new System.Drawing.Size(6, 13);
            this.lblRefreshPreview.TabIndex = 3;
            this.lblRefreshPreview.Text = "*";
            this.lblRefreshPreview.ToolTip = "Refresh Preview";
            this.lblRefreshPreview.Click += new System.EventHandler(this.lblRefreshPreview_Click);
            // 
            // imgPreview
            // 
            this.imgPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgPreview.Location = new System.Drawing.Point(2, 20);
            this.imgPreview.Name = "imgPreview";
            this.imgPreview.Size = new System.Drawing.Size(125, 60);
            this.imgPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgPreview.TabIndex = 2;
            this.imgPreview.TabStop = false;
            // 
            // BadgeForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(432, 277);
            this.Controls.Add(this.gpPreview);
            this.Controls.Add(this.tbxId);
            this.Controls.Add(this.lblId);
            this.Controls.Add(this.btnProduceCard);
            this.Controls.Add(this.btnDeliveryReceipt);
            this.Controls.Add(this.chkExpirationDate);
            this.Controls.Add(this.dateExpiration);
            this.Controls.Add(this.cbState);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.chkActive);
            this.Controls.Add(this.tbxIdentifiant);
            this.Controls.Add(this.lblIdentifiant);
            this.Controls.Add(this.gpIdentity);
            this.Controls.Add(this.panelButtons);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "BadgeForm";
            this.Text = "Badge";
            this.Load += new System.EventHandler(this.BadgeForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpIdentity)).EndInit();
            this.gpIdentity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgIdentityPhoto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxIdentifiant.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateExpiration.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateExpiration.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExpirationDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpPreview)).EndInit();
            this.gpPreview.ResumeLayout(false);
            this.gpPreview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		#endregion

		private DataWriterLib.TaskRecord record;
		private DevExpress.XtraEditors.PanelControl panelButtons;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
		private DevExpress.XtraEditors.GroupControl gpIdentity;
		private DevExpress.XtraEditors.LabelControl lblIdentityName;
		private System.Windows.Forms.PictureBox imgIdentityPhoto;
		private DevExpress.XtraEditors.TextEdit tbxIdentifiant;
		private DevExpress.XtraEditors.LabelControl lblIdentifiant;
		private DevExpress.XtraEditors.CheckEdit chkActive;
		private DevExpress.XtraEditors.ComboBoxEdit cbState;
		private DevExpress.XtraEditors.LabelControl lblState;
		private DevExpress.XtraEditors.DateEdit dateExpiration;
		private DevExpress.XtraEditors.CheckEdit chkExpirationDate;
		private DevExpress.XtraEditors.SimpleButton btnDeliveryReceipt;
		private DevExpress.XtraEditors.SimpleButton btnProduceCard;
		private DevExpress.XtraEditors.TextEdit tbxId;
		private DevExpress.XtraEditors.LabelControl lblId;
		private DevExpress.XtraEditors.GroupControl gpPreview;
		private System.Windows.Forms.PictureBox imgPreview;
		private DevExpress.XtraEditors.LabelControl lblRefreshPreview;

	}
}
