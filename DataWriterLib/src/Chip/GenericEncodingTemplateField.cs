/*
 * Template field holding an arbitrary value in memory and exposing it for storage as a byte array.
 * Reading DbValue serializes the value with BinaryFormatter, and writing it deserializes, with a
 * binder that limits accepted types to core-library primitives, strings, decimals, DateTimes and
 * arrays of those. Cloning goes through DbValue, so a copy receives a freshly deserialized value.
 */
using System;
using System.CodeDom;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;
using DataWriterLib.Service;
using DataWriterSelfUILib;
using System.Runtime.Serialization;

namespace DataWriterLib.Chip
{
    [Table("GenericEncodingTemplateFields")]
    [DataContract]
    public class GenericEncodingTemplateField : EncodingTemplateField
    {
        #region Properties

        [DataMember]
        [Bindable(false)]
        [Browsable(false)]
        public byte[] DbValue
        {
            get
            {
                // A null value maps to an empty array, and the setter maps an empty array back to
                // null, so null survives the round trip.
                if (value != null)
                {
                    MemoryStream stream = new MemoryStream();
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = 
                        new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    bf.Serialize(stream, value);
                    stream.Close();
                    return stream.ToArray();
                }
                return new byte[0];
            }
            set
            {
                if (value.Length > 0)
                {
                    MemoryStream stream = new MemoryStream();
                    stream.Write(value, 0, value.Length);
                    stream.Seek(0, SeekOrigin.Begin);
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // The binder is set before Deserialize so that each type named in the stream
                    // is checked while it is read.
                    bf.Binder = new ValueBinder();
                    this.value = bf.Deserialize(stream);
                    stream.Close();
                }
                else
                    this.value = null;
            }
        }

        protected object value;

        private sealed class ValueBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the core library that defines object is searched and assemblyName is
                // ignored, so a type from any other assembly resolves to null and is rejected. For
                // an array type such as Int32[], the element type Int32 is the one tested.
                Type type = typeof(object).Assembly.GetType(typeName);
                Type element = type != null && type.IsArray ? type.GetElementType() : type;
                if (element != null && (element.IsPrimitive || element == typeof(string) || element == typeof(decimal) || element == typeof(DateTime)))
                    return type;
                throw new SerializationException("Unexpected type: " + typeName);
            }
        }

        #endregion

        #region Methods

        public override void SetValue(object value)
        {
            this.value = value;
        }

        public override object GetValue()
        {
            return value;
        }

        /// <summary>
        /// Numbers give the maximum of their type, while byte arrays and strings give their length,
        /// e.g. "abcd" gives 4. Anything else, including null, gives 0.
        /// </summary>
        public static ulong GetMaxValue(object value)
        {
            ulong max = 0;
            if (DataWriterSelfUILib.FieldHelper.IsNumber(value))
            {
                max = DataWriterSelfUILib.FieldHelper.GetMaxValue(value.GetType());
            }
            else if (value is byte[])
            {
                max = (ulong)(value as byte[]).Length;
            }
            else if (value is string)
            {
                max = (ulong)(value as string).Length;
            }

            return max;
        }

        public override ulong GetMaxValue()
        {
            return GetMaxValue(value);
        }

        #endregion

        #region Constructors

        public GenericEncodingTemplateField() { }

        public GenericEncodingTemplateField(string name, ChipService service, object defaultValue)
        {
            Name = name;
            Service = service;
            this.value = defaultValue;
        }

        #endregion

        #region Clone Methods

        public override object Clone()
        {
            GenericEncodingTemplateField copy = new GenericEncodingTemplateField();
            Clone(copy);
            return copy;
        }

        public override void Clone(object copy)
        {
            GenericEncodingTemplateField field = copy as GenericEncodingTemplateField;
            base.Clone(field);
            // Copying through DbValue serializes and deserializes the value, so the copy does not
            // share a mutable object such as a byte array with the source.
            field.DbValue = DbValue;
        }

        #endregion
    }
}
