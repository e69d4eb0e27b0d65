/*
 * Base for named fields of a data source. Reading and writing a value go to the owning DataSource
 * with no record, so DataSource must be set first. It also expands %{...} macros in filter
 * strings: WhereArgN selects a positional argument, WorkstationArg gives the session's client
 * name, and any other name gives a field of the task record.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DataWriter.DbLayer;
using DataWriterSelfUILib;
using System.Runtime.Serialization;

namespace DataWriterLib.DataSource
{
    [Serializable]
    [DataContract]
    public abstract class DataSourceField : DWObject<DataSourceField>, IDataField
    {
        public DataSourceField()
            : base(null)
        {
            // Starts with an empty link list so callers can add links without a null check.
            DataTemplateFieldLinks = new List<DataTemplateSourceFieldLink>();
        }

        [DataMember]
        public virtual DataSource DataSource { get; set; }

        public virtual List<DataTemplateSourceFieldLink> DataTemplateFieldLinks { get; set; }

        [DataMember]
        public bool CanWrite { get; set; }
        [DataMember]
        public bool CanRead { get; set; }

        [DataMember]
        public virtual string Name { get; set; }

        public void SetValue(object value)
        {
            DataSource.SetFieldValue(null, this, value);
        }

        public object GetValue()
        {
            return DataSource.GetFieldValue(null, this);
        }

        public bool IsReadOnly
        {
            get { return !CanWrite; }
        }

        public const string WHERE_ARGUMENT = "WhereArg";
        public const string WORKSTATION_ARGUMENT = "WorkstationArg";

        public override string ToString()
        {
            return Name;
        }

        public override void Clone(object copy)
        {
            (copy as DataSourceField).Name = Name;
        }

        public static string ReplaceWhereMacros(string filter, List<string> args, TaskRecord record = null, EncodingSession session = null)
        {
            MatchCollection captures = GetWhereMacrosCaptures(filter);
            if (captures != null)
            {
                foreach (Capture capture in captures)
                {
                    // A macro that cannot be resolved, such as an unknown field or a missing
                    // record, is replaced by an empty string rather than left in place.
                    string replaceWith = string.Empty;
                    // Strips the leading %{ and the trailing }, e.g. %{WhereArg1} gives WhereArg1.
                    string field = capture.Value.Substring(2, capture.Value.Length - 3);

                    if (field.StartsWith(WHERE_ARGUMENT))
                    {
                        //%{WhereArgX}
                        if (args != null)
                        {
                            // Only the last character is read as the index, so %{WhereArg12} reads
                            // index 2. An index past the end of the list leaves the replacement
                            // empty.
                            int index = int.Parse(field[field.Length - 1].ToString());
                            if (index < args.Count)
                                replaceWith = args[index];
                        }
                    }
                    else if (field == WORKSTATION_ARGUMENT && session != null)
                        replaceWith = session.ClientName;
                    else if (record != null)
                    {
                        TaskRecordField f = record.GetFieldByName(field);
                        if (f != null)
                            replaceWith = FieldHelper.GetFieldStringValue(f.Value);
                    }
                    // Replace changes every occurrence, so a repeated macro is resolved at its
                    // first match and later matches find nothing left to replace.
                    filter = filter.Replace(capture.Value, replaceWith);
                }
            }
            return filter;
        }

        private static MatchCollection GetWhereMacrosCaptures(string filter)
        {
            Regex r = new Regex(@"%\{([^\{\}]*)\}");
            MatchCollection matches = r.Matches(filter);
            // No match gives null instead of an empty collection, so callers must check for null.
            if (matches.Count < 1)
                return null;

            return matches;
        }

        public static bool HasWhereMacros(string filter)
        {
            MatchCollection captures = GetWhereMacrosCaptures(filter);
            return (captures != null && captures.Count > 0);
        }
    }
}
