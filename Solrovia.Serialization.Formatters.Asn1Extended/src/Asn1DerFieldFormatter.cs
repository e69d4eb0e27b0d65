/*
 * Sets up an Asn1DerFormatter that is given a new Asn1FieldLookup and null as its third argument.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Solrovia.Serialization.Formatters.Asn1
{
	public class Asn1DerFieldFormatter
		: Asn1DerFormatter
	{
		public Asn1DerFieldFormatter(Type type, StreamingContext context)
			: base(type, new Asn1FieldLookup(), null, context)
		{
		}
	}
}
