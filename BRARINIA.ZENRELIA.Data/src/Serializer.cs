/*
 * Defines the exceptions raised for unrecognized document versions and the base serializer
 * factory. Every constructor call overwrites the static Instance, so Instance refers to the most
 * recently created factory, for example a G3SerializerFactory, and it is null until one exists.
 * The base methods return null or false, and subclasses override them.
 */
using System;
using System.IO;

namespace BRARINIA.ZENRELIA.Data
{
    public class FileVersionException : ApplicationException
    {
        /// <summary>
        /// This is set only by the string constructor. The parameterless constructor leaves it
        /// null.
        /// </summary>
        public string DocumentVersionString { get; private set; }

        public FileVersionException() : base(BRARINIA.ZENRELIA.Resources.UnknownFileVersion) { }

        public FileVersionException(string DocumentVersion) : base(BRARINIA.ZENRELIA.Resources.UnknownFileVersion)
        {
            DocumentVersionString = DocumentVersion;
        }
    }

    public class FileVersionException128 : ApplicationException
    {
        public FileVersionException128() : base(BRARINIA.ZENRELIA.Resources.UnknownFileVersion128) { }
    }

    public class SerializerFactory
    {
        private static SerializerFactory _Instance = null;

        public static SerializerFactory Instance
        {
            get { return _Instance; }
        }

        public SerializerFactory()
        {
            // Creating a second factory silently replaces the first as Instance.
            _Instance = this;
        }

        public virtual IDocumentSerializer CreateSerializer(Stream S) { return null; }
        public virtual IDocumentSerializer CreateSerializer(string version) { return null; }
        public virtual IDocumentSerializer CreateSerializerLatestVersion() { return null; }
        public virtual bool CheckIfDocumentNeedUpgrade(string Path, ref string Version) { return false; }
    }

}
