using System;
using System.Reflection;

namespace Solrovia.Serialization.Formatters.Asn1
{
    /// <summary>
    /// A member that the formatter encodes, with the ASN.1 rules it is encoded under.
    /// </summary>
    public abstract class Asn1MemberInfo
    {
        protected Asn1MemberInfo(MemberInfo member, Asn1TypeAttribute asn1Type)
        {
            Member = member;
            Asn1Type = asn1Type;
        }

        public MemberInfo Member { get; private set; }

        public Asn1TypeAttribute Asn1Type { get; private set; }

        /// <summary>The type of the member's value.</summary>
        public abstract Type FieldType { get; }

        public abstract object GetValue(object obj);

        public abstract void SetValue(object obj, object value);
    }

    /// <summary>
    /// A property encoded by the formatter.
    /// </summary>
    public class Asn1PropertyInfo : Asn1MemberInfo
    {
        private readonly PropertyInfo property;

        public Asn1PropertyInfo(PropertyInfo property, Asn1TypeAttribute asn1Type)
            : base(property, asn1Type)
        {
            this.property = property;
        }

        public override Type FieldType
        {
            get { return property.PropertyType; }
        }

        public override object GetValue(object obj)
        {
            return property.GetValue(obj, null);
        }

        public override void SetValue(object obj, object value)
        {
            property.SetValue(obj, value, null);
        }
    }

    /// <summary>
    /// A field encoded by the formatter.
    /// </summary>
    public class Asn1FieldInfo : Asn1MemberInfo
    {
        private readonly FieldInfo field;

        public Asn1FieldInfo(FieldInfo field, Asn1TypeAttribute asn1Type)
            : base(field, asn1Type)
        {
            this.field = field;
        }

        public override Type FieldType
        {
            get { return this.field.FieldType; }
        }

        public override object GetValue(object obj)
        {
            return field.GetValue(obj);
        }

        public override void SetValue(object obj, object value)
        {
            field.SetValue(obj, value);
        }
    }
}
