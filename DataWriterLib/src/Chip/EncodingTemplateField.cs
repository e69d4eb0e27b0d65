/*
 * Base for named template fields whose value is either held locally or, when a chip service is
 * attached, looked up per task record through that service. Subclasses supply the value storage
 * and the maximum value.
 */
using System;
using DataWriter.DbLayer;
using DataWriterLib.Service;
using System.Runtime.Serialization;

namespace DataWriterLib.Chip
{
    [Serializable]
    [DataContract]
    public abstract class EncodingTemplateField : DWObject<EncodingTemplateField>, IDataField
    {
        public abstract void SetValue(object value);

        public abstract object GetValue();

        public abstract ulong GetMaxValue();

        /// <summary>
        /// With a service set, the record and this field's name go to the service and the local
        /// value is ignored. Without one, the record is not used at all.
        /// </summary>
        public object GetValue(TaskRecord record)
        {
            if (Service != null)
                return Service.GetFieldValue(record, Name);
            else
                return GetValue();
        }

        [DataMember]
        public virtual ChipService Service { get; set; }

        [DataMember]
        public virtual bool IsReadOnlyField { get; set; }

        [DataMember]
        public virtual string Name { get; set; }

        public bool IsReadOnly
        {
            get { return IsReadOnlyField; }
        }

        public override string ToString()
        {
            return Name;
        }

        public override void Clone(object copy)
        {
            (copy as EncodingTemplateField).Name = Name;
            (copy as EncodingTemplateField).IsReadOnlyField = IsReadOnlyField;
        }

        protected EncodingTemplateField() : base(null) { }
    }
}
