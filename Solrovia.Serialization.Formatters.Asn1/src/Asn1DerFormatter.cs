/*
 * Implements IFormatter over DER tag-length-value fields. Serialize maps the graph's runtime type
 * to an ASN.1 universal type through the shared static lookup and turns primitives into content
 * bytes with Asn1Der. It encodes arrays, collections and class members recursively into a memory
 * buffer, then writes the tag, the length and the buffer. Deserialize reads a tag and a length,
 * resolves the target .NET type from the constructor's type, a tag-to-member dictionary or the
 * type-hash lookup, and hands off to the type-driven deserialize overload. That overload reads
 * sequences member by member in order and sets by tag, using VirtualMemoryStream windows that
 * share the parent stream's position.
 */
namespace Solrovia.Serialization.Formatters.Asn1 {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;

    public class Asn1DerFormatter : IFormatter
    {
        #region Constructors

        public Asn1DerFormatter(Type type)
            : this(type, false, new StreamingContext())
        {
        }

        public Asn1DerFormatter(Type type, bool explicitTags)
            : this(type, explicitTags, new StreamingContext())
        {
        }

        public Asn1DerFormatter(bool explicitTags)
            : this(explicitTags, new StreamingContext())
        {
        }

        public Asn1DerFormatter(ITypeLookup typeHashLookup, bool explicitTags)
            : this(typeHashLookup, explicitTags, new StreamingContext())
        {
        }

        public Asn1DerFormatter(StreamingContext context)
            : this((Type)null, false, context)
        {
        }

        public Asn1DerFormatter(bool explicitTags, StreamingContext context)
            : this((Type)null, explicitTags, null, context)
        {
        }

        public Asn1DerFormatter(ITypeLookup typeHashLookup, bool explicitTags, StreamingContext context)
            : this((Type)null, explicitTags, typeHashLookup, context)
        {
        }

        public Asn1DerFormatter(Type type, bool explicitTags, StreamingContext context)
            : this(type, explicitTags, null, context)
        {
        }

        /// <summary>
        /// Every other public constructor ends here; the member lookup is built over the static
        /// universal-type lookup and is told whether class tags are explicit.
        /// </summary>
        public Asn1DerFormatter(Type type, bool explicitTags, ITypeLookup typeHashLookup, StreamingContext context)
        {
            this.explicitTypeTags = explicitTags;
            this.specifiedType = type;
            this.Context = context;
            this.memberList = new Asn1PropertyLookup(typeLookup, explicitTags);
            this.typeHashLookup = typeHashLookup;
        }

        /// <summary>
        /// Lets a subclass supply its own member lookup; explicitTypeTags stays false here, so
        /// Serialize adds no context tags to classes through this path.
        /// </summary>
        protected Asn1DerFormatter(Type type, IAsn1TypeLookup memberList, ITypeLookup typeHashLookup, StreamingContext context)
        {
            this.specifiedType = type;
            this.Context = context;
            this.memberList = memberList;
            this.typeHashLookup = typeHashLookup;
        }

        #endregion
        #region Private Fields

        /// <summary>
        /// Shared by all instances; it maps .NET types to universal types when writing and when
        /// reading untagged values.
        /// </summary>
        private static readonly Asn1UniversalTypeLookup typeLookup = new Asn1UniversalTypeLookup();
        /// <summary>
        /// Root type for Deserialize; it may be null when typeHashLookup is given.
        /// </summary>
        private readonly Type specifiedType;
        private readonly IAsn1TypeLookup memberList;
        /// <summary>
        /// Optional; its member lookup resolves context tags that no field dictionary holds.
        /// </summary>
        private readonly ITypeLookup typeHashLookup;
        /// <summary>
        /// When true, classes are written under a context-specific tag taken from their class
        /// attribute id or from a hash of the type name.
        /// </summary>
        private readonly bool explicitTypeTags;
        #endregion
        #region Private Methods

        /// <summary>
        /// Keys members by their attribute's tag id so that tagged fields can be matched in any
        /// order; members with no Asn1Type are left out, and a repeated id throws.
        /// </summary>
        private IDictionary<Int64, Asn1MemberInfo> getTagIdMemberDictionary(Type type, StreamingContext contextData)
        {
            Asn1MemberInfo[] membersList = memberList.GetOrderedMemberList(type, contextData);
            var dictionary = new Dictionary<Int64, Asn1MemberInfo>();
            foreach (Asn1MemberInfo memberInfo in membersList) {
                Asn1TypeAttribute propertyData = memberInfo.Asn1Type;
                if (propertyData != null) {
                    if (dictionary.ContainsKey(propertyData.Id)) {
                        throw new SerializationException("Class ASN.1 tag ID list contains duplicate entry for property "
                                                            + memberInfo.Member.Name + ".");
                    }
                    dictionary.Add(propertyData.Id, memberInfo);
                }
            }
            return dictionary;
        }

