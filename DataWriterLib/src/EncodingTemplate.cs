/*
 * Describes a chip encoding template: a tree of chip actions under a root, the key entries it
 * keeps as a key store, and an optional password lock. The Root getter loads the chip object tree
 * from the database on first read when the template has a database identifier. The GetAll methods
 * walk that tree through each action's Actions to collect data fields, action variable names and
 * services. The lock stores a random check value together with its AES encryption under a key
 * derived from LockPassword, and IsTemplateUnlocked re-encrypts with the current password to
 * compare. Clone copies the lock data and a cloned root tree, then re-points every chip object at
 * the copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.ComponentModel.DataAnnotations.Schema;

using DataWriter.DbLayer;
using DataWriter.Crypto;
using DataWriter.Crypto.KeyStore;

using CommonLib;

using DataWriterLib.Chip;
using DataWriterLib.Database;
using DataWriterLib.Properties;
using DataWriterLib.Service;

namespace DataWriterLib
{
    public class EncodingTemplate : DWObject<EncodingTemplate>, IKeyStore
    {
        public EncodingTemplate()
            : base()
        {
            // Type is the chip technology name that CreateKeyEntry uses to look up a plugin.
            Type = "UNKNOWN";
            Name = string.Empty;
            TemplateLocked = false;

            Objects = new List<ChipObject>();
            KeyEntries = new List<KeyEntry>();
            DataTemplates = new List<DataTemplate>();
            Permissions = new List<GroupTemplatePermission>();
        }

        private RootChipAction root;
        /// <summary>
        /// rootLoaded is public and serialized as an XML element, so a deserialized template keeps
        /// its record of whether the tree was already loaded.
        /// </summary>
        [XmlElement]
        public bool rootLoaded = false;
        public List<ChipObject> Objects
        {
            get;
            set;
        }

        public long EncodingCreditCost
        {
            get;
            set;
        }

        [XmlIgnore]
        [IgnoreDataMemberAttribute]
        public virtual List<DataTemplate> DataTemplates
        {
            get; set;
        }

        [XmlIgnore]
        [IgnoreDataMemberAttribute]
        public virtual List<GroupTemplatePermission> Permissions
        {
            get; set;
        }

        public virtual string Type
        {
            get;
            set;
        }

        //file config
        public virtual RootChipAction Root
        {
            // On first read, a template with a positive Identifier loads its chip objects from the
            // database, while any other template is simply marked loaded. LoadChipObjects sets
            // rootLoaded only when root is non-null, so a stored template with a null root retries
            // on every read. The setter leaves rootLoaded alone, so an assigned root can still be
            // replaced by the database version on a later read.
            get
            {
                if (rootLoaded == false)
                {
                    if (this.Identifier > 0) //db config
                    {
                        LoadChipObjects();
                    }
                    else
                    {
                        rootLoaded = true;
                    }
                }
                return root;
            }
            set
            {
                root = value;
            }
        }

        public string Name
        {
            get;
            set;
        }

        public bool LoadKeySettingsFromConfigurationStorage
        {
            get;
            set;
        }

        public int LastServiceReference
        {
            get;
            set;
        }

        public bool TemplateLocked
        {
            get;
            set;
        }

        public string DbConfigurationStorageTypeToLoad
        {
            // This is the persisted form of ConfigurationStorageTypeToLoad as an
            // assembly-qualified name, or empty when no type is set. The setter resolves it with
            // Type.GetType, which yields null for names it cannot resolve.
            get
            {
                if (ConfigurationStorageTypeToLoad != null)
                {
                    return ConfigurationStorageTypeToLoad.AssemblyQualifiedName;
                }
                return string.Empty;
            }
            set
            {
                ConfigurationStorageTypeToLoad = System.Type.GetType(value);
            }
        }


        [XmlIgnore]
        [IgnoreDataMemberAttribute]
        [NotMapped]
        public Type ConfigurationStorageTypeToLoad
        {
            get;
            set;
        }

        /// <summary>
        /// The password is neither mapped nor serialized, so it must be set at run time before
        /// IsTemplateUnlocked can return true for a locked template.
        /// </summary>
        [NotMapped]
        [XmlIgnore]
        [IgnoreDataMemberAttribute]
        public string LockPassword
        {
            get;
            set;
        }

        /// <summary>
        /// UnlockedCheckValue holds the plain random bytes from GenerateNewCheckValue;
        /// LockedCheckValue holds their encryption under the password key.
        /// </summary>
        public byte[] UnlockedCheckValue
        {
            get;
            set;
        }

        public byte[] LockedCheckValue
        {
            get;
            set;
        }

        public virtual List<KeyEntry> KeyEntries { get; set; }
        public virtual SAMUnlock SAM { get; set; }

        

        #region IKeyStore Members

        /// <summary>
        /// Returns null when Type is empty, when no plugin exists for Type, or when the plugin
        /// returns no entry. Otherwise the entry is bound to this template as its key store.
        /// </summary>
        public KeyEntry CreateKeyEntry()
        {
            KeyEntry keyEntry = null;
            if (!string.IsNullOrEmpty(Type))
            {
                ChipFactory chipPlugin = ChipFactory.GetPlugin(Type);
                if (chipPlugin != null)
                {
                    keyEntry = chipPlugin.CreateKeyEntry();
                    if (keyEntry != null)
                    {
                        keyEntry.SetKeyStore(this);
                    }
                }
            }
            return keyEntry;
        }

        #endregion

        /// <summary>
        /// Does nothing unless root is already set, because the current root's Identifier selects
        /// the loaded root. It loads this template's chip objects as a flat list. Each object
        /// without children is linked to the objects whose Parent_Identifier equals its Identifier,
        /// ordered by Priority. root is then swapped for the loaded object with the same
        /// Identifier, which becomes null if that object is missing or is not a RootChipAction.
        /// </summary>
        public void LoadChipObjects()
        {
            if (root != null)
            {
                IChipObjectQueryDb chipObjectQuery = DbLayerQueryFactory.GetInstance(this).CreateChipObjectQueryDb();
                Objects = chipObjectQuery.GetChipObjects(this.Identifier);
                foreach (ChipObject chipObj in Objects)
                {
                    if (chipObj.Childrens.Count == 0)
                    {
                        chipObj.Childrens.AddRange(
                            from o in Objects
                            where o.Parent_Identifier == chipObj.Identifier
                            orderby o.Priority
                            select o
                        );
                    }
                }
                root = Objects.FirstOrDefault((ChipObject o) => o.Identifier == root.Identifier) as RootChipAction;

                rootLoaded = true;
            }
        }

        /// <summary>
        /// An unlocked template always returns true, and a locked one without a password returns
        /// false. Otherwise UnlockedCheckValue is encrypted with the key derived from the current
        /// password and compared byte by byte with LockedCheckValue. A different password yields a
        /// different key and so different bytes.
        /// </summary>
        public bool IsTemplateUnlocked()
        {
            bool unlocked = false;
            if (TemplateLocked)
            {
                if (!string.IsNullOrEmpty(this.LockPassword))
                {
                    byte[] encrypted = Encrypt(UnlockedCheckValue);
                    unlocked = LockedCheckValue.Length == encrypted.Length && LockedCheckValue.SequenceEqual(encrypted);
                }
            }
            else
            {
                unlocked = true;
            }
            return unlocked;
        }

        /// <summary>
        /// Produces 16 random bytes from the cryptographic RNG. Call it before SetLockedCheckValue
        /// so that the locked value encrypts the new bytes.
        /// </summary>
        public void GenerateNewCheckValue()
        {
            RNGCryptoServiceProvider rngCryptoServiceProvider = new RNGCryptoServiceProvider();
            byte[] data = new byte[16];
            rngCryptoServiceProvider.GetBytes(data);
            UnlockedCheckValue = data;
        }

        /// <summary>
        /// With no password set, LockedCheckValue keeps its previous value. The expected order is
        /// GenerateNewCheckValue, then setting LockPassword, then this method.
        /// </summary>
        public void SetLockedCheckValue()
        {
            if (!string.IsNullOrEmpty(this.LockPassword))
            {
                LockedCheckValue = Encrypt(UnlockedCheckValue);
            }
        }

        /// <summary>
        /// The AES-128 key is the first 16 of the 20 SHA-1 bytes of the password, encoded with the
        /// system default encoding. The same non-ASCII password can therefore give different keys
        /// under different default code pages.
        /// </summary>
        public byte[] GetKeyFromPassword()
        {
            SHA1 hasher = SHA1.Create();
            byte[] hash = hasher.ComputeHash(Encoding.Default.GetBytes(LockPassword));
            byte[] keyAES = new byte[16];
            Array.Copy(hash, keyAES, 16);

            return keyAES;
        }

        /// <summary>
        /// Returns the hex form of the key from GetKeyFromPassword, or an empty string when the
        /// password is null or whitespace.
        /// </summary>
        public string GetKeyStringFromPassword()
        {
            string stringifiedKey = string.Empty;
            if (!string.IsNullOrWhiteSpace(LockPassword))
            {
                using (SHA256Managed hasher = new SHA256Managed())
                {
                    byte[] reducedPassword = hasher.ComputeHash(Encoding.Default.GetBytes(LockPassword));
                    stringifiedKey = ByteArrayToString.ByteArrayToHexString(GetKeyFromPassword());
                }
            }
            return stringifiedKey;
        }

        /// <summary>
        /// AES-128 in CBC mode with zero padding. A 16-byte check value fills exactly one block, so
        /// it encrypts to 16 bytes.
        /// </summary>
        protected SymmetricEncryptionCryptoOperation GetCryptoOperation()
        {
            AESCryptoOperation aes = new AESCryptoOperation();
            aes.KeySize = 128;
            aes.Key = GetKeyFromPassword();
            aes.CipherMode = CipherMode.CBC;
            aes.PaddingMode = PaddingMode.Zeros;

            return aes;
        }

        /// <summary>
        /// IsTemplateUnlocked compares two results of this method, so it relies on the same key and
        /// input producing the same output.
        /// </summary>
        protected byte[] Encrypt(byte[] data)
        {
            var cryptoOp = GetCryptoOperation();
            cryptoOp.Action = CryptoAction.Encrypt;
            return cryptoOp.Compute(data, null);
        }

        /// <summary>
        /// Uses the same key settings as Encrypt; with zero padding, trailing zero bytes of the
        /// plaintext cannot be told apart from padding.
        /// </summary>
        protected byte[] Decrypt(byte[] encdata)
        {
            var cryptoOp = GetCryptoOperation();
            cryptoOp.Action = CryptoAction.Decrypt;
            return cryptoOp.Compute(encdata, null);
        }

        public override object Clone()
        {
            EncodingTemplate template = new EncodingTemplate();
            this.Clone(template);
            return template;
        }

        /// <summary>
        /// The check value arrays are assigned by reference, while SAM and the root tree go through
        /// Clone. Reading Root here can trigger a database load on the source.
        /// ChangeChipObjectOwner then moves every cloned chip object to the copy. Name, KeyEntries
        /// and Objects are not carried over.
        /// </summary>
        public override void Clone(object copy)
        {
            EncodingTemplate template = copy as EncodingTemplate;

            template.TemplateLocked = this.TemplateLocked;
            template.UnlockedCheckValue = UnlockedCheckValue;
            template.LockedCheckValue = LockedCheckValue;
            template.LockPassword = LockPassword;
            template.Type = this.Type;
            template.SAM = (SAM != null) ? (SAM.Clone() as SAMUnlock) : null;
            template.Root = Root.Clone() as RootChipAction;

            ChangeChipObjectOwner(template.Root, template);
            template.Root.Template = template;
        }

        /// <summary>
        /// Recurses through Childrens and sets Template on the action and every descendant. A null
        /// template resets Template_Identifier to 0 and leaves DB contexts as they were. Otherwise
        /// the DB context of the action, and of each data field of its service, is moved to the
        /// template.
        /// </summary>
        public static void ChangeChipObjectOwner(ChipObject action, EncodingTemplate template)
        {
            action.Template = template;

            if (template == null) action.Template_Identifier = 0;
            else
            {
                if (action.DbLayer != null)
                {
                    action.DbLayer.SetContext<EncodingTemplate>(template);
                }
                if (action is IServiceOnAction)
                {
                    IServiceOnAction serviceOnAction = action as IServiceOnAction;
                    if (serviceOnAction.ChipService != null)
                    {
                        foreach (EncodingTemplateField field in serviceOnAction.ChipService.DataFields)
                        {
                            if (field.DbLayer != null)
                            {
                                field.DbLayer.SetContext<EncodingTemplate>(template);
                            }
                        }
                    }
                }
            }

            foreach (ChipObject child in action.Childrens)
            {
                ChangeChipObjectOwner(child, template);
            }
        }

        public override string ToString()
        {
            return Name;
        }

        #region Gestion des donnees issues des actions

        //Recupere tous les champs d'applications dans les éléments d'actions
        public List<EncodingTemplateField> GetAllDataFields()
        {
            List<EncodingTemplateField> allDataFields = new List<EncodingTemplateField>();
            GetAllDataFields(allDataFields, Root);
            return allDataFields;
        }

        /// <summary>
        /// A pre-order walk: a parent's fields come before its children's. It follows Actions
        /// rather than the Childrens list that ChangeChipObjectOwner uses.
        /// </summary>
        protected void GetAllDataFields(List<EncodingTemplateField> fields, ChipAction action)
        {
            if (action != null)
            {
                IServiceOnAction hasService = action as IServiceOnAction;
                if (hasService != null && hasService.ChipService != null)
                {
                    fields.AddRange(hasService.ChipService.DataFields);
                }
                foreach (ChipAction child in action.Actions)
                {
                    GetAllDataFields(fields, child);
                }
            }
        }

        //Recupere tous les noms de variables d'actions
        public List<string> GetAllActionFields()
        {
            List<string> allActionFields = new List<string>();
            GetAllActionFields(allActionFields, Root);
            return allActionFields;
        }

        /// <summary>
        /// Actions without variables add nothing; GetActionFields must return a list, not null.
        /// </summary>
        protected void GetAllActionFields(List<string> fields, ChipAction action)
        {
            if (action != null)
            {
                List<string> actionFields = action.GetActionFields();
                if (actionFields.Count > 0)
                {
                    fields.AddRange(actionFields);
                }
                foreach (ChipAction child in action.Actions)
                {
                    GetAllActionFields(fields, child);
                }
            }
        }

        //Recupere tous les services
        public List<ChipService> GetAllServices(string typeFilter = "")
        {
            List<ChipService> allServices = new List<ChipService>();
            GetAllServices(allServices, Root, typeFilter);
            return allServices;
        }

        /// <summary>
        /// Keys are each service's ToString text, and Dictionary.Add throws ArgumentException when
        /// two services produce the same text.
        /// </summary>
        public IDictionary<string, string[]> GetAllServicesFields(string typeFilter = "")
        {
            Dictionary<string, string[]> servicesDict = new Dictionary<string, string[]>();
            List<ChipService> allServices = GetAllServices(typeFilter);
            foreach (ChipService service in allServices)
            {
                List<string> serviceFields = new List<string>();
                foreach (EncodingTemplateField field in service.DataFields)
                {
                    serviceFields.Add(field.Name);
                }
                servicesDict.Add(service.ToString(), serviceFields.ToArray());
            }
            return servicesDict;
        }

        /// <summary>
        /// An empty filter keeps every service. Otherwise the filter is compared with the service
        /// Name, ignoring case under the current culture, so "abc" matches "ABC".
        /// </summary>
        protected void GetAllServices(List<ChipService> services, ChipAction action, string typeFilter = "")
        {
            if (action != null)
            {
                IServiceOnAction hasService = action as IServiceOnAction;
                if (hasService != null && hasService.ChipService != null)
                {
                    if (String.IsNullOrEmpty(typeFilter) || hasService.ChipService.Name.Equals(typeFilter, StringComparison.CurrentCultureIgnoreCase))
                    {
                        services.Add(hasService.ChipService);
                    }
                }
                foreach (ChipAction child in action.Actions)
                {
                    GetAllServices(services, child, typeFilter);
                }
            }
        }
        #endregion

        /// <summary>
        /// Delegates to each linked data template; CleanTasks below does the same for their tasks.
        /// </summary>
        public void CleanDataTemplates()
        {
            foreach (DataTemplate dataTemplate in DataTemplates)
            {
                dataTemplate.CleanFields();
            }
        }

        public void CleanTasks()
        {
            foreach (DataTemplate dataTemplate in DataTemplates)
            {
                dataTemplate.CleanTasks();
            }
        }

        /// <summary>
        /// Produces one line for the chip type, then one tab-indented line per service in tree
        /// order.
        /// </summary>
        public string GetDescription()
        {
            string description = string.Format("{0}: {1}", Resources.ChipTechnology, Type);
            var services = GetAllServices();
            foreach (var service in services)
            {
                description += Environment.NewLine + string.Format("\t{0}: {1}", Resources.CardService, service); 
            }
            return description;
        }
    }
}
