using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DataWriterUILib
{
    /// <summary>
    /// Grid columns of record fields: the editor a field's UIEditor names (see FieldUIEditor), how an entered value
    /// is handed to the field, and the check of its maximum.
    /// </summary>
    public static class FieldUIHelper
    {
        /// <summary>
        /// Makes an unbound column for a field. Values are shown as text; an enumeration field gets a drop-down of its
        /// values and takes the values themselves (UnboundColumnType.Object).
        /// </summary>
        public static void ConfigureColumn(GridColumn column, string fieldName, object defaultValue, bool isReadOnly, string uiEditor)
        {
            column.FieldName = fieldName;
            column.Caption = fieldName;
            column.UnboundType = UnboundColumnType.String;
            column.OptionsColumn.AllowEdit = !isReadOnly;
            column.OptionsColumn.ReadOnly = isReadOnly;

            if (defaultValue is Enum)
            {
                var combo = new RepositoryItemComboBox();
                combo.Items.AddRange(Enum.GetValues(defaultValue.GetType()));
                combo.TextEditStyle = TextEditStyles.DisableTextEditor;
                column.ColumnEdit = combo;
                column.UnboundType = UnboundColumnType.Object;
                return;
            }

            switch (uiEditor)
            {
                case "Password":
                    column.ColumnEdit = new RepositoryItemTextEdit { PasswordChar = '*' };
                    break;
                case "Hexadecimal":
                    var hex = new RepositoryItemTextEdit();
                    hex.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
                    hex.Mask.EditMask = "([0-9A-Fa-f]{2})*";
                    column.ColumnEdit = hex;
                    break;
                case "Date":
                    column.ColumnEdit = new RepositoryItemDateEdit();
                    break;
                case "Picture":
                    column.ColumnEdit = new RepositoryItemPictureEdit();
                    column.UnboundType = UnboundColumnType.Object;
                    break;
            }
        }

        /// <summary>
        /// The value to give the field: a date for the date editor, the bytes of an image for the picture editor, else
        /// the value as entered (the field converts text to its own type).
        /// </summary>
        public static object ConvertEnteredValueForColumn(GridColumn column, object value)
        {
            if (column.ColumnEdit is RepositoryItemDateEdit && value is string)
            {
                DateTime date;
                return DateTime.TryParse((string)value, out date) ? (object)date : value;
            }

            if (column.ColumnEdit is RepositoryItemPictureEdit && value is Image)
            {
                using (var stream = new MemoryStream())
                {
                    ((Image)value).Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                    return stream.ToArray();
                }
            }

            return value;
        }

        /// <summary>
        /// Refuses a whole number above the field's maximum, and for a numeric field (maximum below ulong.MaxValue)
        /// any value that is no whole number.
        /// </summary>
        public static void CheckTaskRecordFieldValue(ulong maxValue, object value, BaseContainerValidateEditorEventArgs e)
        {
            if (maxValue == ulong.MaxValue || value == null || (value as string) == string.Empty)
            {
                return;
            }

            decimal number;
            if (!decimal.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                e.Valid = false;
                e.ErrorText = "Enter a whole number up to " + maxValue + ".";
            }
            else if (number > maxValue)
            {
                e.Valid = false;
                e.ErrorText = "The value must not be greater than " + maxValue + ".";
            }
        }
    }
}
