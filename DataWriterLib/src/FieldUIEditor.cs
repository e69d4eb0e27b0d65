using System.Collections.Generic;

namespace DataWriterLib
{
    /// <summary>
    /// A way to show and enter a record field (a data template field's UIEditor names one).
    /// </summary>
    public class FieldUIEditor
    {
        public FieldUIEditor(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; private set; }
        public string Description { get; private set; }

        public static IEnumerable<FieldUIEditor> GetAllEditors()
        {
            return new[]
            {
                new FieldUIEditor("Default", "Text box for the field's type."),
                new FieldUIEditor("Hexadecimal", "Bytes as hexadecimal text."),
                new FieldUIEditor("Password", "Hidden text."),
                new FieldUIEditor("Date", "Date picker."),
                new FieldUIEditor("Picture", "Image from a file.")
            };
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
