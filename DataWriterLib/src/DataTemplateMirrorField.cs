/*
 * A read-only template field that shows another field's default value under its own name.
 * GetDefaultFieldValue forwards to MirroredField on every call, so it follows that field's current
 * default, and it returns null when no field is set. Clone copies the name and a reference to the
 * same mirrored field.
 */
using System.ComponentModel.DataAnnotations.Schema;
using DataWriter.DbLayer;
using System.Runtime.Serialization;

namespace DataWriterLib
{
    [DataContract]
    public class DataTemplateMirrorField : DataTemplateField
    {
        [DataMember]
        public virtual string Name { get; set; }

        [DataMember]
        public virtual DataTemplateField MirroredField { get; set; }

        /// <summary>
        /// Fixed at true, whatever the base class allows.
        /// </summary>
        [NotMapped]
        public override bool IsReadOnly
        {
            get
            {
                return true;
            }
        }


        public override object GetDefaultFieldValue()
        {
            return MirroredField == null? null : MirroredField.GetDefaultFieldValue();
        }

        public override string GetDefaultFieldName()
        {
            return Name;
        }

        public override object Clone()
        {
            var result = new DataTemplateMirrorField();
            Clone(result);
            return result;
        }

        public override void Clone(object copy)
        {
            var source = copy as DataTemplateMirrorField;
            base.Clone(source);
            source.Name = Name;
            source.MirroredField = MirroredField;
        }

    }
}
