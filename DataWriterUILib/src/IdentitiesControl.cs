/*
 * Shows identities in a grid under a ribbon and lets the user create, edit, remove and export
 * them. EnterInterface loads every identity from the database query layer into a binding list that
 * becomes the grid's data source. The New and Remove handlers update both the database and that
 * list, so the grid changes without a reload, while Edit changes the listed object in place.
 * Identities stays null until EnterInterface has run, so New and Remove rely on it running first.
 */
using DataWriterSelfUILib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DataWriterLib.Identification;
using DataWriter.DbLayer;
using DataWriterLib.Database;
using System.Linq;
using DevExpress.XtraEditors;

namespace DataWriterUILib
{
	public partial class IdentitiesControl : DevExpress.XtraEditors.XtraUserControl, IMainInterface
	{
		public IdentitiesControl()
		{
			InitializeComponent();
		}

		[Bindable(true), Browsable(false)]
		public BindingList<Identity> Identities {get; set;}

		#region IMainInterface Members

		public void EnterInterface()
		{
			DisplayIdentities();
		}

		void DisplayIdentities()
		{
			IIdentityQueryDb Db = DbLayerQueryFactory.GetSingletonInstance().CreateIdentityQueryDb();
			
			// The query result goes into a new BindingList so that later adds and removes appear
			// in the grid at once; each call replaces the list and rebinds the grid.
			Identities = new BindingList<Identity>(Db.GetAllIdentities().ToList());
			gridIdentities.DataSource = Identities;
		}
		
		/// <summary>
		/// Returns true in every case, so leaving this interface is never refused.
		/// </summary>
		public bool LeaveInterface()
		{
			return true;
		}

		public void SetDemoMode()
		{
			
		}
		#endregion
		
		private void barBtnIdentityGroups_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
		}
		
		private void barBtnIdentitySettings_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			//Display settings
			IdentitySettingsForm Form = new IdentitySettingsForm();
			Form.ShowDialog(this);
		}
		
		private void barBtnNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			IdentityForm Form = new IdentityForm();
			Identity i = new Identity();
			Form.SetIdentity(i);
			// The identity is saved and listed only on OK; on cancel the new object is dropped.
			if (Form.ShowDialog(this) == DialogResult.OK)
			{
				/*Read values from the form*/
				Form.GetIdentity(i, true);

				/*Write to database*/
				i.DbLayer.AddToDB();
				// A new identity needs AddToDB before SaveToDB, while an edit calls SaveToDB
				// alone.
				i.DbLayer.SaveToDB(false);

				Identities.Add(i);
			}
		}

		private void barBtnEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			EditSelectedIdentity();
		}
		
		Identity GetSelectedIdentity()
		{
			Identity Identity = null;
			// With multi-select on, only the first selected row counts; with no selection the
			// result is null and callers do nothing.
			int [] SelectedRows = gridView.GetSelectedRows();
			if (SelectedRows.Length != 0)
			{
				Identity = gridView.GetRow(SelectedRows[0]) as Identity;
			}
			return Identity;
		}
		
		/// <summary>
		/// Displays the edit form for the selected identity
		/// </summary>
		void EditSelectedIdentity()
		{
			Identity Identity = GetSelectedIdentity();
			if (Identity != null)
			{
				IdentityForm Form = new IdentityForm();
				Form.SetIdentity(Identity);
				if (Form.ShowDialog(this) == DialogResult.OK)
				{
					/*Read values from the form*/
					Form.GetIdentity(Identity, true);
					/*Write to database*/
					Identity.DbLayer.SaveToDB(false);
				}
			}
		}
		
		private void barBtnRemove_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			/*Ask for confirmation*/
			if (XtraMessageBox.Show(Properties.Resources.ConfirmRemoveItem, Properties.Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				Identity Identity = GetSelectedIdentity();
				if (Identity != null)
				{
					// The database delete comes first, then the row is removed from the bound list
					// so the grid drops it.
					Identity.DbLayer.DeleteFromDB(true);
					Identities.Remove(Identity);
				}
			}
		}

		private void barButtonExportXlsx_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			GridHelper.ExportXlsx(gridView, this);
		}
		
		private void barButtonExportPdf_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			GridHelper.ExportPdf(gridView, this);
		}
		
		private void gridView_DoubleClick(object sender, EventArgs e)
		{
			EditSelectedIdentity();
		}
	}
}
