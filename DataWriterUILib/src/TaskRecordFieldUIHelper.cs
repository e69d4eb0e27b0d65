/*
 * Links task record fields to DevExpress grid columns: it sets up a column from a field's data
 * template, answers the grid's unbound-column get and set requests, and validates edited values. A
 * column and a field are treated as the same item when the column's FieldName equals the template
 * field's string form, which is also the name passed to ConfigureColumn.
 */
using DataWriterEntryPointLib;
using DataWriterLib;
using DataWriterSelfUILib;
using DataWriterStationLib;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Linq;

namespace DataWriterUILib
{
    public static class TaskRecordFieldUIHelper
    {
        public static void ConfigureColumn(GridColumn column, TaskRecordField field)
        {
            var fieldName = field.DataTemplateField.ToString();
            var defaultValue = field.DataTemplateField.GetDefaultFieldValue();
            var isReadOnly = field.DataTemplateField.IsReadOnly;
            FieldUIHelper.ConfigureColumn(column, fieldName, defaultValue, isReadOnly, field.DataTemplateField.UIEditor);
        }

        public static void UpdateTaskRecordFieldValueFromColumnDataEvent(CustomColumnDataEventArgs columnEvent, TaskRecordField field)
        {
            // Events for any other column, or for a column with an empty FieldName, leave the
            // field untouched.
            if (!String.IsNullOrEmpty(columnEvent.Column.FieldName) && columnEvent.Column.FieldName == field.DataTemplateField.ToString())
            {
                if (columnEvent.IsGetData)
                {
                    object value;
                    // Object-typed unbound columns receive the raw value; every other type
                    // receives the field's string form.
                    if (columnEvent.Column.UnboundType == DevExpress.Data.UnboundColumnType.Object)
                        value = field.Value; // для комбобоксов, чтоб отображать словарь
                    else
                        value = TaskRecordFieldHelper.GetTaskRecordFieldStringValue(field);

                    columnEvent.Value = value;
                }
                else if (columnEvent.IsSetData)
                {
                    // The entered value is converted for the column's type, then stored on the
                    // field returned by GetRealFieldWithoutMirroring.
                    field.GetRealFieldWithoutMirroring().Value = FieldUIHelper.ConvertEnteredValueForColumn(columnEvent.Column, columnEvent.Value);
                }
            }
        }

        public static void CheckTaskRecordFieldValue(GridColumn column, TaskRecord record, BaseContainerValidateEditorEventArgs e)
        {
            if (column != null && !String.IsNullOrEmpty(column.FieldName))
            {
                // Takes the first field whose template name matches; when none matches, validation
                // is skipped.
                var field = record.Fields.FirstOrDefault(f => f.DataTemplateField.ToString() == column.FieldName);
                if (field != null)
                {
                    var convertedValue = FieldUIHelper.ConvertEnteredValueForColumn(column, e.Value);
                    // Validation uses the template's maximum, and the result is reported through
                    // the editor event arguments.
                    FieldUIHelper.CheckTaskRecordFieldValue(field.DataTemplateField.GetMaxValue(), convertedValue, e);
                }
            }
        }
    }
}
