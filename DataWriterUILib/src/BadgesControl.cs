/*
 * Shows every badge from the database in a grid and lets the user create, edit, remove, export and
 * send badges to card production through ribbon buttons. EnterInterface loads the badges into the
 * Badges binding list, which is the grid's data source, so later additions and removals on that
 * list show up in the grid. Creating a badge saves it, attaches a new record of the configured
 * encoding task, marks it ready to produce and may start production at once. The produce button
 * later gathers the records of the selected ready badges into one production run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterLib.Database;
using DataWriterLib.Identification;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DataWriter.DbLayer;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid;

namespace DataWriterUILib
{
    public partial class BadgesControl : XtraUserControl, DataWriterSelfUILib.IMainInterface
    {
        /// <summary>
        /// The list is replaced each time EnterInterface runs. The New and Remove handlers change
        /// it directly, so they need EnterInterface to have run first, because until then it is
        /// null.
        /// </summary>
        [Bindable(true), Browsable(false)] // Pour databinding
        public BindingList<Badge> Badges { get; set; }

        public BadgesControl()
        {
            InitializeComponent();
        }

        #region IMainInterface implementation
        public void EnterInterface()
        {
            DisplayBadges();
            IdentityConfiguration conf = IdentityConfiguration.GetSingletonInstance();
            // When the configuration requires badges to be associated, the New button is hidden.
            barBtnNew.Visibility = conf.BadgeMustBeAssociated ? BarItemVisibility.Never : BarItemVisibility.Always;
        }

        /// <summary>
        /// Display all badges in the grid
        /// </summary>
        private void DisplayBadges()
        {
            IBadgeQueryDb queryDb = DbLayerQueryFactory.GetSingletonInstance().CreateBadgeQueryDb();
            // A fresh list is built on each call, so entering the interface again reloads the
            // badges from the database.
            Badges = new BindingList<Badge>(queryDb.GetAllBadges().ToList());
            gridBadges.DataSource = Badges;
        }

        public bool LeaveInterface()
        {
            // Always returns true, so leaving this interface is never blocked.
            return true;
        }

        public void SetDemoMode()
        {
        }
        #endregion

        /// <summary>
        /// Returns the badge of the first selected row, or null when nothing is selected. With
        /// multi-select on, any further selected rows are ignored.
        /// </summary>
        private Badge GetSelectedBadge()
        {
            Badge badge = null;
            int[] rows = gridView.GetSelectedRows();
            if (rows.Length > 0)
            {
                badge = gridView.GetRow(rows[0]) as Badge;
            }
            return badge;
        }

        /// <summary>
        /// Holds one entry per selected row, in the order GetSelectedRows returns them. An empty
        /// selection gives an empty array.
        /// </summary>
        private Badge[] GetSelectedBadges()
        {
            int[] rows = gridView.GetSelectedRows();
            Badge[] badges = new Badge[rows.Length];
            for (int i = 0; i < rows.Length; i++)
            {
                badges[i] = gridView.GetRow(rows[i]) as Badge;
            }
            return badges;
        }

        private void EditSelectedBadge()
        {
            Badge badge = GetSelectedBadge();
            if (badge != null)
            {
                BadgeForm form = new BadgeForm();
                form.SetBadge( badge );
                // The badge is updated and saved only when the dialog closes with OK. Cancelling
                // leaves the object unchanged.
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    form.GetBadge(badge);
                    badge.DbLayer.SaveToDB(false);
                }
            }
        }

        private void barBtnNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            Badge badge = CreateBadgeForm(this);
            if (badge != null)
            {
                Badges.Add(badge);
            }
        }

        /// <summary>
        /// Returns null only when the dialog is cancelled. The new badge is returned even when no
        /// encoding task is configured, in which case it gets no record and its state is not
        /// changed here. The optional fields map record field names to values.
        /// </summary>
        public static Badge CreateBadgeForm(Control parent, IDictionary<string, object> fields = null)
        {
            IdentityConfiguration conf = IdentityConfiguration.GetSingletonInstance();
            Badge badge = null;
            BadgeForm form = new BadgeForm();
            if (form.ShowDialog(parent) == DialogResult.OK)
            {
                badge = new Badge();
                form.GetBadge(badge);
                badge.DbLayer.AddToDB();
                badge.DbLayer.SaveToDB(false);

                // Create the card record 
                EncodingTask task = conf.GetEncodingTask();
                if (task != null)
                {
                    // Links the record and the badge both ways, so the produce button can later
                    // reach the record through the badge.
                    TaskRecord record = task.CreateNewRecord(null, true);
                    record.Badge = badge;
                    badge.Record = record;

                    // The given fields are copied only when the identifier does not come from the
                    // task record. Names the record lacks are skipped; for example, with {"Name":
                    // "A", "Foo": 1} on a record without Foo, only Name is set.
                    if (!conf.GetIdentifiantFromTaskRecord)
                    {
                        record.SetIdentifiant(badge.Identifiant);

                        // Assign value to TaskRecord
                        if (fields != null)
                        {
                            foreach (KeyValuePair<string, object> pair in fields )
                            {
                                TaskRecordField field = record.GetFieldByName( pair.Key );
                                if( field != null )
                                {
                                    field.Value = pair.Value;
                                }
                            }
                        }
                    }

                    badge.State = BadgeState.ReadyToProduce;
                    // Saves the badge a second time to store its new state and its record link.
                    badge.DbLayer.SaveToDB(false);

                    if (conf.AutoStartProduction)
                    {
                        // Start auto production process
                        EncodingProcessForm produceForm = new EncodingProcessForm(task, new TaskRecord[] { record }, true, false);
                        // Runs production for this single record in a modal window before the
                        // badge is returned.
                        produceForm.ShowDialog(parent);
                    }
                }
            }

            return badge;
        }

        private void barBtnEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            EditSelectedBadge();
        }

        private void barBtnRemove_ItemClick(object sender, ItemClickEventArgs e)
        {
            // After confirmation, each selected badge is deleted from the database and then
            // removed from the bound list, which takes its row out of the grid.
            if (XtraMessageBox.Show(Properties.Resources.ConfirmRemoveItem, Properties.Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                Badge[] badges = GetSelectedBadges();
                for (int i = 0; i < badges.Length; i++)
                {
                    badges[i].DbLayer.DeleteFromDB(true);
                    Badges.Remove(badges[i]);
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
            EditSelectedBadge();
        }

        private void barButtonProduce_ItemClick(object sender, ItemClickEventArgs e)
        {
            EncodingTask task = IdentityConfiguration.GetSingletonInstance().GetEncodingTask();
            if (task != null)
            {
                Badge[] badges = GetSelectedBadges();
                if (badges.Length > 0)
                {
                    // Compute list of TaskRecords
                    List<TaskRecord> records = new List<TaskRecord>();
                    foreach (Badge badge in badges)
                    {
                        // Badges that are not ready or have no record are skipped. If none of them
                        // qualify, no production window opens.
                        if (badge.State == BadgeState.ReadyToProduce && badge.Record != null)
                        {
                            records.Add(badge.Record);
                        }
                    }

                    if (records.Count > 0)
                    {
                        EncodingProcessForm produceForm = new EncodingProcessForm(task, records.ToArray(), true, false);
                        produceForm.ShowDialog(this);
                    }
                }
            }
        }

    }
}
