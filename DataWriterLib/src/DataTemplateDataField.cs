/*
 * A template field that holds its own default value and name. The value lives in Value, which is
 * not mapped to the database or XML. DbValue turns it into a BinaryFormatter byte array for
 * storage and back, and a nested binder limits what can be deserialized. GetDefaultFieldValue and
 * GetDefaultFieldName return Value and Name, and Clone copies both after the base class state.
 */
using System;
using System.IO;
using System.Linq;
using DataWriter.DbLayer;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Serialization;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using DataWriterLib.DataSource;
using System.Runtime.Serialization.Formatters.Binary;


namespace DataWriterLib
{
    [DataContract]
    public class DataTemplateDataField : DataTemplateField
    {
        /// <summary>
        /// Left out of the database mapping and XML output; it is stored through DbValue instead.
        /// </summary>
        [NotMapped]
        [XmlIgnore]
        public virtual object Value {get;set;}

        [DataMember]
        public virtual string Name { get; set; }

        [DataMember]
        [Bindable(false)]
        [Browsable(false)]
        [MaxLength]
        public byte[] DbValue
        {
            get
            {
                // A null Value is stored as an empty array, which the setter turns back into null.
                if (Value != null)
                {
                    MemoryStream ms = new MemoryStream();
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(ms, Value);
                    ms.Close();
                    return ms.ToArray();
                }
                return new byte[] { };
            }
            set
            {
                if (value.Length != 0)
                {
                    var memStream = new MemoryStream();
                    var binForm = new BinaryFormatter();
                    // The binder is checked for each type named in the stream, so disallowed types
                    // throw before any instance is created.
                    binForm.Binder = new ValueTypeBinder();
                    memStream.Write(value, 0, value.Length);
                    // Rewinds after writing so Deserialize reads from the first byte.
                    memStream.Seek(0, SeekOrigin.Begin);
                    Value = binForm.Deserialize(memStream);
                    memStream.Close();
                }
                else Value = null;
            }
        }

        /// <summary>
        /// Allows primitives, enums, string, decimal, DateTime, TimeSpan, Guid, DateTimeOffset,
        /// DBNull and arrays of these. For example, int[] is checked as int and passes, while
        /// List&lt;int&gt; is neither an array nor listed and throws. A type name that does not
        /// resolve also throws.
        /// </summary>
        private sealed class ValueTypeBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = Type.GetType(typeName + ", " + assemblyName);
                var element = type != null && type.IsArray ? type.GetElementType() : type;
                if (element == null || !(element.IsPrimitive || element.IsEnum || element == typeof(string) || element == typeof(decimal) || element == typeof(DateTime) || element == typeof(TimeSpan) || element == typeof(Guid) || element == typeof(DateTimeOffset) || element == typeof(DBNull)))
                    throw new SerializationException("Type not permitted: " + typeName);
                return type;
            }
        }

        public override object GetDefaultFieldValue()
        {
            return Value;
        }

        public override string GetDefaultFieldName()
        {
            return Name;
        }

        public override object Clone()
        {
            var result = new DataTemplateDataField();
            Clone(result);
            return result;
        }

        public override void Clone(object copy)
        {
            var source = copy as DataTemplateDataField;
            base.Clone(source);
            source.Name = Name;
            source.Value = Value;
        }

    }
}
