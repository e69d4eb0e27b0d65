/*
 * Lets the user pick a badge. The search button fetches every badge from the database layer, keeps
 * those whose Identifiant starts with the typed text, and optionally only those with no Identity.
 * At most 50 of these are bound to the grid, and Badges is replaced on each search. Callers read
 * the outcome through DialogResult and GetSelectedBadge.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DataWriterLib.Database;
using DataWriterLib.Identification;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DataWriterUILib
{
    public class SearchBadgesForm : XtraForm
    {
        private IContainer components;
        private PanelControl panelButtons;
        private SimpleButton btnCancel;
        private SimpleButton btnOk;
        private PanelControl panelSearch;
        private CheckEdit chkUnassociatedOnly;
        private TextEdit tbxIdentifiant;
        private LabelControl lblIdentifiant;
        private SimpleButton btnSearch;
        private GridControl gridBadges;
        private GridView gridView;
        private RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit1;
        private GridView gridView1;
        private GridColumn colDataTemplateField;
        private GridColumn colValue;

        public SearchBadgesForm()
        {
            InitializeComponent();
        }

        [Bindable(true)]
        [Browsable(false)]
        public BindingList<Badge> Badges { get; set; }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // An empty box runs no query and leaves the previous results in the grid.
            if (!string.IsNullOrEmpty(tbxIdentifiant.Text))
            {
                IEnumerable<Badge> query = DbLayerQueryFactory.GetSingletonInstance().CreateBadgeQueryDb().GetAllBadges();
                // The query is typed as IEnumerable, so filtering runs in memory; StartsWith is
                // case-sensitive, so "AB" matches "AB12" but not "ab12".
                query = query.Where(b => b.Identifiant.StartsWith(tbxIdentifiant.Text));
                if (chkUnassociatedOnly.Checked)
                    query = query.Where(b => b.Identity == null);
                // Take comes after both filters, so the 50 counts only matching badges and a 51st
                // match is dropped.
                query = query.Take(50);
                // ToList runs the query once, reading the box text and checkbox state at that
                // moment.
                Badges = new BindingList<Badge>(query.ToList());
                gridBadges.DataSource = Badges;
            }
        }

        public Badge GetSelectedBadge()
        {
            Badge badge = null;
            // With MultiSelect on, several rows may be selected, but only the first returned index
            // is used. The method returns null when nothing is selected or when the row is not a
            // Badge.
            if (gridView.SelectedRowsCount > 0)
            {
                int[] rows = gridView.GetSelectedRows();
                if (rows.Length > 0)
                {
                    badge = gridView.GetRow(rows[0]) as Badge;
                }
            }
            return badge;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The checkbox starts checked, so searches skip badges that already have an Identity until
        /// the user clears it. Because AcceptButton is Ok, pressing Enter closes the form with OK
        /// rather than searching.
        /// </summary>
        private void InitializeComponent()
        {
            panelButtons = new PanelControl();
            btnCancel = new SimpleButton();
            btnOk = new SimpleButton();
            panelSearch = new PanelControl();
            btnSearch = new SimpleButton();
            chkUnassociatedOnly = new CheckEdit();
            tbxIdentifiant = new TextEdit();
            lblIdentifiant = new LabelControl();
            gridBadges = new GridControl();
            gridView = new GridView();
            repositoryItemGridLookUpEdit1 = new RepositoryItemGridLookUpEdit();
            gridView1 = new GridView();
            colDataTemplateField = new GridColumn();
            colValue = new GridColumn();
            ((ISupportInitialize)panelButtons).BeginInit();
            panelButtons.SuspendLayout();
            ((ISupportInitialize)panelSearch).BeginInit();
            panelSearch.SuspendLayout();
            ((ISupportInitialize)chkUnassociatedOnly.Properties).BeginInit();
            ((ISupportInitialize)tbxIdentifiant.Properties).BeginInit();
            ((ISupportInitialize)gridBadges).BeginInit();
            ((ISupportInitialize)gridView).BeginInit();
            ((ISupportInitialize)repositoryItemGridLookUpEdit1).BeginInit();
            ((ISupportInitialize)gridView1).BeginInit();
            SuspendLayout();
            // 
            // panelButtons
            // 
            panelButtons.Controls.Add(btnCancel);
            panelButtons.Controls.Add(btnOk);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Location = new System.Drawing.Point(0, 226);
            panelButtons.Name = "panelButtons";
            panelButtons.Size = new System.Drawing.Size(320, 35);
            panelButtons.TabIndex = 2;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(240, 7);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.Click += btnCancel_Click;
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Location = new System.Drawing.Point(159, 7);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 1;
            btnOk.Text = "Ok";
            btnOk.Click += btnOk_Click;
            // 
            // panelSearch
            // 
            panelSearch.Controls.Add(btnSearch);
            panelSearch.Controls.Add(chkUnassociatedOnly);
            panelSearch.Controls.Add(tbxIdentifiant);
            panelSearch.Controls.Add(lblIdentifiant);
            panelSearch.Dock = DockStyle.Top;
            panelSearch.Location = new System.Drawing.Point(0, 0);
            panelSearch.Name = "panelSearch";
            panelSearch.Size = new System.Drawing.Size(320, 58);
            panelSearch.TabIndex = 3;
            // 
            // btnSearch
            // 
            btnSearch.Location = new System.Drawing.Point(231, 5);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new System.Drawing.Size(75, 23);
            btnSearch.TabIndex = 5;
            btnSearch.Text = "Search";
            btnSearch.Click += btnSearch_Click;
            // 
            // chkUnassociatedOnly
            // 
            chkUnassociatedOnly.EditValue = true;
            chkUnassociatedOnly.Location = new System.Drawing.Point(72, 34);
            chkUnassociatedOnly.Name = "chkUnassociatedOnly";
            chkUnassociatedOnly.Properties.Caption = "Unassociated badges only";
            chkUnassociatedOnly.Size = new System.Drawing.Size(153, 19);
            chkUnassociatedOnly.TabIndex = 4;
            // 
            // tbxIdentifiant
            // 
            tbxIdentifiant.Location = new System.Drawing.Point(72, 7);
            tbxIdentifiant.Name = "tbxIdentifiant";
            tbxIdentifiant.Size = new System.Drawing.Size(153, 20);
            tbxIdentifiant.TabIndex = 1;
            // 
            // lblIdentifiant
            // 
            lblIdentifiant.Location = new System.Drawing.Point(12, 11);
            lblIdentifiant.Name = "lblIdentifiant";
            lblIdentifiant.Size = new System.Drawing.Size(54, 13);
            lblIdentifiant.TabIndex = 0;
            lblIdentifiant.Text = "Identifiant:";
            // 
            // gridBadges
            // 
            gridBadges.Dock = DockStyle.Fill;
            gridBadges.EmbeddedNavigator.Buttons.Append.Enabled = false;
            gridBadges.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            gridBadges.Location = new System.Drawing.Point(0, 58);
            gridBadges.MainView = gridView;
            gridBadges.Name = "gridBadges";
            gridBadges.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemGridLookUpEdit1 });
            gridBadges.Size = new System.Drawing.Size(320, 168);
            gridBadges.TabIndex = 5;
            gridBadges.UseEmbeddedNavigator = true;
            gridBadges.ViewCollection.AddRange(new BaseView[] { gridView });
            // 
            // gridView
            // 
            gridView.GridControl = gridBadges;
            gridView.Name = "gridView";
            gridView.OptionsCustomization.AllowSort = false;
            gridView.OptionsFind.AlwaysVisible = true;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.ShowAlways;
            gridView.OptionsView.ShowGroupPanel = false;
            // 
            // repositoryItemGridLookUpEdit1
            // 
            repositoryItemGridLookUpEdit1.AutoHeight = false;
            repositoryItemGridLookUpEdit1.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            repositoryItemGridLookUpEdit1.Name = "repositoryItemGridLookUpEdit1";
            repositoryItemGridLookUpEdit1.View = gridView1;
            // 
            // gridView1
            // 
            gridView1.Columns.AddRange(new GridColumn[] { colDataTemplateField, colValue });
            gridView1.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            gridView1.Name = "gridView1";
            gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colDataTemplateField
            // 
            colDataTemplateField.FieldName = "DataTemplateField.TemplateField.Name";
            colDataTemplateField.Name = "colDataTemplateField";
            colDataTemplateField.Visible = true;
            colDataTemplateField.VisibleIndex = 0;
            // 
            // colValue
            // 
            colValue.FieldName = "Value";
            colValue.Name = "colValue";
            colValue.Visible = true;
            colValue.VisibleIndex = 1;
            // 
            // SearchBadgesForm
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(320, 261);
            Controls.Add(gridBadges);
            Controls.Add(panelSearch);
            Controls.Add(panelButtons);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "SearchBadgesForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "Search a badge";
            ((ISupportInitialize)panelButtons).EndInit();
            panelButtons.ResumeLayout(false);
            ((ISupportInitialize)panelSearch).EndInit();
            panelSearch.ResumeLayout(false);
            panelSearch.PerformLayout();
            ((ISupportInitialize)chkUnassociatedOnly.Properties).EndInit();
            ((ISupportInitialize)tbxIdentifiant.Properties).EndInit();
            ((ISupportInitialize)gridBadges).EndInit();
            ((ISupportInitialize)gridView).EndInit();
            ((ISupportInitialize)repositoryItemGridLookUpEdit1).EndInit();
            ((ISupportInitialize)gridView1).EndInit();
            ResumeLayout(false);
        }
    }
}
