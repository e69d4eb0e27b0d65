using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;

namespace DataWriterSelfUILib
{
    /// <summary>
    /// Shows and edits the fields of one card record as a card; the values live in FieldContainer, which callers
    /// share with their work controller.
    /// </summary>
    public class CardRecordControl : XtraUserControl
    {
        private readonly GridControl grid = new GridControl { Dock = DockStyle.Fill };
        private readonly BindingList<object> row = new BindingList<object> { new object() };
        private IDictionary<string, object> fieldContainer = new Dictionary<string, object>();
        private bool editable;

        public LayoutView layoutView = new LayoutView();

        public CardRecordControl()
        {
            FieldMaxValueContainer = new Dictionary<string, ulong>();
            grid.MainView = layoutView;
            layoutView.OptionsBehavior.Editable = false;
            layoutView.CustomUnboundColumnData += layoutView_CustomUnboundColumnData;
            layoutView.ValidatingEditor += layoutView_ValidatingEditor;
            Controls.Add(grid);
            grid.DataSource = row;
        }

        [Browsable(false)]
        public IDictionary<string, object> FieldContainer
        {
            get { return fieldContainer; }
            set { fieldContainer = value ?? new Dictionary<string, object>(); layoutView.RefreshData(); }
        }

        [Browsable(false)]
        public IDictionary<string, ulong> FieldMaxValueContainer { get; set; }

        public void Clear()
        {
            layoutView.Columns.Clear();
            FieldContainer.Clear();
            FieldMaxValueContainer?.Clear();
        }

        public void SetEditable(bool editable)
        {
            this.editable = editable;
            layoutView.OptionsBehavior.Editable = editable;
            layoutView.RefreshData();
        }

        /// <summary>Adds the field, or updates it, with its value, largest value, read-only flag and caption.</summary>
        public void SetCurrentRecordField(string fieldname, object value, ulong maxValue, bool isReadOnly, string editor, string displayName)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => SetCurrentRecordField(fieldname, value, maxValue, isReadOnly, editor, displayName)));
                return;
            }
            FieldContainer[fieldname] = value;
            if (FieldMaxValueContainer != null)
            {
                FieldMaxValueContainer[fieldname] = maxValue;
            }
            GridColumn column = layoutView.Columns[fieldname];
            if (column == null)
            {
                column = layoutView.Columns.AddField(fieldname);
                column.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            }
            column.Caption = string.IsNullOrEmpty(displayName) ? fieldname : displayName;
            column.OptionsColumn.ReadOnly = isReadOnly;
            column.Visible = true;
            layoutView.RefreshData();
        }

        private void layoutView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            string name = e.Column.FieldName;
            if (e.IsGetData)
            {
                object value;
                e.Value = FieldContainer.TryGetValue(name, out value) ? FieldHelper.GetFieldStringValue(value) : null;
            }
            else if (editable)
            {
                object old;
                Type type = FieldContainer.TryGetValue(name, out old) && old != null ? old.GetType() : typeof(string);
                FieldContainer[name] = FieldHelper.GetFieldObjectValue(type, Convert.ToString(e.Value));
            }
        }

        private void layoutView_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            GridColumn column = layoutView.FocusedColumn;
            if (column == null) return;
            object old;
            Type type = FieldContainer.TryGetValue(column.FieldName, out old) && old != null ? old.GetType() : typeof(string);
            try
            {
                object value = FieldHelper.GetFieldObjectValue(type, Convert.ToString(e.Value));
                ulong max;
                if (FieldHelper.IsNumber(value) && FieldMaxValueContainer != null && FieldMaxValueContainer.TryGetValue(column.FieldName, out max)
                    && max > 0 && Convert.ToDecimal(value) > max)
                {
                    throw new OverflowException();
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is ArgumentException)
            {
                e.Valid = false;
                e.ErrorText = string.Format(Properties.Resources.BadValueForField, column.GetCaption());
            }
        }
    }
}
