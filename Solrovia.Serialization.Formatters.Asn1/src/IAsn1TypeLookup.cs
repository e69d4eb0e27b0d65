using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace Solrovia.Serialization.Formatters.Asn1
{
    /// <summary>
    /// Tells the formatter which members of a type it encodes, in what order, and reads their values.
    /// </summary>
    public interface IAsn1TypeLookup
    {
        Asn1MemberInfo[] GetOrderedMemberList(Type type, StreamingContext context);

        ICollection<object> GetObjectData(object obj, MemberInfo[] members);
    }
}