        internal static Asn1ClassAttribute GetClassAsn1Attribute(Type objectType)
        {
            object[] attributes = objectType.GetCustomAttributes(typeof(Asn1ClassAttribute), false);
            if (attributes.Length > 0) {
                return (Asn1ClassAttribute)attributes[0];
            }
            return null;
        }

        /// <summary>
        /// Only arithmetic, index, cast and serialization exceptions become null; any other
        /// exception still propagates. A null result means the element is skipped or the member is
        /// set to null.
        /// </summary>
        private Object tryDeserialize(Stream serializationStream, Type objectType, IDictionary<Int64, Asn1MemberInfo> fieldLookup)
        {
            object graph;
            try {
                graph = deserialize(serializationStream, objectType, fieldLookup, false);
            }
            catch (ArithmeticException) {
                graph = null;
            }
            catch (IndexOutOfRangeException) {
                graph = null;
            }
            catch (InvalidCastException) {
                graph = null;
            }
            catch (SerializationException) {
                graph = null;
            }
            return graph;
        }

        private Object deserialize(Stream serializationStream, Type objectType, IDictionary<Int64, Asn1MemberInfo> fieldLookup, bool throwException)
        {
            // The tag and the length are consumed first, so the stream sits at the content when
            // the type is resolved.
            Asn1TypeField asn1Type = Asn1DerStreamReadWriter.ReadAsn1TypeByteFromStream(serializationStream);
            int fieldByteLength = Asn1DerStreamReadWriter.ReadAsn1LengthBytesFromStream(serializationStream);
            if (fieldByteLength == 0) {
                return null;
            }
            UniversalType universalType;
            // A universal-class tag number is used directly as the universal type.
            if (asn1Type.Asn1TypeClass == PropertyClass.Universal) {
                universalType = (UniversalType)(int)asn1Type.Asn1Type;
            }
            else {
                // When the caller passes no dictionary (top level and collection elements), the
                // type-hash lookup serves as one.
                if (fieldLookup == null && typeHashLookup != null) {
                    fieldLookup = typeHashLookup.Asn1MemberLookup;
                }
                if (fieldLookup == null) {
                    // With no dictionary at all, the universal type comes from the expected .NET
                    // type, which the lookup may replace through ref.
                    universalType = typeLookup.GetUniversalType(ref objectType);
                }
                else {
                    if (!fieldLookup.ContainsKey(asn1Type.Asn1Type)) {
                        // An unknown tag's content is skipped by moving Position forward, which
                        // needs a seekable stream, before the method either throws or returns
                        // null.
                        serializationStream.Position += fieldByteLength;
                        if (throwException) {
                            if (objectType != null) {
                                throw new SerializationException("Incoming ASN.1 tag ID not specified in class " + objectType.Name
                                                                    + ".");
                            }
                            throw new SerializationException("Incoming ASN.1 tag ID not specified.");
                        }
                        return null;
                    }
                    Asn1MemberInfo memberInfo = fieldLookup[asn1Type.Asn1Type];
                    Asn1TypeAttribute propertyData = memberInfo.Asn1Type;
                    if (propertyData == null) {
                        if (throwException) {
                            throw new SerializationException(
                                "Internal error : Incorrectly formed ASN.1 tag dictionary.");
                        }
                        return null;
                    }
                    // A known tag overrides the expected type with the member's field type and its
                    // declared universal type.
                    objectType = memberInfo.FieldType;
                    universalType = propertyData.Asn1PropertyType;
                }
            }
            return deserialize(serializationStream, fieldByteLength, universalType, objectType);
        }

