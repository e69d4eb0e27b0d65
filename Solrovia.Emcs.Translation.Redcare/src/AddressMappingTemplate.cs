/*
 * Describes how panel addresses and TA numbers map to logical addresses, and turns that
 * description into dictionaries for fast lookup. A RedcareAddressMappingTemplate holds a flat list
 * of AddressMappingTemplateEntry objects. The list is normally filled by XML deserialization
 * through the parameterless constructor and the public setters. Each Create method then walks the
 * list once and indexes it by one key. RedcareAddress serves as the key for panel lookups, so its
 * Equals and GetHashCode depend only on the host, scanner and stu numbers. In every table a
 * duplicate key is logged and skipped, so the first entry in list order wins.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Solrovia.Diagnostics;
using OpenSolrovia = Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.Redcare
{
    [Serializable]
    public class RedcareAddressMappingTemplate
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private string templateId;
        /// <summary>
        /// Entries in template order. Every Create method enumerates this list, so it must be set,
        /// by the constructor or the setter, before any of them is called.
        /// </summary>
        private List<AddressMappingTemplateEntry> addressMappingList;

        public RedcareAddressMappingTemplate()
        {
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public RedcareAddressMappingTemplate(string templateId, List<AddressMappingTemplateEntry> addressMappingList)
        {
            this.templateId = templateId;
            this.addressMappingList = addressMappingList;
        }

        public string TemplateId
        {
            get { return this.templateId; }
            set { this.templateId = value; }
        }

        /// <summary>
        /// Used for XML serialization. Better in practice to create a Dictionary 
        /// lookup table for faster lookups and cache it.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Exposed for XML serialization.")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", 
            Justification = "Exposed for XML serialization.")]
        public List<AddressMappingTemplateEntry> AddressMappingList
        {
            get { return this.addressMappingList; }
            set { this.addressMappingList = value; }
        }

        /// <summary>
        /// Indexes every entry by its OpenSolroviaAddress, using that type's own equality. When two
        /// entries share an address, the first is kept and each later one only produces a warning.
        /// For example, entries A, B, C where B repeats A's address give a table holding A and C.
        /// </summary>
        public Dictionary<OpenSolrovia.LogicalAddress, AddressMappingTemplateEntry> 
            CreateOpenSolroviaAddressLookupTable()
        {
            var lookUpTable = new Dictionary<OpenSolrovia.LogicalAddress, AddressMappingTemplateEntry>();
            foreach (AddressMappingTemplateEntry addressEntry in this.addressMappingList)
            {
                OpenSolrovia.LogicalAddress openSolroviaAddress = addressEntry.OpenSolroviaAddress;
                if (lookUpTable.ContainsKey(openSolroviaAddress))
                {
                    if ((log != null) && log.IsWarnEnabled)
                        log.Warn("Duplicate Logical Address found in Address Map Template");
                }
                else
                {
                    lookUpTable.Add(openSolroviaAddress, addressEntry);
                }
            }
            return lookUpTable;
        }

        /// <summary>
        /// Indexes only entries that carry a panel address. Entries built with the int constructor
        /// leave RedcarePanelAddress null and are left out. Keys compare by RedcareAddress.Equals,
        /// so two separate objects with the same three numbers count as a duplicate.
        /// </summary>
        public Dictionary<RedcareAddress, AddressMappingTemplateEntry> CreateRedcareAddressLookupTable()
        {
            var lookUpTable = new Dictionary<RedcareAddress, AddressMappingTemplateEntry>();
            foreach (AddressMappingTemplateEntry addressEntry in this.addressMappingList)
            {
                if (addressEntry.RedcarePanelAddress != null)
                {
                    if (lookUpTable.ContainsKey(addressEntry.RedcarePanelAddress))
                    {
                        if ((log != null) && log.IsWarnEnabled)
                            log.Warn("Duplicate Redcare Address found in Address Map Template");
                    }
                    else
                    {
                        lookUpTable.Add(addressEntry.RedcarePanelAddress, addressEntry);
                    }
                }
            }
            return lookUpTable;
        }

        /// <summary>
        /// Indexes entries by TANumber and skips those where it is null. The first entry with a
        /// given number wins, and later ones are logged and dropped. For example, numbers 5, null,
        /// 5, 7 give key 5 (from the first entry) and key 7.
        /// </summary>
        public Dictionary<int, AddressMappingTemplateEntry> CreateRedcareTAAddressLookupTable()
        {
            var lookUpTable = new Dictionary<int, AddressMappingTemplateEntry>();
            foreach (AddressMappingTemplateEntry addressEntry in this.addressMappingList)
            {
                if (addressEntry.TANumber.HasValue)
                {
                    if (lookUpTable.ContainsKey(addressEntry.TANumber.Value))
                    {
                        if ((log != null) && log.IsWarnEnabled)
                            log.Warn("Duplicate Redcare Address found in Address Map Template");
                    }
                    else
                    {
                        lookUpTable.Add(addressEntry.TANumber.Value, addressEntry);
                    }
                }
            }
            return lookUpTable;
        }
    }

    /// <summary>
    /// One row of the mapping. On the panel side an entry is identified either by
    /// RedcarePanelAddress or by TANumber, depending on which constructor built it. The override
    /// template strings are stored exactly as given.
    /// </summary>
    public class AddressMappingTemplateEntry
    {
        public AddressMappingTemplateEntry()
        {
        }

        /// <summary>
        /// Leaves TANumber null, so this entry appears in the panel-address table but not in the TA
        /// table.
        /// </summary>
        public AddressMappingTemplateEntry(RedcareAddress redcarePanelAddress, OpenSolrovia.LogicalAddress openSolroviaAddress,
            string redcareOverrideTemplate, string openSolroviaOverrideTemplate)
        {
            this.RedcarePanelAddress = redcarePanelAddress;
            this.OpenSolroviaAddress = openSolroviaAddress;
            this.RedcareOverrideTemplate = redcareOverrideTemplate;
            this.OpenSolroviaOverrideTemplate = openSolroviaOverrideTemplate;
        }

        /// <summary>
        /// Leaves RedcarePanelAddress null, so this entry appears only in the TA table and never in
        /// the panel-address table.
        /// </summary>
        public AddressMappingTemplateEntry(int taNumber, OpenSolrovia.LogicalAddress openSolroviaAddress,
            string redcareOverrideTemplate, string openSolroviaOverrideTemplate)
        {
            this.TANumber = taNumber;
            this.OpenSolroviaAddress = openSolroviaAddress;
            this.RedcareOverrideTemplate = redcareOverrideTemplate;
            this.OpenSolroviaOverrideTemplate = openSolroviaOverrideTemplate;
        }

        public RedcareAddress RedcarePanelAddress { get; set; }
        public int? TANumber { get; set; }
        public OpenSolrovia.LogicalAddress OpenSolroviaAddress { get; set; }
        public string RedcareOverrideTemplate { get; set; }
        public string OpenSolroviaOverrideTemplate { get; set; }
    }

    /// <summary>
    /// Three-part panel address with value equality, usable as a dictionary key. Its text form is
    /// nine digits: two for host, three for scanner and four for stu number.
    /// </summary>
    public class RedcareAddress
    {
        private int hostNumber;
        private int scannerNumber;
        private int stuNumber;

        public RedcareAddress()
        {
        }

        public RedcareAddress(int hostNumber, int scannerNumber, int stuNumber)
        {
            this.hostNumber = hostNumber;
            this.scannerNumber = scannerNumber;
            this.stuNumber = stuNumber;
        }

        /// <summary>
        /// Parses the nine-digit text form by fixed positions: characters 0-1 are host, 2-4 scanner
        /// and 5-8 stu. For example "010020345" gives host 1, scanner 2 and stu 345. A string of
        /// any other length leaves all three numbers at zero. A slice that int.Parse cannot read as
        /// a number throws a FormatException.
        /// </summary>
        public RedcareAddress(string redcareId)
        {
            if (redcareId.Length == 9)
            {
                this.hostNumber = int.Parse(redcareId.Substring(0, 2), System.Globalization.CultureInfo.InvariantCulture);
                this.scannerNumber = int.Parse(redcareId.Substring(2, 3), System.Globalization.CultureInfo.InvariantCulture);
                this.stuNumber = int.Parse(redcareId.Substring(5, 4), System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Changing these after the address has been added as a dictionary key changes its hash,
        /// and that table then no longer finds it.
        /// </summary>
        public int HostNumber { get { return this.hostNumber; } set { this.hostNumber = value; } }
        public int ScannerNumber { get { return this.scannerNumber; } set { this.scannerNumber = value; } }
        public int StuNumber { get { return this.stuNumber; } set { this.stuNumber = value; } }
        
        /// <summary>
        /// Hashes the same zero-padded string that ToString produces, so equal addresses always
        /// hash alike. For example, (1, 2, 345) hashes "010020345".
        /// </summary>
        public override int GetHashCode()
        {
            return string.Format("{0:00}{1:000}{2:0000}", this.hostNumber, this.scannerNumber, this.stuNumber).GetHashCode();
        }

        /// <summary>
        /// Equal only to another RedcareAddress with the same host, scanner and stu numbers. Null
        /// or any other type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var redcareAddress = obj as RedcareAddress;
            if (redcareAddress == null)
            {
                return false;
            }
            else if ((redcareAddress.hostNumber == this.hostNumber) && (redcareAddress.scannerNumber == this.scannerNumber) &&
                (redcareAddress.stuNumber == this.stuNumber))
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Zero-pads the parts to 2, 3 and 4 digits, the layout the string constructor reads back.
        /// Parse(x.ToString()) therefore restores x as long as each number fits its width.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0:00}{1:000}{2:0000}", this.hostNumber, this.scannerNumber, this.stuNumber);
        }

        public static RedcareAddress Parse(string address)
        {
            return new RedcareAddress(address);
        }

        /// <summary>
        /// Returns a new address instead of changing the operand. address++ rebinds the variable,
        /// and other references keep the old value.
        /// </summary>
        public static RedcareAddress operator ++(RedcareAddress address)
        {
            return RedcareAddress.Increment(address);
        }

        /// <summary>
        /// Copies host and scanner and adds one to the stu number only. For example, 010020345
        /// becomes 010020346.
        /// </summary>
        public static RedcareAddress Increment(RedcareAddress address)
        {
            return new RedcareAddress(address.HostNumber, address.ScannerNumber, address.StuNumber + 1);
        }
    }
}
