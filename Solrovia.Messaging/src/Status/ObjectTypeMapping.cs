/*
 * Builds two reflection lookups over message classes, once and on first use. The first maps an
 * object type to the event enum type and to the message classes that report that object type. The
 * second maps each message class to its own public instance properties. Every public method calls
 * initialize before reading, so the lookups are filled under a lock before any query and are only
 * read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Solrovia.Messaging.Contracts;

namespace Solrovia.Messaging.Status
{
    /// <summary>
    /// Maps object type to message type.
    /// </summary>
    public static class ObjectTypeMapping
    {
        /// <summary>
        /// Keyed by the value a message class returns from its ObjectType property; the first class
        /// found for a type decides the entry's enum type.
        /// </summary>
        private static readonly Dictionary<OpenAlveVikType, ObjectTypeMappingEntry> mappingLookup =
            new Dictionary<OpenAlveVikType, ObjectTypeMappingEntry>();

        /// <summary>
        /// Keyed by the concrete message class; each value holds that class's declared properties
        /// by name.
        /// </summary>
        private static readonly Dictionary<Type, MessageEntry> messageLookup =
            new Dictionary<Type, MessageEntry>();

        /// <summary>
        /// Volatile, so a thread that reads true also sees the filled dictionaries; it is set only
        /// after buildMappingLookup returns.
        /// </summary>
        private static volatile bool initialized;

        /// <summary>
        /// Constructs a dictionary of attributes of OpenMessageType in
        /// a given message.
        /// </summary>
        /// <param name="eventMessage"></param>
        /// <returns></returns>
        public static IDictionary<string, object> GetProperties(EventMessage eventMessage)
        {
            initialize();

            MessageEntry message;
            var result = new Dictionary<string, object>();

            if (messageLookup.TryGetValue(eventMessage.GetType(), out message))
            {

            }
            return result;
        }

        /// <summary>
        /// Get Property types from known messages.
        /// </summary>
        /// <returns></returns>
        public static IDictionary<string, Type> GetMessagePropertyTypes()
        {
            initialize();
            var result = new Dictionary<string, Type>();

            // A property name used by more than one message class keeps the type from whichever
            // class is enumerated last.
            foreach (var entry in messageLookup.Values)
            {
                foreach (var property in entry.PropertyList.Values)
                {
                    result[property.Name] = property.PropertyType;
                }
            }

            return result;
        }

        /// <summary>
        /// Get the ObjectType enum (or enum derived type) from the OpenAlveVikType
        /// </summary>
        /// <param name="objectType"></param>
        /// <returns></returns>
        public static Type GetObjectEnum(OpenAlveVikType objectType)
        {
            initialize();

            ObjectTypeMappingEntry entry = null;
            mappingLookup.TryGetValue(objectType, out entry);
            // An object type that no message class reported gives null.
            if (entry == null) return null;
            return entry.ObjectEnum;
        }

        public static ICollection<Type> GetMessageClasses(OpenAlveVikType objectType)
        {
            initialize();

            ObjectTypeMappingEntry entry = null;
            mappingLookup.TryGetValue(objectType, out entry);
            if (entry == null) return null;
            // Returns the entry's own list, so changes a caller makes to it change the lookup.
            return entry.MessageClasses;
        }

        private static void initialize()
        {
            if(!initialized)
            {
                lock (mappingLookup)
                {
                    // Checked again inside the lock, so two threads that both pass the first check
                    // build the lookups only once.
                    if(!initialized)
                    {
                        buildMappingLookup();
                        initialized = true;
                    }
                }
            }
        }

        private sealed class ObjectTypeMappingEntry
        {
            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public OpenAlveVikType ObjectType { get; set; }
            public Type ObjectEnum { get; set; }
            public readonly List<Type> MessageClasses = new List<Type>();
        }

        private sealed class MessageEntry
        {
            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public Type MessageClass { get; set; }
            public readonly Dictionary<string, PropertyInfo> PropertyList = new Dictionary<string, PropertyInfo>();
        }

        /// <summary>
        /// Build the dictionary map.
        /// </summary>
        private static void buildMappingLookup()
        {
            // The method is called from initialize in this class, so the scanned types are those
            // of the assembly that GetCallingAssembly reports for that caller.
            var assembly = Assembly.GetCallingAssembly();
            Type[] types = assembly.GetTypes();

            foreach (var type in types)
            {
                if (!type.IsAbstract && type.IsClass)
                {
                    var objectTypeadditional = type.GetProperty("ObjectType");
                    var eventType = type.GetProperty("EventType");
                    // A class counts as a message class only if it has public properties named
                    // both ObjectType and EventType.
                    if (objectTypeadditional != null && eventType != null)
                    {
                        // The object type is read from a new instance, so each such class needs a
                        // public parameterless constructor, and the value used is whatever that
                        // constructor leaves in ObjectType.
                        var messageObject = Activator.CreateInstance(type);
                        var objectType = (OpenAlveVikType) objectTypeadditional.GetValue(messageObject, new object[0]);

                        if (!mappingLookup.ContainsKey(objectType))
                        {
                            // ObjectEnum is the declared type of the EventType property, not its
                            // value.
                            var mappingEntry = new ObjectTypeMappingEntry { ObjectType = objectType, ObjectEnum = eventType.PropertyType };
                            mappingLookup.Add(objectType, mappingEntry);
                        }
                        mappingLookup[objectType].MessageClasses.Add(type);

                        var messageEntry = new MessageEntry {MessageClass = type};
                        // DeclaredOnly leaves out properties inherited from base message classes.
                        var properties = type.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty | BindingFlags.GetProperty );
                        foreach (var property in properties)
                        {
                            var propertyName = property.Name;
                            messageEntry.PropertyList.Add(propertyName, property);
                        }
                        messageLookup.Add(type, messageEntry);
                    }
                }
            }
        }
    }
}
