/*
 * Lists the data templates in a list view and lets the user add, edit and remove them through
 * DataTemplateConfigurationForm, saving through each template's DbLayer and writing an
 * administration log entry. Each row's Tag holds its DataTemplate, and each crypto submenu item's
 * Tag holds its CryptoOperation, so the handlers work on the objects the queries returned.
 * EnterInterface reloads both the template list and the crypto submenus. The crypto submenus are
 * rebuilt after every crypto add, edit or removal. A cancelled template edit resets the database
 * layer context and reloads everything.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterLib.Database;
using DevExpress.XtraEditors;
using DataWriterReaderLib;
using DataWriterUILib.Properties;
using DevExpress.XtraBars;
using DataWriter.Crypto;
using DataWriterStationLib;
using DataWriterSelfUILib;

namespace DataWriterUILib
{
	public partial class DataTemplatesControl : DevExpress.XtraEditors.XtraUserControl, IMainInterface
    {
		/// <summary>
		/// Constructor
		/// </summary>
		public DataTemplatesControl()
		{
			InitializeComponent();			
		}

		#region IMainInterface Members

		/// <summary>
		/// See <see cref="IMainInterface" /> interface
		/// </summary>
        public bool LeaveInterface()
        {
            return true;
        }

		/// <summary>
		/// See <see cref="IMainInterface" /> interface
		/// </summary>
        public void EnterInterface()
        {
			InitDataTemplateList();
			InitCryptoOperationList();

			// Sets Edit and Remove visibility together. Add stays visible for every user, and the
			// edit and remove paths check CanAdministrate again.
			this.barBtnEdit.Visibility =
			this.barBtnRemove.Visibility = UISession.GetSingleton().CanAdministrate() ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
		}

		public void SetDemoMode()
		{
			// Disables the whole crypto group, so its add, edit and remove items are all
			// unavailable in demo mode.
			this.ribbonPageGroupCryptoProvider.Enabled = false;
		}

		#endregion

		private void InitDataTemplateList()
		{
			IDataTemplateQueryDb dataTemplateQueryDb = DataWriterLib.Database.DbLayerQueryFactory.GetSingletonInstance().CreateDataTemplateQueryDb();
			IEnumerable<DataTemplate> dataTemplates = dataTemplateQueryDb.GetAllDataTemplates();

			// Clearing first keeps repeated EnterInterface calls from duplicating rows.
			lvDataTemplates.Items.Clear();
			foreach (DataTemplate dataTemplate in dataTemplates)
			{
				// The second column is left empty when a template has no encoding template.
				ListViewItem listViewItem = new ListViewItem(new string[] { dataTemplate.Name, dataTemplate.EncodingTemplate != null ? dataTemplate.EncodingTemplate.Name : string.Empty });
				listViewItem.Tag = dataTemplate;
				lvDataTemplates.Items.Add(listViewItem);
			}
		}

		/// <summary>
		/// Event handler for data template list
		/// </summary>
		/// <param name="sender">Who delegate this event</param>
		/// <param name="e">Event arguments</param>
		private void lvDataTemplate_DoubleClick(object sender, EventArgs e)
		{
			this.EditSelectedTemplate();
		}

		private void EditSelectedTemplate()
		{
			// Needs a selection and administration rights. With several rows selected, only the
			// first is edited.
			if (lvDataTemplates.SelectedItems.Count > 0 && UISession.GetSingleton().CanAdministrate())
			{
				DataTemplate dataTemplate = lvDataTemplates.SelectedItems[0].Tag as DataTemplate;
				// True only when the dialog returned OK and both saves ran.
				if (ConfigDataTemplate(dataTemplate) == true)
				{
					// Logged only after the save in ConfigDataTemplate has completed.
					LogEntry.Write(LogCode.DataTemplateEdited, LogCategory.Administration, string.Format("Edited data template #{0}", dataTemplate.Identifier), LogLevel.Normal, UISession.GetSingleton().User.Username, null, null, true);
					this.Cursor = Cursors.WaitCursor;
					dataTemplate.CleanTasks();
					this.Cursor = Cursors.Default;

					// Updates the row in place rather than reloading the list.
					lvDataTemplates.SelectedItems[0].SubItems[0].Text = dataTemplate.Name;
					lvDataTemplates.SelectedItems[0].SubItems[1].Text = dataTemplate.EncodingTemplate != null ? dataTemplate.EncodingTemplate.Name : string.Empty;
				}
				else
				{
					// On cancel, the context is reset and both lists are rebuilt by
					// EnterInterface, so rows hold the templates the query returns afterwards.
					DataWriter.DbLayer.DbLayerFactory.GetSingletonInstance().ResetContext();
					this.EnterInterface();
				}
			}
		}

		/// <summary>
		/// Configures specified data template
		/// </summary>
		/// <param name="dataTemplate">Data template</param>
		/// <returns>Opertion has success</returns>
		private bool ConfigDataTemplate(DataTemplate dataTemplate)
		{
			bool ret = false;
			DataTemplateConfigurationForm dataTemplateConfigurationForm = new DataTemplateConfigurationForm();
			dataTemplateConfigurationForm.SetDataTemplate(dataTemplate);

			// OK is returned only when ValidateValues passed in the dialog. The template is saved
			// first, then its children.
			if (dataTemplateConfigurationForm.ShowDialog(this) == DialogResult.OK)
			{
				this.Cursor = Cursors.WaitCursor;
				dataTemplate.DbLayer.SaveToDB(false);
				dataTemplate.DbLayer.SaveChildrensToDB();
				ret = true;
				this.Cursor = Cursors.Default;
			}

			return ret;
		}


		#region barBtnAdd

		private void barBtnAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Starts from an empty template. The logged Identifier is read only after
			// ConfigDataTemplate has saved it.
			DataTemplate dataTemplate = new DataTemplate();
			if (ConfigDataTemplate(dataTemplate) == true)
			{
				LogEntry.Write(LogCode.DataTemplateCreated, LogCategory.Administration, string.Format("Created data template #{0}", dataTemplate.Identifier), LogLevel.Normal,
					UISession.GetSingleton().User.Username, null, null, true);

				ListViewItem listViewItem = new ListViewItem(new string[] { dataTemplate.Name, dataTemplate.EncodingTemplate != null ? dataTemplate.EncodingTemplate.Name : string.Empty });
				listViewItem.Tag = dataTemplate;
				// Appends the new row without reloading the list.
				lvDataTemplates.Items.Add(listViewItem);
			}
		}

		#endregion

		#region barBtnEdit

		private void barBtnEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.EditSelectedTemplate();
		}

		#endregion

		#region barBtnRemove

		private void barBtnRemove_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (lvDataTemplates.SelectedItems.Count > 0 && UISession.GetSingleton().CanAdministrate())
			{
				DataTemplate dataTemplate = lvDataTemplates.SelectedItems[0].Tag as DataTemplate;
				// Nothing is deleted unless the user confirms.
				if (XtraMessageBox.Show(Resources.ConfirmRemoveItem, Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					this.Cursor = Cursors.WaitCursor;
					// Deletion comes before logging and row removal, so if it throws, the row
					// stays in the list.
					dataTemplate.DbLayer.DeleteFromDB(true);
					LogEntry.Write(LogCode.DataTemplateRemoved, LogCategory.Administration, string.Format("Removed data template #{0}", dataTemplate.Identifier), LogLevel.Normal, UISession.GetSingleton().User.Username,
						null, null, true);

					lvDataTemplates.Items.Remove(lvDataTemplates.SelectedItems[0]);
					this.Cursor = Cursors.Default;
				}
			}
		}
		#endregion

		#region cryptoProvider

		protected void InitCryptoOperationList()
		{
			ICryptoOperationQueryDb cryptoOperationQueryDb = DbLayerQueryFactory.GetSingletonInstance().CreateCryptoOperationQueryDb();
			IEnumerable<CryptoOperation> cryptoOperations = cryptoOperationQueryDb.GetAll();

			// Both submenus are emptied before rebuilding, so stale or deleted operations do not
			// remain.
			this.barBtnEditCrypto.ItemLinks.Clear();
			this.barBtnRemoveCrypto.ItemLinks.Clear();
			foreach (CryptoOperation cryptoOperation in cryptoOperations)
			{
				// Each operation gets one item in the edit submenu and one in the remove submenu,
				// both tagged with the same object.
				BarItem editItem = new BarButtonItem(barBtnEditCrypto.Manager, cryptoOperation.Name);
                editItem.Tag = cryptoOperation;
				editItem.ItemClick += new ItemClickEventHandler(this.EditCrypto_ItemClick);
				this.barBtnEditCrypto.ItemLinks.Add(editItem);

				BarItem deleteItem = new BarButtonItem(barBtnRemoveCrypto.Manager, cryptoOperation.Name);
				deleteItem.Tag = cryptoOperation;
				deleteItem.ItemClick += new ItemClickEventHandler(this.RemoveCrypto_ItemClick);
				this.barBtnRemoveCrypto.ItemLinks.Add(deleteItem);
			}
		}

		private void RemoveCrypto_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (e.Item != null)
			{
				(e.Item.Tag as CryptoOperation).DbLayer.DeleteFromDB(true);
			}
			// Rebuilds the submenus so the removed operation disappears.
			this.InitCryptoOperationList();
		}

		private void EditCrypto_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (e.Item != null)
			{
				CryptoOperation cryptoOperation = e.Item.Tag as CryptoOperation;
				CryptoProviderForm cryptoProviderForm = new CryptoProviderForm();
				cryptoProviderForm.SetCryptoOperation(cryptoOperation);

				if (cryptoProviderForm.ShowDialog() == DialogResult.OK)
				{
					// Copies the dialog values into the existing object before saving it.
					cryptoProviderForm.GetCryptoOperation(cryptoOperation);
					cryptoOperation.DbLayer.SaveToDB(false);
					this.InitCryptoOperationList();
				}
			}
		}

		private void barBtnAddCrypto_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			CryptoProviderForm cryptoProviderForm = new CryptoProviderForm();
			if (cryptoProviderForm.ShowDialog() == DialogResult.OK)
			{
				// The parameterless overload supplies a new operation, which is saved before the
				// submenus are rebuilt.
				cryptoProviderForm.GetCryptoOperation().DbLayer.SaveToDB(false);
				this.InitCryptoOperationList();
			}
		}

		#endregion
	}
}
