/*
 * Builds the two member tables that a DER formatter uses for a type, and reads field values for
 * encoding. It takes the runtime-serializable members and keeps only the fields. A field whose
 * Asn1TypeAttribute gives a SequenceOrder other than -1 is keyed by that order. Every other field,
 * including one with no attribute, is keyed by its name. Both methods demand the
 * SerializationFormatter permission before doing any reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace Solrovia.Serialization.Formatters.Asn1
{
	internal class Asn1FieldLookup
		: Asn1MemberLookup
	{
		protected override void BuildLookups(Type type, StreamingContext contextData, out Dictionary<int, Asn1MemberInfo> orderedMemberLookup, out Dictionary<string, Asn1MemberInfo> alphabeticalMemberLookup)
		{
			SecurityPermission seriPerm = new SecurityPermission(SecurityPermissionFlag.SerializationFormatter);
			seriPerm.Demand();

			MemberInfo[] members = FormatterServices.GetSerializableMembers(type, contextData);

			orderedMemberLookup = new Dictionary<int, Asn1MemberInfo>();
			alphabeticalMemberLookup = new Dictionary<string, Asn1MemberInfo>();

			foreach (MemberInfo member in members)
			{
				// Members returned by GetSerializableMembers that are not fields are skipped.
				if (member.MemberType == MemberTypes.Field)
				{
					FieldInfo field = member as FieldInfo;
					Asn1TypeAttribute attrib = GetMemberAsn1Attribute(field, type);
					Asn1FieldInfo memberInfo = new Asn1FieldInfo(field, attrib);
					if (attrib != null && attrib.SequenceOrder != -1)
					{
						// A repeated order number, such as two fields that both declare
						// SequenceOrder 3, throws a SerializationException instead of overwriting
						// the first entry.
						if (orderedMemberLookup.ContainsKey(attrib.SequenceOrder))
							throw new SerializationException("Class already contains a property at ASN.1 sequence position " + attrib.SequenceOrder + ".");
						orderedMemberLookup.Add(attrib.SequenceOrder, memberInfo);
					}
					else
					{
						// Name clashes are rejected the same way for fields that are not ordered.
						if (alphabeticalMemberLookup.ContainsKey(member.Name))
							throw new SerializationException("Class already contains a ASN.1 property with the name" + member.Name + ".");
						alphabeticalMemberLookup.Add(member.Name, memberInfo);
					}
				}
			}
		}


		public override ICollection<object> GetObjectData(object obj, MemberInfo[] members)
		{
			SecurityPermission seriPerm = new SecurityPermission(SecurityPermissionFlag.SerializationFormatter);
			seriPerm.Demand();

			// The values come back in the same order as members, so the caller's member array
			// decides which value sits at each position.
			return FormatterServices.GetObjectData(obj, members);
		}
	}
}