        /// <summary>
        /// Reads one tagged field of a SET and reports through asn1Field which member it fills;
        /// asn1Field is null when the field was skipped.
        /// </summary>
        private object deserializeTaggedType(Stream serializationStream, IDictionary<Int64, Asn1MemberInfo> fieldLookup, out Asn1MemberInfo asn1Field)
        {
            Type objectType;
            Asn1TypeField asn1Type = Asn1DerStreamReadWriter.ReadAsn1TypeByteFromStream(serializationStream);
            int fieldByteLength = Asn1DerStreamReadWriter.ReadAsn1LengthBytesFromStream(serializationStream);
            // A negative length from the reader ends the field with no member.
            if (fieldByteLength < 0) {
                asn1Field = null;
                return null;
            }
            if (fieldLookup == null) {
                throw new SerializationException("Incoming ASN.1 tag ID set for class property with no ASN.1 attributes.");
            }
            Asn1TypeAttribute propertyData;
            // A tag the class does not declare may still name a type in the type-hash lookup. The
            // first member whose field type can hold that type receives the value, so a base-typed
            // member can take a derived value.
            if (!fieldLookup.ContainsKey(asn1Type.Asn1Type)) {
                Asn1MemberInfo memberInfo = null;
                if ( typeHashLookup != null ) {
                    typeHashLookup.Asn1MemberLookup.TryGetValue( (UInt32) asn1Type.Asn1Type,
                        out memberInfo );
                }
                asn1Field = memberInfo != null
                                ? fieldLookup.Values.FirstOrDefault(p => p.FieldType.IsAssignableFrom(memberInfo.FieldType))
                                : null;
                if (asn1Field == null) {
                    // With no match, the content is skipped and the member keeps its default.
                    serializationStream.Position += fieldByteLength;
                    return null;
                }
                objectType = memberInfo.FieldType;
            }
            else {
                asn1Field = fieldLookup[asn1Type.Asn1Type];
                objectType = asn1Field.FieldType;
            }
            propertyData = asn1Field.Asn1Type;
            if (propertyData == null) {
                throw new SerializationException("Internal error : Incorrectly formed ASN.1 tag dictionary.");
            }
            return deserialize(serializationStream, fieldByteLength, propertyData.Asn1PropertyType, objectType);
        }

        /// <summary>
        /// Useful in combination with other generics for creating arbitrary objects
        /// using a generic definition and arguments along with any available constructor
        /// </summary>
        /// <param name="generic">A generic type definition (like SomeObject&lt;&gt;)</param>
        /// <param name="innerType">The type that should fill in the blanks for 'T' in the generic type parameter</param>
        /// <param name="args">A list of the arguments for the object's possible constructors</param>
        public static Object CreateGeneric(Type generic, Type innerType, params Object[] args)
        {
            // innerType fills the generic's only parameter; a null args array selects the
            // parameterless constructor.
            Type specificType = generic.MakeGenericType(new[] { innerType });
            return Activator.CreateInstance(specificType, args);
        }

        private static bool doesEnumHaveFlagsAttribute(Type enumType) {
            return enumType.GetCustomAttributes(typeof (FlagsAttribute), false).Length > 0;
        }

        private static void ensureDataAvailable(Stream serializationStream, int fieldByteLength, string valueKind) {
            // Only seekable streams can be checked; for other streams the read goes ahead without
            // this guard.
            if (serializationStream.CanSeek && fieldByteLength > serializationStream.Length - serializationStream.Position) {
                throw new SerializationException("Not enough ASN.1 data to deserialize " + valueKind + " value.");
            }
        }

