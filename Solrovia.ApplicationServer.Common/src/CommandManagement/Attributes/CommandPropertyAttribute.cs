/*
 * Marker attribute with no members that can be applied only to properties.
 */
using System;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class CommandPropertyAttribute : Attribute
    {
    }
}
