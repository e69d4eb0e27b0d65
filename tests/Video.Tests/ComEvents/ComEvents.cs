using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Video.Tests
{
    static class ComEvents
    {
        // The event provider named by the interface's ComEventInterface attribute, made over the
        // source as the runtime makes it for a COM object.
        public static T Provider<T>(object source)
        {
            var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(ComEventInterfaceAttribute));
            return (T)Activator.CreateInstance(attribute.EventProvider,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { source }, null);
        }
    }
}
