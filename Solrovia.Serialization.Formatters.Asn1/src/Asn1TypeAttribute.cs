using System;

namespace Solrovia.Serialization.Formatters.Asn1
{
	/// <summary>
	/// This attribute is used to optionally provide specific information to serializers/deserializers
	/// for determining how the property is encoded.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = false)]
	public sealed class Asn1TypeAttribute : Attribute
	{
		private readonly PropertyClass asn1Class;
		private readonly TagType tag;
		private readonly UniversalType asn1PropertyType;
		/// <summary>
		/// Holds -1 when the two-argument constructor is used, which also fixes the class to
		/// Universal and the tag to Implicit.
		/// </summary>
		private readonly long id;
		private readonly int sequenceOrder;

		/// <summary>
		/// Left writable so attribute usages can also set DefaultValue as a named argument.
		/// Attribute syntax only accepts constants, typeof expressions and arrays of those.
		/// </summary>
		private object defaultValue;

		/// <summary>
		/// Returns the ASN.1 class of the given element.
		/// </summary>
		public PropertyClass Asn1Class {
			get { return asn1Class; }
		}


		/// <summary>
		/// Returns the tag type of the given element.
		/// </summary>
		public TagType Tag {
			get { return tag; }
		}


		/// <summary>
		/// Returns the universal type of the given element.
		/// </summary>
		public UniversalType Asn1PropertyType {
			get { return asn1PropertyType; }
		}


		/// <summary>
		/// Returns the explicit tag ID of the given element.
		/// </summary>
		public long Id {
			get { return id; } 
		}


		/// <summary>
		/// Returns the sequential order of the given element, where applicable.
		/// </summary>
		public int SequenceOrder {
			get { return sequenceOrder; } 
		}

		/// <summary>
		/// The default value for a given element.
		/// </summary>
		public object DefaultValue {
			get { return defaultValue; }
			set { defaultValue = value; } 
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:ASN1TypeAttribute"/> class/
		/// </summary>
		/// <param name="asn1PropertyType">Asn1PropertyType.</param>
		/// <param name="sequenceOrder">Sequential order, where applicable.</param>
		public Asn1TypeAttribute(UniversalType asn1PropertyType, int sequenceOrder) : this(PropertyClass.Universal, TagType.Implicit, asn1PropertyType, -1L, sequenceOrder, null) { }

		/// <summary>
		/// Initializes a new instance with no sequence order.
		/// </summary>
		/// <param name="asn1PropertyType">Asn1PropertyType.</param>
		public Asn1TypeAttribute(UniversalType asn1PropertyType) : this(asn1PropertyType, -1) { }


		/// <summary>
		/// Initializes a new instance of the <see cref="T:Solrovia.Serialization.Formatters.Asn1.Asn1TypeAttribute"/> class.
		/// </summary>
		/// <param name="asn1Class">Asn.1 class.</param>
		/// <param name="tag">Tag.</param>
		/// <param name="asn1PropertyType">Asn.1 property type.</param>
		/// <param name="id">Identifier.</param>
		/// <param name="sequenceOrder">Sequential order, where applicable.</param>
		public Asn1TypeAttribute(PropertyClass asn1Class, TagType tag, UniversalType asn1PropertyType, long id, int sequenceOrder) : this(asn1Class, tag, asn1PropertyType, id, sequenceOrder, null) { }


		/// <summary>
		/// Initializes a new instance of the <see cref="T:Solrovia.Serialization.Formatters.Asn1.Asn1TypeAttribute"/> class.
		/// </summary>
		/// <param name="asn1Class">Asn.1 class.</param>
		/// <param name="tag">Tag.</param>
		/// <param name="asn1PropertyType">Asn.1 property type.</param>
		/// <param name="id">Identifier.</param>
		/// <param name="sequenceOrder">Sequential order, where applicable.</param>
		/// <param name="defaultValue">Default value.</param>
		public Asn1TypeAttribute(PropertyClass asn1Class, TagType tag, UniversalType asn1PropertyType, long id, int sequenceOrder, object defaultValue)
		{
			this.asn1Class = asn1Class;
			this.tag = tag;
			this.asn1PropertyType = asn1PropertyType;
			// Stored unchecked; any long value, including negative ones, passes through unchanged.
			this.id = id;
			// Not validated either. Duplicate or negative orders among members are kept as given.
			this.sequenceOrder = sequenceOrder;
			// Both shorter constructors pass null here, so a null DefaultValue means none was
			// supplied.
			this.defaultValue = defaultValue;
		}
	}
}
