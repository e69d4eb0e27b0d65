/*
 * Holds one field value of a TaskRecord, tied to a DataTemplateField. The value is kept in memory
 * and also as BinaryFormatter bytes in DbValue, the mapped column, so it is serialized on each set
 * and deserialized on the first read after loading. Fields whose template entry is a mirror keep
 * no value of their own: reads, and default writes made through GetRealFieldWithoutMirroring,
 * reach the field at the end of the mirror chain in the same record. Values move to and from data
 * sources through the template's source field links, and TaskRecordFieldHelper gives string and
 * empty-default forms.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using DataWriter.DbLayer;
using System.ComponentModel;
using DataWriterReaderLib;
using DataWriterSelfUILib;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataWriterLib
{
    public class TaskRecordField : DWObject<TaskRecordField>
    {
        private object _value;

        public TaskRecordField(DbLayerFactory factory)
            : base(factory)
        {
        }

        public TaskRecordField()
            : base(null)
        {
        }

        public virtual TaskRecord Record { get; set; }
        public virtual DataTemplateField DataTemplateField { get; set; }
        [DataMember]
        [Bindable(false)]
        [Browsable(false)]
        [MaxLength]
        public byte[] DbValue { get; set; }

        [XmlIgnore]
        [IgnoreDataMember]
        [NotMapped]
        public virtual object Value
        {
            get
            {
                object retValue = null;

                // A mirror with a target reads the final field's value; a mirror whose
                // MirroredField is null falls through to its own storage.
                if (DataTemplateField is DataTemplateMirrorField && (DataTemplateField as DataTemplateMirrorField).MirroredField != null)
                {
                    retValue = GetRealFieldWithoutMirroring().Value;
                }
                else
                {
                    // A null _value is filled lazily from DbValue; a null or empty DbValue leaves
                    // it null, so the check repeats on the next read.
                    if (_value == null)
                    {
                        if (DbValue != null && DbValue.Length > 0)
                        {
                            using (MemoryStream memoryStream = new MemoryStream())
                            {
                                memoryStream.Write(DbValue, 0, DbValue.Length);
                                memoryStream.Seek(0, SeekOrigin.Begin);
                                BinaryFormatter bf = new BinaryFormatter();
                                _value = bf.Deserialize(memoryStream);
                                memoryStream.Close();
                            }
                        }
                    }

                    retValue = _value;
                }

                return retValue;
            }
            set
            {
                // Any write to a mirror field is dropped and its stored bytes cleared, even for a
                // mirror with no target.
                if (DataTemplateField is DataTemplateMirrorField)
                {
                    DbValue = new byte[0];
                    return;
                }

                _value = value;
                if (_value != null)
                {
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        BinaryFormatter bf = new BinaryFormatter();
                        // Serializes through the getter, which returns the freshly set _value
                        // because this field is not a mirror; BinaryFormatter throws for a type
                        // not marked serializable.
                        bf.Serialize(memoryStream, this.Value);
                        memoryStream.Close();
                        DbValue = memoryStream.ToArray();
                    }
                }
                else
                    DbValue = new byte[0];
            }
        }

        /// <summary>
        /// Returns whether any link wrote a value; with several readable links the last one wins.
        /// force also reads links that are not in Read mode. Live sources and fields that cannot be
        /// read are skipped.
        /// </summary>
        public bool LoadValueFromDataSource(bool force = false)
        {
            bool hasWritten = false;

            foreach (DataTemplateSourceFieldLink link in DataTemplateField.DataTemplateSourceFieldLinks)
            {
                if (link.DataSourceField != null)
                {
                    if (force || link.Mode == DataTemplateFieldMode.Read)
                    {
                        if (!link.DataSourceField.DataSource.IsLiveSource && link.DataSourceField.CanRead)
                        {
                            object NewValue = link.DataSourceField.DataSource.GetFieldValue(Record, link.DataSourceField, link.UseDataFormat ? link.DataFormat : string.Empty);

                            // The raw value is turned into its string form and passed with the
                            // type from GetFieldType to FieldHelper.GetFieldObjectValue, to bring
                            // it to that type.
                            NewValue = FieldHelper.GetFieldObjectValue(GetFieldType(), FieldHelper.GetFieldStringValue(NewValue));

                            Value = NewValue;
                            hasWritten = true;
                        }
                    }
                }
            }

            return hasWritten;
        }

        /// <summary>
        /// Uses the current value's type first, then the template default's type; null when both
        /// are null or no template is set.
        /// </summary>
        public Type GetFieldType()
        {
            Type type = null;
            if (Value != null)
                type = Value.GetType();
            else if (DataTemplateField != null)
            {
                object value = DataTemplateField.GetDefaultFieldValue();
                if (value != null)
                {
                    type = value.GetType();
                }
            }

            return type;
        }

        /// <summary>
        /// Writes this.Value through Write-mode links, or links in any mode when force is set,
        /// skipping live sources and fields that cannot be written. Each link gets the same value.
        /// </summary>
        public void SaveValueToDataSource(bool force = false)
        {
            foreach (DataTemplateSourceFieldLink link in DataTemplateField.DataTemplateSourceFieldLinks)
            {
                if (link.DataSourceField != null)
                {
                    if (force || link.Mode == DataTemplateFieldMode.Write)
                    {
                        if (!link.DataSourceField.DataSource.IsLiveSource && link.DataSourceField.CanWrite)
                        {
                            link.DataSourceField.DataSource.SetFieldValue(Record, link.DataSourceField, this.Value, link.UseDataFormat ? link.DataFormat : string.Empty);
                        }
                    }
                }
            }
        }

        public TaskRecordField GetRealFieldWithoutMirroring()
        {
            return GetMirrorFinalField(this);
        }

        /// <summary>
        /// For a mirror field, returns the record's field whose template entry ends the mirror
        /// chain. If the chain ends at the mirror itself, or the field is not a mirror, the field
        /// itself is returned.
        /// </summary>
        private TaskRecordField GetMirrorFinalField(TaskRecordField field)
        {
            if (field.DataTemplateField is DataTemplateMirrorField)
            {
                DataTemplateField foundField = GetFinalField(field.DataTemplateField);
                if (foundField != field.DataTemplateField)
                {
                    TaskRecordField foundRecord = Record.Fields.First(x => x.DataTemplateField == (foundField));

                    if (foundRecord != null)
                        return foundRecord;
                }
            }

            return field;
        }

        /// <summary>
        /// Follows MirroredField until it reaches a non-mirror or a mirror that points at itself: A
        /// mirrors B and B mirrors plain C gives C.
        /// </summary>
        private DataTemplateField GetFinalField(DataTemplateField field)
        {
            if (field is DataTemplateMirrorField && (field as DataTemplateMirrorField).MirroredField != (field as DataTemplateMirrorField))
            {
                return GetFinalField((field as DataTemplateMirrorField).MirroredField);
            }

            return field;
        }

        public override object Clone()
        {
            TaskRecordField newField = new TaskRecordField();
            Clone(newField);
            return newField;
        }

        /// <summary>
        /// The copy shares the template entry but gets the value through its setter, so the value
        /// is serialized into the copy's own DbValue; Record is left for the caller to set.
        /// </summary>
        public override void Clone(object copy)
        {
            (copy as TaskRecordField).DataTemplateField = this.DataTemplateField;
            (copy as TaskRecordField).Value = this.Value;
        }

        public override string ToString()
        {
            return TaskRecordFieldHelper.GetTaskRecordFieldStringValue(this);
        }
    }

    public static class TaskRecordFieldHelper
    {
        /// <summary>
        /// Returns null for a missing field or a null value, otherwise FieldHelper's text form.
        /// </summary>
        public static string GetTaskRecordFieldStringValue(TaskRecordField field)
        {
            if (field == null || field.Value == null)
                return null;

            return FieldHelper.GetFieldStringValue(field.Value);
        }

        /// <summary>
        /// Returns an empty value of the default's kind: "" for a string, an empty array for
        /// byte[], and a boxed int 0 for anything else, including a null default. The field must
        /// have a DataTemplateField.
        /// </summary>
        public static object GetTaskRecordFieldDefaultValue(TaskRecordField field)
        {
            object res;
            object val = field.DataTemplateField.GetDefaultFieldValue();
            if (val is string)
            {
                res = string.Empty;
            }
            else if (val is byte[])
            {
                res = new byte[0];
            }
            else
            {
                res = 0;
            }

            return res;
        }
    }
}
