namespace Solrovia.Messaging
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.Serialization;

    using Solrovia.Emcs.MessageBus;
    using Solrovia.Events.EventsCommon;
    using Solrovia.Messaging.Contracts;
    using Solrovia.Serialization.Formatters.Asn1;

    /// <summary>
    ///     Defines the MessageSerializerFactory class.
    /// </summary>
    public static class MessageSerializerFactory
    {
        private static readonly HashTypeLookup typeLookup;

        /// <summary>
        /// Shared non-typed Asn1DerFormatter.
        /// </summary>
        private static volatile Asn1DerFormatter nonTypedAsn1DerFormatter;

        private static readonly object formatterLock;

        /// <summary>
        /// Runs before any member is used, so typeLookup and formatterLock exist before the first
        /// formatter is built.
        /// </summary>
        static MessageSerializerFactory()
        {
            // load all the related library type defines in a generic hash table which can be passed to the serializer lib.
            var listOfAssembliesToByPassTypeDicoveryCrashIssue = new List<Assembly>();

            // The types are referenced directly to avoid introducing another dependency in this library
            listOfAssembliesToByPassTypeDicoveryCrashIssue.Add(typeof(NotifyPayload).Assembly);
            listOfAssembliesToByPassTypeDicoveryCrashIssue.Add(typeof(EventMessage).Assembly);
            listOfAssembliesToByPassTypeDicoveryCrashIssue.Add(typeof(SystemMessageBase).Assembly);
            listOfAssembliesToByPassTypeDicoveryCrashIssue.Add(typeof(NodeStateEvent).Assembly);
            listOfAssembliesToByPassTypeDicoveryCrashIssue.Add(typeof(Solrovia.Commands.CommandsCommon.Acknowledgement).Assembly);
            // Core.Contracts dll
            listOfAssembliesToByPassTypeDicoveryCrashIssue.Add(typeof(Solrovia.Core.Contracts.MessageBase).Assembly);

            typeLookup = new HashTypeLookup(listOfAssembliesToByPassTypeDicoveryCrashIssue);
            formatterLock = new object();
        }

        /// <summary>
        ///     Gets the shared non-typed serializer.
        /// </summary>
        /// <returns>
        /// </returns>
        public static Asn1DerFormatter CreateSerializer()
        {
            createAsn1DerFormatter();
            return nonTypedAsn1DerFormatter;
        }

        /// <summary>
        ///     Gets the shared non-typed deserializer.
        /// </summary>
        /// <returns>
        /// </returns>
        public static Asn1DerFormatter CreateDeserializer()
        {
            createAsn1DerFormatter();
            return nonTypedAsn1DerFormatter;
        }

        /// <summary>
        /// Returns a new typed formatter on every call; it is not cached or shared.
        /// </summary>
        public static Asn1DerFormatter CreateDeserializer(Type type)
        {
            return new Asn1DerFormatter(type, true, typeLookup, new StreamingContext());
        }

        private static void createAsn1DerFormatter()
        {
            // Double-checked locking. The field is volatile, so a thread that skips the lock still
            // sees a fully built formatter. The inner check stops two threads from each creating
            // one.
            if (nonTypedAsn1DerFormatter == null)
            {
                lock (formatterLock)
                {
                    if (nonTypedAsn1DerFormatter == null)
                    {
                        nonTypedAsn1DerFormatter =
                            new Asn1DerFormatter(
                                typeLookup,
                                true,
                                new StreamingContext());
                    }
                }
            }
        }
    }
}
