/*
 * Base for self-typed persistable objects: each instance obtains its own database layer for T from
 * a factory and registers itself as that layer's owner; subclasses implement cloning.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DataWriter.DbLayer
{
    [Serializable]
    [DataContract]
    public abstract class DWObject<T> : ICloneable where T : DWObject<T>
    {
        /// <summary>
        /// Excluded from binary and XML serialization, so a deserialized copy starts with
        /// identifier 0.
        /// </summary>
        [NonSerialized, XmlIgnore]
        private long _identifier;

        [NonSerialized, XmlIgnore, IgnoreDataMember]
        protected IDbLayer<T> dbLayer;

        public DWObject(DbLayerFactory factory = null)
        {
            // Without a factory argument the global singleton is used; if none has been set, this
            // throws NullReferenceException.
            dbLayer = (factory ?? DbLayerFactory.GetSingletonInstance()).CreateDbLayer<T>();
            dbLayer.SetOwner(this as T);
        }

        public abstract object Clone();

        public abstract void Clone(object copy);

        [XmlIgnore, IgnoreDataMember, NotMapped, Bindable(false), Browsable(false)]
        public IDbLayer<T> DbLayer
        {
            get { return dbLayer; }
            set { dbLayer = value; }
        }

        /// <summary>
        /// ID wird für das Entity Framework verwendet.
        /// </summary>
        [XmlIgnore, Key, Browsable(false), Bindable(false)]
        public long Identifier
        {
            get { return _identifier; }
            set { _identifier = value; }
        }
    }
}