        private Object deserialize(Stream serializationStream, int fieldByteLength, UniversalType type, Type outputType)
        {
            // A byte[] target always reads as OCTET STRING, whatever tag arrived.
            if ( outputType == typeof(byte[]) ) {
                type = UniversalType.OctetString;
            }
            switch (type) {
				case UniversalType.Sequence:
                    // Array elements are read one at a time from a window over this field's
                    // content, each through tryDeserialize with no dictionary, so each element is
                    // resolved from its own tag.
                    if (outputType.IsArray) {
                        Type arrayElemType = outputType.GetElementType();
                        var objArray = new List<Object>();
                        if (fieldByteLength > 0) {
                            using (var subStream = new VirtualMemoryStream(serializationStream, fieldByteLength)) {
                                do {
                                    long currentPos = subStream.Position;
                                    Object result = tryDeserialize(subStream, arrayElemType, null);
                                    // Failed or null elements are dropped, so the array can be
                                    // shorter than the encoded element count.
                                    if (result != null) {
                                        objArray.Add(result);
                                    }
                                    // Stops when a read consumed nothing, which would otherwise
                                    // loop on the same bytes.
                                    if ( subStream.Position == currentPos ) {
                                        break;
                                    }
                                } while (subStream.Position < subStream.Length);
                            }
                        }
                        // Copies the boxed elements into an array of the element type, so each
                        // element must be assignable to it.
                        var arrayInstance = Array.CreateInstance(arrayElemType, objArray.Count);
                        Array.Copy(objArray.ToArray(), arrayInstance, objArray.Count);
                        return arrayInstance;
                    }
					// Check for generic collections
					if ( outputType.Namespace == "System.Collections.Generic" ) {
					    // Only single-argument generics are handled; a Dictionary<K,V> target, for
					    // example, throws here.
					    var types = outputType.GetGenericArguments();
					    if ( types.Length != 1 ) {
					        throw new SerializationException( "Cannot deserialize collections with multiple generic arguments : " + outputType.Name );
					    }
						var elemType = types[0];
						// A List<T> is filled first and returned as is when the target accepts it
						// (List<T>, IList<T>, IEnumerable<T>). Otherwise the target is built
						// through a constructor that takes the list, as HashSet<T> or Queue<T>
						// provide.
						var collection = CreateGeneric( typeof(List<>), elemType, null) as IList;
						if ( collection == null ) {
						    return null;
						}
						if ( fieldByteLength > 0 ) {
                            using (var subStream = new VirtualMemoryStream(serializationStream, fieldByteLength)) {
                                do {
                                    long currentPos = subStream.Position;
                                    Object result = tryDeserialize(subStream, elemType, null);
                                    if (result != null) {
                                        collection.Add(result);
                                    }
                                    if ( subStream.Position == currentPos ) {
                                        break;
                                    }
                                } while (subStream.Position < subStream.Length);
                            }
						}
						if (outputType.IsAssignableFrom(collection.GetType())) {
						    return collection;
						}
						return Activator.CreateInstance( outputType, new [] { collection } );
					}
                    // Any other SEQUENCE target is a class or struct created through its
                    // parameterless constructor.
                    Object obj = Activator.CreateInstance( outputType );
                    if ( fieldByteLength > 0 ) {
                        int startPos = (int)serializationStream.Position;
                        Asn1MemberInfo[] memberList = this.memberList.GetOrderedMemberList(outputType, Context);
                        IDictionary<Int64, Asn1MemberInfo> fieldIdDictionary = getTagIdMemberDictionary(outputType, Context);
                        // The Where filter runs before each member, so members are read in order
                        // only while bytes of this field remain; later members keep their
                        // constructed values.
                        foreach (
                            Asn1MemberInfo memberInfo in memberList.Where(memberInfo =>
                                                                            serializationStream.Position - startPos < fieldByteLength)) {
                            object memberValue = tryDeserialize(serializationStream, memberInfo.FieldType, fieldIdDictionary);
                            // The member is set even when the read returned null.
                            memberInfo.SetValue(obj, memberValue);
                        }
                    }
                    return obj;

				case UniversalType.Set:
					// SET targets are filled by tag rather than by position: members first get
					// their attribute defaults, then each tagged field in the content sets the
					// member it names, in whatever order the fields arrive.
					object set = Activator.CreateInstance( outputType );
					IDictionary<Int64, Asn1MemberInfo> memberDictionary = getTagIdMemberDictionary(outputType, Context);
					// Initialise all values to their default
					foreach ( var memberInfo in memberDictionary.Values ) {
						var defaultValue = memberInfo.Asn1Type.DefaultValue;
						if ( defaultValue != null ) {
							memberInfo.SetValue( set, defaultValue );
						}
					}
					if ( fieldByteLength > 0 ) {
					    using (VirtualMemoryStream subStream = new VirtualMemoryStream(serializationStream, fieldByteLength)) {
					        Asn1MemberInfo asn1Field;
					        // The first field is read before the loop condition is tested; further
					        // fields are read until the window's position reaches its length.
					        var memberValue = deserializeTaggedType(subStream, memberDictionary, out asn1Field);
					        if (memberValue != null) {
					            asn1Field.SetValue(set, memberValue);
					        }
					        while (subStream.Position < subStream.Length) {
					            memberValue = deserializeTaggedType(subStream, memberDictionary, out asn1Field);
					            if (memberValue != null) {
					                asn1Field.SetValue(set, memberValue);
					            }
					        }
					    }
					}
					return set;

				case UniversalType.Boolean:
				case UniversalType.Integer:
				case UniversalType.Enumerated:
					// Boolean, INTEGER and ENUMERATED share the integer reader; a boolean target
					// becomes true for any non-zero value.
					var intValue =
						Asn1DerStreamReadWriter.ReadAsn1IntegerFromStream( serializationStream, fieldByteLength );
					// Reference targets and unsupported value types fall through the break to the
					// exception after the switch.
					if ( outputType.IsValueType ) {
						object value;
						if ( deserializeInteger( outputType, intValue, out value ) ) {
							return value;
						}
					}
					break;

				case UniversalType.Utf8String:
				case UniversalType.PrintableString:
				case UniversalType.IA5String:
				case UniversalType.VisibleString:
				case UniversalType.GeneralString:
				case UniversalType.UniversalString:
				case UniversalType.CharacterString:
					ensureDataAvailable( serializationStream, fieldByteLength, "string" );
					return Asn1DerStreamReadWriter.ReadAsn1StringFromStream(serializationStream, fieldByteLength, type);

				case UniversalType.EndOfContent:
					return null;

				case UniversalType.OctetString:
					// A zero or negative length gives an empty array rather than null.
					if ( fieldByteLength <= 0 ) {
						return new byte[0];
					}
					ensureDataAvailable( serializationStream, fieldByteLength, "OCTETSTRING" );
					var bytes = new Byte[fieldByteLength];
					if ( serializationStream.Read( bytes, 0, fieldByteLength ) == -1 ) {
						throw new SerializationException(
							"Not enough ASN.1 data to deserialize OCTETSTRING value." );
					}
					return bytes;

				case UniversalType.Null:
					return null;

				case UniversalType.UtcTime:
				case UniversalType.GeneralizedTime:
					ensureDataAvailable( serializationStream, fieldByteLength, "string" );
					// Time text is read as raw bytes and parsed by Asn1Der.ReadDateTime;
					// unparsable text gives null, not an exception.
					bytes = new Byte[fieldByteLength];
					if ( serializationStream.Read( bytes, 0, fieldByteLength ) == -1 ) {
						throw new SerializationException( "Not enough ASN.1 data to deserialize string value." );
					}
					var date = Asn1Der.ReadDateTime( bytes, fieldByteLength, type );
					if (date != null) {
					    return date.Value;
					}
					return null;
            }
            throw new SerializationException("Cannot deserialize unrecognised ASN.1 universal type : " + type.ToString());
		}

