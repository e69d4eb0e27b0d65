/*
 * Data contracts for a JSON format description: a named format with a static flag and a list of
 * fields, each with a name, length, type, default value, manual-input flag and identifier flag.
 * The DataMember names fix the JSON keys, so renaming the C# properties does not change the
 * mapping.
 */
using System.Collections.Generic;using System.Runtime.Serialization;
namespace DataWriterLib.Chip
{
    [System.Serializable]
    [DataContract]
    public class FormatFieldJSON
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "len")]
        public long Length { get; set; }

        [DataMember(Name = "type")]
        public string Type { get; set; }
        
        [DataMember(Name = "default_value")]
        public string DefaultValue { get; set; }

        [DataMember(Name = "manual_input")]
        public bool ManualInput { get; set; }

        [DataMember(Name = "is_identifier")]
        public bool isIdentifier { get; set; }
    }

    [System.Serializable]
    [DataContract]
    public class FormatJSON
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "is_static")]
        public bool isStatic { get; set; }

        [DataMember(Name = "fields")]
        public FormatFieldJSON[] Fields { get; set; }
    }
}
