using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using DataWriter.DbLayer;
using DataWriterReaderLib;

namespace DataWriter.Crypto.KeyStore
{
    /// <summary>
    /// Holder of chip keys (an encoding template): its entries, and new entries of the chip type it encodes.
    /// </summary>
    public interface IKeyStore
    {
        List<KeyEntry> KeyEntries { get; set; }

        KeyEntry CreateKeyEntry();
    }

    /// <summary>
    /// A chip key kept in a key store. The chip plugin of the store's chip type makes the entries and knows the
    /// form of the key value.
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class KeyEntry : DWObject<KeyEntry>
    {
        [DataMember]
        public string Name { get; set; }

        [XmlIgnore, IgnoreDataMember, NotMapped]
        public IKeyStore KeyStore { get; private set; }

        public void SetKeyStore(IKeyStore keyStore)
        {
            KeyStore = keyStore;
        }

        /// <summary>The key value as the chip plugin and the reader use it.</summary>
        public abstract object GetValue();

        public override void Clone(object copy)
        {
            KeyEntry entry = (KeyEntry)copy;
            entry.Name = Name;
            entry.KeyStore = KeyStore;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Editor of a key entry.
    /// </summary>
    public class KeyEntryControl : PluginControl<KeyEntry>
    {
    }

    /// <summary>
    /// Key that unlocks the reader's SAM for a template: key slot, version and key.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SAMUnlock : ICloneable
    {
        [DataMember]
        public int KeySlot { get; set; }

        [DataMember]
        public int KeyVersion { get; set; }

        [DataMember]
        public KeyEntry Key { get; set; }

        public object Clone()
        {
            return new SAMUnlock
            {
                KeySlot = KeySlot,
                KeyVersion = KeyVersion,
                Key = Key != null ? Key.Clone() as KeyEntry : null
            };
        }
    }
}
