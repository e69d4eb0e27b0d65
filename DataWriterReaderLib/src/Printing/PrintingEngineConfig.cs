using System;

namespace DataWriterReaderLib.Printing
{
    /// <summary>
    /// How a task prints: a fixed template, or the template named by a record field, or one asked at run time
    /// (offered from the templates of a category).
    /// </summary>
    [Serializable]
    public class PrintingEngineConfig : ICloneable
    {
        public string TemplateName { get; set; }

        public string PrintingEngineField { get; set; }

        public bool AskTemplate { get; set; }

        public string TemplateCategoryFilter { get; set; }

        /// <summary>True when a template can be found: fixed, from a field, or asked.</summary>
        public bool IsConfigured()
        {
            return !string.IsNullOrEmpty(TemplateName?.Trim()) || !string.IsNullOrEmpty(PrintingEngineField?.Trim()) || AskTemplate;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
