/*
 * Edits one FieldDisplayName, with the language shown read-only in a label and the name in a text
 * box. SetDisplayName fills the two controls and GetDisplayName reads them back, so the language
 * survives a round trip only through the label's text.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DataWriterLib
{
	public class FieldDisplayNameControl : DevExpress.XtraEditors.XtraUserControl
	{
		#region members

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblLanguage;
		private System.Windows.Forms.Label lblLanguageValue;
		private System.Windows.Forms.TextBox tbxDisplayName;
		private System.Windows.Forms.Label lblDisplayName;

		#endregion

		#region Constructors

		public FieldDisplayNameControl()
		{
			InitializeComponent();
		}

		#endregion

		#region methods
		/// <summary>
		/// A null argument is replaced by a new, empty FieldDisplayName, so both controls are still
		/// overwritten, including the [DEFAULT] placeholder.
		/// </summary>
		public void SetDisplayName(FieldDisplayName displayName)
		{
			if (displayName == null)
				displayName = new FieldDisplayName();
			lblLanguageValue.Text = displayName.Language;
			tbxDisplayName.Text = displayName.Name;
		}
		public FieldDisplayName GetDisplayName()
		{
			FieldDisplayName displayName = new FieldDisplayName();
			GetDisplayName(displayName);
			return displayName;
		}
		/// <summary>
		/// Overwrites only Language and Name on the given object; its Field link and any other
		/// state are kept.
		/// </summary>
		public void GetDisplayName(FieldDisplayName displayName)
		{
			displayName.Language = lblLanguageValue.Text;
			displayName.Name = tbxDisplayName.Text;
		}
		#endregion

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblLanguage = new System.Windows.Forms.Label();
			this.lblLanguageValue = new System.Windows.Forms.Label();
			this.tbxDisplayName = new System.Windows.Forms.TextBox();
			this.lblDisplayName = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblLanguage
			// 
			this.lblLanguage.AutoSize = true;
			this.lblLanguage.Location = new System.Drawing.Point(19, 4);
			this.lblLanguage.Name = "lblLanguage";
			this.lblLanguage.Size = new System.Drawing.Size(58, 13);
			this.lblLanguage.TabIndex = 0;
			this.lblLanguage.Text = "Language:";
			// 
			// lblLanguageValue
			// 
			this.lblLanguageValue.AutoSize = true;
			this.lblLanguageValue.Location = new System.Drawing.Point(83, 4);
			this.lblLanguageValue.Name = "lblLanguageValue";
			this.lblLanguageValue.Size = new System.Drawing.Size(59, 13);
			this.lblLanguageValue.TabIndex = 1;
			this.lblLanguageValue.Text = "[DEFAULT]";
			// 
			// tbxDisplayName
			// 
			this.tbxDisplayName.Location = new System.Drawing.Point(83, 23);
			this.tbxDisplayName.Name = "tbxDisplayName";
			this.tbxDisplayName.Size = new System.Drawing.Size(105, 21);
			this.tbxDisplayName.TabIndex = 2;
			// 
			// lblDisplayName
			// 
			this.lblDisplayName.AutoSize = true;
			this.lblDisplayName.Location = new System.Drawing.Point(3, 26);
			this.lblDisplayName.Name = "lblDisplayName";
			this.lblDisplayName.Size = new System.Drawing.Size(74, 13);
			this.lblDisplayName.TabIndex = 3;
			this.lblDisplayName.Text = "Display name:";
			// 
			// FieldDisplayNameControl
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblDisplayName);
			this.Controls.Add(this.tbxDisplayName);
			this.Controls.Add(this.lblLanguageValue);
			this.Controls.Add(this.lblLanguage);
			this.Name = "FieldDisplayNameControl";
			this.Size = new System.Drawing.Size(195, 48);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