        /// <summary>
        /// Returns false only for a type with no conversion here. An undefined value of an Int32
        /// enum gives true with a null result.
        /// </summary>
        private bool deserializeInteger(Type outputType, Int64 intValue, out Object result)
        {
            bool ret = true;
            // A Nullable<T> target converts to T and is boxed as T.
            var innerType = Nullable.GetUnderlyingType(outputType);
            if ( innerType != null ) {
                return deserializeInteger( innerType, intValue, out result );
            }
			if ( outputType == typeof( Int32 ) ) {
				// Narrowing casts keep the low-order bits unless the build enables overflow
				// checking, e.g. 0x100000001 becomes Int32 1.
				result = (Int32)intValue;
			}
			else if ( outputType == typeof( bool ) ) {
				result = (intValue != 0);
			}
			else if ( outputType == typeof( Byte ) ) {
				result = (Byte)intValue;
			}
			else if ( outputType == typeof( UInt32 ) ) {
				result = (UInt32)intValue;
			}
			else if ( outputType == typeof( Int16 ) ) {
				result = (Int16)intValue;
			}
			else if ( outputType == typeof( UInt16 ) ) {
				result = (UInt16)intValue;
			}
			else if ( outputType == typeof( Int64 ) ) {
				result = intValue;
			}
			else if ( outputType == typeof( UInt64 ) ) {
				result = (UInt64)intValue;
			}
			else if ( outputType == typeof( TimeSpan ) ) {
				// Pairs with the TimeSpanConverter.ToMilliseconds call in Serialize.
				result = TimeSpanConverter.FromMilliseconds( intValue );
			}
			else if ( outputType.IsEnum ) {
				// Only non-flags enums with an Int32 underlying type are checked against their
				// defined values; other enums accept any number.
				if ( !doesEnumHaveFlagsAttribute( outputType )
					&& (Enum.GetUnderlyingType( outputType ) == typeof( Int32 ) ) ) {
					if ( !Enum.IsDefined( outputType, (Int32)intValue ) ) {
						result = null;
						return true;
					}
				}
				result = Enum.ToObject( outputType, intValue );
			}
			else {
				result = null;
				ret = false;
			}
			return ret;
		}

