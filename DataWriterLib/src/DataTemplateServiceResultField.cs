/*
 * A read-only template field whose value is fetched from a ChipService for each record rather than
 * stored. The parameterless override always returns null. The overload taking a TaskRecord asks
 * Service for that record's data and returns null when no service is set. Clone copies the name
 * and shares the same service reference.
 */
using DataWriter.DbLayer;
using DataWriterLib.Service;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace DataWriterLib
{
    [DataContract]
    public class DataTemplateServiceResultField : DataTemplateField
    {
        public DataTemplateServiceResultField()
        {
            // Every instance, clones included, starts with the inherited DontSaveInDB flag set.
            DontSaveInDB = true;
        }

        [DataMember]
        public virtual string Name { get; set; }

        [DataMember]
        public virtual ChipService Service { get; set; }
        [NotMapped]
        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override object GetDefaultFieldValue()
        {
            return null;
        }
        public object GetDefaultFieldValue(TaskRecord record)
        {
            object result = null;
            if (Service != null)
                result = Service.GetData(record);
            return result;
        }

        public override string GetDefaultFieldName()
        {
            return Name;
        }

        public override object Clone()
        {
            var result = new DataTemplateServiceResultField();
            Clone(result);
            return result;
        }

        public override void Clone(object copy)
        {
            var source = copy as DataTemplateServiceResultField;
            base.Clone(copy);
            source.Name = Name;
            source.Service = Service;
        }
    }
}
