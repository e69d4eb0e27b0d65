/*
 * Lists the server items stored in the database and lets an administrator add, edit and remove
 * them. EnterInterface loads the list and hides Edit and Remove for users without admin rights.
 * Each list row keeps its ServerItem in Tag and shows its name and URI in two columns. Add and
 * Edit open ServerItemConfigurationForm through ConfigServer, which saves confirmed changes and
 * may copy the entry point into the station configuration file. A cancelled edit or a failed
 * delete resets the shared database context and reloads the list, so the rows reflect the stored
 * data again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterReaderLib;

namespace DataWriterUILib
{
    public partial class ServersControl : DevExpress.XtraEditors.XtraUserControl, DataWriterSelfUILib.IMainInterface
    {
        #region Constructor
        public ServersControl()
        {
            InitializeComponent();
        }
        #endregion

        #region IMainInterface Members
        public void EnterInterface()
        {
            this.InitServerList();
            // The chained assignment gives Edit and Remove the same visibility. Add is not changed
            // here, and its handler does no admin check of its own.
            this.barBtnEdit.Visibility = this.barBtnRemove.Visibility = UISession.GetSingleton().CanAdministrate() ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
        }


        /// <summary>
        /// Always allows leaving this view, since changes are saved as soon as each dialog is
        /// confirmed and nothing is pending.
        /// </summary>
        public bool LeaveInterface()
        {
            return true;
        }

        public void SetDemoMode()
        {
        }
        #endregion

        private void InitServerList()
        {
            // Rows are rebuilt from scratch. The list is cleared first so that repeated calls from
            // EnterInterface don't duplicate entries.
            IEnumerable<ServerItem> items = DataWriterLib.Database.DbLayerQueryFactory.GetSingletonInstance().CreateServerItemQueryDb().GetAllServerItems();

            this.lvServerItems.Items.Clear();
            foreach (ServerItem item in items)
            {
                System.Windows.Forms.ListViewItem lvi = new ListViewItem(new string[]{item.Name, item.EntryPoint.Uri});
                lvi.Tag = item;
                this.lvServerItems.Items.Add(lvi);
            }
        }

        private void lvServerItems_DoubleClick(object sender, EventArgs e)
        {
            EditSelectedServer();
        }

        private void EditSelectedServer()
        {
            // Acts only when a row is selected and the user has admin rights. If several rows are
            // selected, only the first one is edited.
            if (this.lvServerItems.SelectedItems.Count > 0 && UISession.GetSingleton().CanAdministrate())
            {
                ServerItem item = this.lvServerItems.SelectedItems[0].Tag as ServerItem;
                if (this.ConfigServer(item))
                {
                    LogEntry.Write(LogCode.ServerEditedItem, LogCategory.Info, string.Format("Edited server item #{0}", item.Identifier), LogLevel.Info, UISession.GetSingleton().User.Username, null, null, true);
                    // Updates the row in place from the edited object. Sub-item 0 is the name and
                    // sub-item 1 is the URI, matching the column order.
                    this.lvServerItems.SelectedItems[0].SubItems[0].Text = item.Name;
                    this.lvServerItems.SelectedItems[0].SubItems[1].Text = item.EntryPoint.Uri;
                }
                else
                {
                    // After a cancelled dialog, the shared context is reset and the list is
                    // reloaded from the database, which replaces every row and its Tag object.
                    DataWriter.DbLayer.DbLayerFactory.GetSingletonInstance().ResetContext();
                    EnterInterface();
                }
            }
        }

        /// <summary>
        /// Returns true only when the dialog is confirmed. In that case the item is updated from
        /// the form and saved together with its child records before returning. When the station
        /// configuration does not allow server connection configuration, the saved entry point is
        /// also set as the station's server and written to file.
        /// </summary>
        private bool ConfigServer(ServerItem server)
        {
            bool bRet = false;
            ServerItemConfigurationForm serverItemConfigurationForm = new ServerItemConfigurationForm();

            serverItemConfigurationForm.SetServerItem(server);
            if (serverItemConfigurationForm.ShowDialog(this) == DialogResult.OK)
            {
                serverItemConfigurationForm.GetServerItem(server);
                server.DbLayer.SaveToDB(false);
                server.DbLayer.SaveChildrensToDB();

                bRet = true;

                DataWriterStationLib.DWStationConfiguration stationConf = DataWriterStationLib.DWStationConfiguration.GetSingletonInstance();
                if (!stationConf.AllowServerConnectionConfiguration)
                {
                    stationConf.Server = server.EntryPoint;
                    stationConf.SaveToFile();
                }
            }
            return bRet;
        }

        private void barBtnAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Starts as a fresh item that is saved only inside ConfigServer. If the dialog is
            // cancelled, the item is dropped and no row is added.
            ServerItem server = new ServerItem();
            if (ConfigServer(server))
            {
                LogEntry.Write(LogCode.ServerCreatedItem, LogCategory.Info, string.Format("Created server item #{0}", server.Identifier), LogLevel.Info, UISession.GetSingleton().User.Username, null, null, true);

                ListViewItem lvi = new ListViewItem(new string[] { server.Name, server.EntryPoint.Uri });
                lvi.Tag = server;
                lvServerItems.Items.Add(lvi);
            }
        }

        private void barBtnEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EditSelectedServer();
        }

        private void barBtnRemove_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.lvServerItems.SelectedItems.Count > 0 && UISession.GetSingleton().CanAdministrate())
            {
                ServerItem server = this.lvServerItems.SelectedItems[0].Tag as ServerItem;
                // Asks for confirmation before deleting. Answering No leaves both the database and
                // the list unchanged.
                if (DevExpress.XtraEditors.XtraMessageBox.Show(Properties.Resources.ConfirmRemoveItem, Properties.Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        server.DbLayer.DeleteFromDB(true);
                        LogEntry.Write(LogCode.ServerRemovedItem, LogCategory.Info, string.Format("Removed server item #{0}", server.Identifier), LogLevel.Info, UISession.GetSingleton().User.Username, null, null, true);

                        // The row is removed only after both the delete and the log entry succeed.
                        this.lvServerItems.Items.Remove(this.lvServerItems.SelectedItems[0]);
                    }
                    catch (System.Exception)
                    {
                        // An exception from either the delete or the log lands here. Resetting the
                        // context and reentering the interface reloads the list so that it matches
                        // what is actually stored.
                        DevExpress.XtraEditors.XtraMessageBox.Show(Properties.Resources.CannotDeleteItem, Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        DataWriter.DbLayer.DbLayerFactory.GetSingletonInstance().ResetContext();
                        EnterInterface();
                    }
                }
            }
        }
    }
}