        #endregion
        #region Public Methods and Operators

        /// <summary>
        /// When false, a member whose value equals its attribute's DefaultValue is not written; SET
        /// reads restore such defaults.
        /// </summary>
        public bool SerializeDefaultValues { get; set; }

        /// <summary>
        /// Writes one tag-length-value field. The rules are the member's attribute for class
        /// members and null at the top level and for collection elements.
        /// </summary>
        public void Serialize(Stream serializationStream, Object graph, Asn1TypeAttribute asn1PropertySerializationRules)
        {
            // A null graph writes nothing, not even an ASN.1 NULL, so the field is absent from the
            // output.
            if (graph == null) {
                return;
            }
            Type objectType = graph.GetType();
            Byte[] data = null;
            bool constructedType = false;
            if (asn1PropertySerializationRules != null) {
                if ( !SerializeDefaultValues ) {
                    if ( graph.Equals( asn1PropertySerializationRules.DefaultValue ) ) {
                        return;
                    }
                }
            }
            // The universal type of the runtime type decides the content encoding; the rules may
            // change the tag that is written.
            var type = typeLookup.GetUniversalType(objectType);
            object unsignedObject;
            switch (type) {
                case UniversalType.Enumerated:
                    // The enum is unboxed to Int32 and encoded as a signed integer.
                    data = Asn1Der.GetBytes((long)((int)graph));
                    break;

                case UniversalType.Boolean:
                    data = Asn1Der.GetBytes((bool)graph);
                    break;

                case UniversalType.Integer:
                    var typecode = Type.GetTypeCode((Type)objectType);
                    switch (typecode) {
                        case TypeCode.Byte:
                            // A Byte is written as one raw byte, without the leading zero
                            // GetBytes(long) adds for values of 128 and above.
                            data = new[] { (byte)graph };
                            break;
                        case TypeCode.Int16:
                            data = Asn1Der.GetBytes(((Int16)graph));
                            break;
                        case TypeCode.Int32:
                            data = Asn1Der.GetBytes(((Int32)graph));
                            break;
                        case TypeCode.Int64:
                            data = Asn1Der.GetBytes(((Int64)graph));
                            break;
                        case TypeCode.SByte:
                            data = Asn1Der.GetBytes((((SByte)graph)));
                            break;
                        case TypeCode.UInt16:
                            data = Asn1Der.GetBytes((((UInt16)graph)));
                            break;
                        case TypeCode.UInt32:
                            data = Asn1Der.GetBytes(((UInt32)graph));
                            break;
                        case TypeCode.UInt64:
                            // The two highest bits are cleared so that Convert.ToInt64 gets a
                            // value within Int64's range; e.g. 0xC000000000000001 is written as 1.
                            unsignedObject = graph;
                            var illegal = ((UInt64)unsignedObject) & 0xC000000000000000;
                            unsignedObject = ((UInt64)unsignedObject) & (~illegal);
                            data = Asn1Der.GetBytes(Convert.ToInt64(unsignedObject));
                            break;
                        default:
                            // TimeSpan is the only other type handled here; any other type leaves
                            // data null, and then nothing is written.
                            if ( objectType == typeof( TimeSpan ) ) {
                                data = Asn1Der.GetBytes( TimeSpanConverter.ToMilliseconds( (TimeSpan)graph ) );
                            }
                            break;
                    }
                    break;

                case UniversalType.Utf8String:
                case UniversalType.IA5String:
                    if (asn1PropertySerializationRules != null) {
                        // The declared string kind replaces the looked-up one so the tag matches
                        // the attribute.
                        type = asn1PropertySerializationRules.Asn1PropertyType;
                    }
                    data = Asn1Der.GetBytes((string)graph, type);
                    break;

                case UniversalType.UtcTime:
                case UniversalType.GeneralizedTime:
                    if (asn1PropertySerializationRules != null) {
                        // The declared type decides the text form in Asn1Der.GetBytes; UtcTime
                        // forces the UTC form.
                        type = asn1PropertySerializationRules.Asn1PropertyType;
                    }
                    data = Asn1Der.GetBytes((DateTime)graph, type);
                    break;

                case UniversalType.OctetString:
                    data = ((byte[])graph);
					break;

                default:
                    // Arrays and other IEnumerable values become a constructed SEQUENCE of their
                    // elements. Each element is serialized with no member rules, so it carries its
                    // own tag.
                    if (objectType.IsArray | graph is IEnumerable) {
                        // Jagged arrays pass because their rank is 1; only multi-dimensional
                        // arrays throw.
                        if (objectType.IsArray && objectType.GetArrayRank() > 1) {
                            throw new SerializationException("Cannot serialize ASN.1 multi-dimensional object array.");
                        }
                        var enumGraph = graph as IEnumerable;
                        if (enumGraph == null) {
                            throw new SerializationException("Error serializing ASN.1 object array.");
                        }
                        using (MemoryStream ms = new MemoryStream()) {
                            foreach (object val in enumGraph) {
                                Serialize(ms, val);
                            }
                            type = UniversalType.Sequence;
                            // A class attribute may change the collection's tag type only when no
                            // member rules apply.
                            if (asn1PropertySerializationRules == null) {
                                Asn1ClassAttribute asn1ClassAttribute = GetClassAsn1Attribute(objectType);
                                if (asn1ClassAttribute != null) {
                                    type = asn1ClassAttribute.Asn1PropertyType;
                                }
                            }
                            constructedType = true;
                            if (ms.Length <= 0) {
                                data = new byte[0];
                            }
                            else {
                                data = new byte[ms.Length];
                                ms.Position = 0;
                                ms.Read(data, 0, (int)ms.Length);
                            }
                        }
                    }
                    else if (objectType.IsClass || (objectType.IsValueType && (!objectType.IsEnum && !objectType.IsPrimitive))) {
                        var memberInfo = memberList.GetOrderedMemberList(objectType, Context);
                        MemberInfo[] fields = new MemberInfo[memberInfo.Length];
                        for (int idx = 0; idx < memberInfo.Length; idx++)
                            fields[idx] = memberInfo[idx].Member;
                        ICollection<Object> objData = memberList.GetObjectData(graph, fields);
                        using (MemoryStream ms = new MemoryStream()) {
                            int idx = 0;
                            foreach (Object val in objData) {
                                // idx pairs each value with memberInfo by position, so objData
                                // must follow the order of the fields array.
                                Serialize(ms, val, memberInfo[idx++].Asn1Type);
                            }
                            if (asn1PropertySerializationRules != null) {
                                type = asn1PropertySerializationRules.Asn1PropertyType;
                            }
                            else {
                                type = UniversalType.Sequence;
                            }
                            // A class attribute overrides the tag type even when member rules set
                            // one.
                            Asn1ClassAttribute asn1ClassAttribute = GetClassAsn1Attribute(objectType);
                            if (asn1ClassAttribute != null) {
                                type = asn1ClassAttribute.Asn1PropertyType;
                                // With explicit tags, the rules are replaced by a context-specific
                                // implicit tag carrying the class id; a class attribute with id 0
                                // keeps the earlier rules.
                                if ((asn1ClassAttribute.Id != 0) && explicitTypeTags) {
                                    asn1PropertySerializationRules = new Asn1TypeAttribute(
                                        PropertyClass.ContextSpecific,
                                        TagType.Implicit,
                                        UniversalType.Set,
                                        asn1ClassAttribute.Id,
                                        -1);
                                }
                            }
                            else if ( explicitTypeTags ) {
                                // A class without the attribute takes its tag id from
                                // HashCode.GetHashCode applied to its type name.
                                asn1PropertySerializationRules = new Asn1TypeAttribute(
                                    PropertyClass.ContextSpecific,
                                    TagType.Implicit,
                                    UniversalType.Set,
                                    (UInt32)HashCode.GetHashCode(objectType.Name),
                                    -1);
                            }
                            constructedType = true;
                            data = new byte[ms.Length];
                            ms.Position = 0;
                            ms.Read(data, 0, (int)ms.Length);
                        }
                    }
                    else {
                        throw new SerializationException("Cannot serialize unrecognised ASN.1 object type.");
                    }
                    break;
            }
            // Null content means the value had no encoding, so no field is emitted.
            if (data == null) {
                return;
            }
            if (asn1PropertySerializationRules != null) {
                // Non-universal classes write the class and id as the tag; a negative id cannot be
                // written and throws.
                if (asn1PropertySerializationRules.Asn1Class != PropertyClass.Universal) {
                    if (asn1PropertySerializationRules.Id < 0) {
                        throw new SerializationException("No specified ASN.1 Tag ID in non universal class.");
                    }
                    Asn1DerStreamReadWriter.WriteAsn1TypeBytesToStream(serializationStream, asn1PropertySerializationRules.Asn1Class, false, asn1PropertySerializationRules.Id);
                    // Explicit tagging adds an inner header. The outer length counts the inner
                    // type byte and a one-byte inner length, hence data.Length + 2, and the inner
                    // length is written below.
                    if (asn1PropertySerializationRules.Tag == TagType.Explicit) {
                        Asn1DerStreamReadWriter.WriteAsn1LengthBytesToStream(serializationStream, data.Length + 2);
                        Asn1DerStreamReadWriter.WriteAsn1UniversalTypeBytesToStream(serializationStream, constructedType, asn1PropertySerializationRules.Asn1PropertyType);
                    }
                }
                else {
                    // Universal-class rules write the type chosen above as the tag.
                    Asn1DerStreamReadWriter.WriteAsn1UniversalTypeBytesToStream(serializationStream, constructedType, type);
                }
            }
            else {
                Asn1DerStreamReadWriter.WriteAsn1UniversalTypeBytesToStream(serializationStream, constructedType, type);
            }
            Asn1DerStreamReadWriter.WriteAsn1LengthBytesToStream(serializationStream, data.Length);
            serializationStream.Write(data, 0, data.Length);
        }

