/*
 * A data template field bound by reflection to one named public property of a chip action. Its
 * default value is read from that property, and a record's value can be written back into it after
 * conversion to the property's type through FieldHelper's string round trip. Name serves both as
 * the field's default name and as the key used to find the matching record field.
 */
using System.Reflection;
using System.Runtime.Serialization;
using DataWriterLib.Chip;
using DataWriterSelfUILib;

namespace DataWriterLib
{
    #region Classes

    [DataContract]
    public class DataTemplateActionField : DataTemplateField
    {
        #region Associations

        [DataMember]
        public virtual string Name { get; set; }

        [DataMember]
        public string ActionField { get; set; }

        [DataMember]
        public virtual ChipAction Action { get; set; }

        public override object GetDefaultFieldValue()
        {
            return GetEncodingTemplateFieldProperty();
        }

        public object GetEncodingTemplateFieldProperty()
        {
            object result = null;

            // Returns null when there is no action, no property name, or no property of that name
            // on the action's runtime type.
            if (Action != null && !string.IsNullOrEmpty(ActionField))
            {
                PropertyInfo pi = Action.GetType().GetProperty(ActionField);

                if (pi != null)
                {
                    result = pi.GetValue(Action, null);
                }
            }

            return result;
        }

        public void SetEncodingTemplateFieldProperty(TaskRecord record)
        {
            // Does nothing when the record has no field with this Name.
            TaskRecordField field = record.GetFieldByName(Name);
            if (field != null)
                SetEncodingTemplateFieldProperty(field.Value);
        }

        public void SetEncodingTemplateFieldProperty(object value)
        {
            if (Action != null && !string.IsNullOrEmpty(ActionField))
            {
                PropertyInfo pi = Action.GetType().GetProperty(ActionField);

                if (pi != null)
                {
                    // The value is turned into its string form first, then converted to the
                    // property's type before it is assigned.
                    value = FieldHelper.GetFieldObjectValue(pi.PropertyType, FieldHelper.GetFieldStringValue(value));
                    pi.SetValue(Action, value, null);
                }
            }
        }
        #endregion



        public override string GetDefaultFieldName()
        {
            return Name;
        }

        public override object Clone()
        {
            DataTemplateActionField copy;

            copy = new DataTemplateActionField();

            Clone(copy);
            return copy;
        }

        public override void Clone(object copy)
        {
            // The copy must be a DataTemplateActionField. The base copies the shared settings, and
            // the Action reference is shared with the copy, not cloned.
            DataTemplateActionField copyDTF = copy as DataTemplateActionField;
            base.Clone(copyDTF);
            copyDTF.Name = Name;
            copyDTF.ActionField = ActionField;
            copyDTF.Action = Action;
        }

    } // end public class DataTemplateActionField : DataTemplateField

    #endregion

} // end namespace DataWriterLib
