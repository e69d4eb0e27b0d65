/*
 * A data template field backed by an encoding template field, which supplies its name, read-only
 * state, maximum value and default value. When no template field is set, these fall back to an
 * empty name, the base read-only flag, ulong.MaxValue and null.
 */
using System.Runtime.Serialization;
using DataWriterLib.Chip;
using DataWriterSelfUILib;

namespace DataWriterLib
{
    #region Classes


    [DataContract]
    public class DataTemplateEncodingField : DataTemplateField
    {
        #region Associations

        [DataMember]
        public virtual EncodingTemplateField TemplateField { get; set; }

        #endregion

        public override bool IsReadOnly
        {
            get
            {
                return TemplateField == null ? base.IsReadOnly : TemplateField.IsReadOnly;
            }
        }


        #region methods

        public override object GetDefaultFieldValue()
        {
            object result = null;

            if (TemplateField != null)
            {
                // For a field that belongs to a service, the value comes from the service's data
                // field with the same name rather than from the template field itself.
                if (TemplateField.Service != null)
                {
                    result = TemplateField.Service.GetDataFieldByName(TemplateField.Name).GetValue();
                }
                else
                {
                    result = TemplateField.GetValue();
                }
            }

            return result;
        }

        public override string GetDefaultFieldName()
        {
            string result = string.Empty;

            if (TemplateField != null)
            {
                result = TemplateField.Name;
            }

            return result;
        }

        public override ulong GetMaxValue()
        {
            return TemplateField == null? ulong.MaxValue : TemplateField.GetMaxValue();
        }
        #endregion

        public override object Clone()
        {
            DataTemplateEncodingField copy;

            copy = new DataTemplateEncodingField();

            Clone(copy);
            return copy;
        }

        public override void Clone(object copy)
        {
            // The copy must be a DataTemplateEncodingField. The template field is shared by
            // reference, not cloned.
            DataTemplateEncodingField copyDTF = copy as DataTemplateEncodingField;
            base.Clone(copyDTF);

            copyDTF.TemplateField = this.TemplateField;
        }

    } // end public class DataTemplateEncodingField : DataTemplateField

    #endregion

} // end namespace DataWriterLib