        public StreamingContext Context { get; set; }

        public SerializationBinder Binder { get; set; }

        public ISurrogateSelector SurrogateSelector { get; set; }

		#endregion
		#region Implementation of interfaces
		/// <summary>
		/// Needs a root type or a type-hash lookup to resolve the first tag; an unknown tag throws
		/// here.
		/// </summary>
		public Object Deserialize(Stream serializationStream)
        {
            if (specifiedType == null && typeHashLookup == null) {
                throw new SerializationException("No type or type list specified in Asn1DerFormatter constructor.");
            }
            return deserialize(serializationStream, specifiedType, null, true);
        }

        /// <summary>
        /// Returns null when no type source is set, and reads with throwException false, so an
        /// unknown top-level tag gives null.
        /// </summary>
        public Object TryDeserialize(Stream serializationStream)
        {
            if (specifiedType == null && typeHashLookup == null) {
                return null;}
            return deserialize(serializationStream, specifiedType, null, false);
        }

        public void Serialize(Stream serializationStream, Object graph)
        {
            Serialize(serializationStream, graph, null);
        }
		#endregion

		#region Nested classes

		/// <summary>
		/// A read-only view of the next length bytes of the wrapped stream, starting at that
		/// stream's position when the view is created. Position and Length are relative to that
		/// start. The view shares its position with the wrapped stream, so reading through it moves
		/// the parent past the field.
		/// </summary>
		private class VirtualMemoryStream : Stream
		{
            private readonly Stream stream;
            private readonly int startPosition;
            private readonly int length;

