/*
 * Produces ASN.1 module text for a type by filling in a template. An enum becomes an ENUMERATED
 * block listing each value's name, with its first letter lowered, next to its integer value. A
 * class becomes a SET block listing, in SequenceOrder, the fields that carry Asn1TypeAttribute.
 * Each listed field shows its tag Id, its ASN.1 type, and the summary text read from the XML
 * documentation file beside the assembly. Any other kind of type produces an empty string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Globalization;

namespace Solrovia.Serialization.Formatters.Asn1
{
	public static class SchemaGenerator
	{

		#region Templates
		private const string enumTemplate = @"
--=====================================
-- *** {Type} Enumeration ***
--=====================================

{Type} ::= ENUMERATED {
{Members}
    ...,                                                -- Extensible
}
";

		private const string classTemplate = @"
--=====================================
-- *** {Type} Structure ***
--=====================================

{Type} ::= SET {
{Members}
    ...,                                                -- Extensible
}
";
		#endregion

		private const string indent = "    ";

		/// <summary>
		/// Lowers only the first character, using the current culture, so Active becomes active. An
		/// empty string throws because Substring(0, 1) has no character to take.
		/// </summary>
		private static string changeFirstCharacterToLower(string input)
		{
			string tempString = input.Substring(0, 1);
			string value = input;
			value = value.Remove(0, 1);
			value = value.Insert(0, tempString.ToLower(CultureInfo.CurrentCulture));
			return value;
		}

		/// <summary>
		/// Pads the input with spaces up to the given width. For example, a 10-character string at
		/// column 28 gains 18 spaces. Input already that long or longer is returned unchanged,
		/// which pushes later columns to the right.
		/// </summary>
		private static string addSpacesToColumn(string input, int column)
		{
			string output = input;
			int nSpaces = column - input.Length;
			if (nSpaces > 0)
			{
				for (int i = 0; i < nSpaces; i++)
				{
					output += " ";
				}
			}
			return output;
		}

		private static Asn1TypeAttribute getMemberAsn1Attribute(FieldInfo field)
		{
			return (Asn1TypeAttribute)Attribute.GetCustomAttribute(field, typeof(Asn1TypeAttribute));
		}

		public static string GenerateSchema(Type schemaType)
		{
			string template;
			if (schemaType.IsEnum)
			{
				template = enumTemplate.Replace("{Type}", schemaType.Name);
				string schema = "";
				foreach (object en in Enum.GetValues(schemaType))
				{
					// Unboxing to int works only when the enum's underlying type is int. Any other
					// underlying type makes this cast throw InvalidCastException.
					schema += indent + changeFirstCharacterToLower(en.ToString()) + "(" + (int)en + ")," + Environment.NewLine;
				}
				// TrimEnd removes the trailing newline so the template's own layout follows the
				// last member directly.
				template = template.Replace("{Members}", schema.TrimEnd());
			}
			else if (schemaType.IsClass)
			{
				// The `1 suffix is removed from generic names, so Foo`1 is printed as Foo.
				template = classTemplate.Replace("{Type}", schemaType.Name.Replace("`1", ""));
				string schema = "";
				int sequenceId = 1;
				// The documentation file is expected next to the assembly with an .xml extension.
				// StreamReader throws if that file does not exist.
				string schemaPath = Path.ChangeExtension(schemaType.Assembly.Location, "xml");
				using (StreamReader sr = new StreamReader(schemaPath))
				{
					XmlTextReader r = new XmlTextReader(sr);
					// DTDs are prohibited and no resolver is set, so loading the file fetches no
					// external entities.
					r.DtdProcessing = DtdProcessing.Prohibit;
					r.XmlResolver = null;
					XmlDocument doc = new XmlDocument();
					doc.Load(r);
					var root = doc.DocumentElement;

					// Sorting by SequenceOrder sets the output order. Add throws ArgumentException
					// if two fields share an order number, and also if a class field and a
					// base-class field share one.
					SortedDictionary<int, Asn1TypeAttribute> sortedList = new SortedDictionary<int, Asn1TypeAttribute>();
					Dictionary<int, FieldInfo> attribList = new Dictionary<int, FieldInfo>();

					// Only non-public instance fields are examined, so public fields are never
					// listed.
					foreach (FieldInfo field in schemaType.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
					{
						Asn1TypeAttribute memberInfo = getMemberAsn1Attribute(field);
						if (memberInfo != null)
						{
							sortedList.Add(memberInfo.SequenceOrder, memberInfo);
							attribList.Add(memberInfo.SequenceOrder, field);
						}
					}

					// Fields declared on the immediate base class are added as well. Ancestors
					// further up are not visited.
					if (schemaType.BaseType != null)
					{
						foreach (FieldInfo field in schemaType.BaseType.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
						{
							Asn1TypeAttribute memberInfo = getMemberAsn1Attribute(field);
							if (memberInfo != null)
							{
								sortedList.Add(memberInfo.SequenceOrder, memberInfo);
								attribList.Add(memberInfo.SequenceOrder, field);
							}
						}
					}

					foreach (Asn1TypeAttribute asn in sortedList.Values)
					{
						FieldInfo field = attribList[asn.SequenceOrder];
						// The FullName of a generic type includes its type arguments after a
						// bracket. Cutting at the bracket leaves a name matching the doc-comment
						// id, such as F:Ns.Foo`1.field.
						string memberName = field.DeclaringType.FullName;
						if (memberName.Contains("["))
						{
							memberName = memberName.Remove(memberName.IndexOf('['));
						}
						memberName = memberName + "." + field.Name;
						// A field with no summary in the XML file gets an empty comment after the
						// -- marker.
						var memberNode = root.SelectSingleNode("//member[@name='F:" + memberName + "']/summary");
						string comment = "";
						if (memberNode != null) comment = memberNode.InnerXml.Trim();
						string tType;

						if (asn.Asn1PropertyType == UniversalType.SEQUENCE)
						{
							// A SEQUENCE takes its element type from an array's element type or
							// from a single ICollection<T> argument. If neither is found, it stays
							// UNKNOWN.
							string sequenceOfType = "UNKNOWN";
							if (field.FieldType.IsArray)
							{
								// Type is an array
								sequenceOfType = field.FieldType.GetElementType().Name;
							}
							else
							{
								// If generic types, query for that
								Type interType = field.FieldType.GetInterface("ICollection`1");
								if (interType != null)
								{
									// Get the generic argument types from the collection
									Type[] genericTypes = interType.GetGenericArguments();
									if (genericTypes.Length == 1)
										sequenceOfType = genericTypes[0].Name;
								}
							}
							sequenceOfType = sequenceOfType.Replace("`1", "");
							tType = "SEQUENCE OF " + sequenceOfType;
						}
						else
						{
							// Other types print the UniversalType name in upper case, so
							// VisibleString becomes VISIBLESTRING.
							tType = asn.Asn1PropertyType.ToString().ToUpperInvariant();
						}

						string member = indent + field.Name.ToString();
						// The layout is: the field name padded to column 28, then [Id] and the
						// type padded to column 56, then the comment. For example, a field tagged
						// 2 as BOOLEAN reads "[2] BOOLEAN," starting at column 28.
						member = addSpacesToColumn(member, 28);
						member = member + "[" + asn.Id.ToString() + "] " + tType + ",";
						member = addSpacesToColumn(member, 56);
						member = member + "-- " + comment;
						member += Environment.NewLine;

						schema += member;
						sequenceId++;
					}
				}

				template = template.Replace("{Members}", schema.TrimEnd());
			}
			else
			{
				template = "";
			}
			return template;
		}


	}
}