		    public VirtualMemoryStream(Stream stream, int length) {
		        this.stream = stream;
		        this.startPosition = (int)stream.Position;
		        this.length = length;
		    }

        /// <summary>
        /// Writes are ignored, in line with CanWrite returning false.
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count)
            {
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                // Reads go straight to the wrapped stream; the loops above stop by comparing
                // Position with Length.
                return stream.Read(buffer, offset, count);
            }

            public override void SetLength(long value) {
            }

            /// <summary>
            /// Begin and End are translated to absolute offsets from the window's start and end,
            /// and the result is made relative again; with start 10, an End seek with offset 0
            /// moves the parent to 10 + length and returns length.
            /// </summary>
            public override long Seek(long offset, SeekOrigin origin)
            {
                long seek = 0;
                switch (origin) {
                    case SeekOrigin.Begin:
                        seek = stream.Seek(offset + startPosition, origin);
                        break;
                    case SeekOrigin.Current:
                        seek = stream.Seek(offset, origin);
                        break;
                    case SeekOrigin.End:
                        seek = stream.Seek(startPosition + length + offset, SeekOrigin.Begin);
                        break;
                }
                return (seek - startPosition);
            }

            public override void Flush()
            {
                stream.Flush();
            }

            /// <summary>
            /// Setting Position moves the wrapped stream as well; with start 10, setting 3 puts the
            /// parent at 13.
            /// </summary>
            public override long Position {
                get { return (stream.Position - startPosition); }
                set { stream.Position = value + startPosition; }
            }
            public override long Length {
                get { return length; }
            }
            public override bool CanWrite {
                get { return false; }
            }
            public override bool CanRead {
                get { return true; }
            }
            public override bool CanSeek {
                get { return true; }
            }
        }
        #endregion
    }
}
