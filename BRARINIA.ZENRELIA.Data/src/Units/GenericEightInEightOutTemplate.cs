/*
 * Stores a named list of input/output types and a default loop unit name, and reads or writes them
 * as an XML file through XmlSerializer. Save and Load each build a serializer for this type, so
 * its public properties set the file layout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Diagnostics;

using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class GenericEightInEightOutTemplate
    {
        private List<eInputOutputType> _Items;

        public string TemplateName { get; set; }

        public string DefaultLoopUnitName { get; set; }

        public System.Collections.Generic.List<eInputOutputType> Items
        {
            get
            {
                return this._Items;
            }
        }

        public GenericEightInEightOutTemplate()
        {
            // The list is created here because Items has no setter, so XmlSerializer adds
            // deserialized entries to this list instead of assigning a new one.
            this._Items = new List<eInputOutputType>();
        }

        /// <summary>
        /// Writes the template as XML. Failures are traced and then passed on to the caller.
        /// </summary>
        public static void Save(GenericEightInEightOutTemplate template, string path)
        {
            TextWriter writer = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(GenericEightInEightOutTemplate));
                writer = new StreamWriter(path);
                serializer.Serialize(writer, template);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                Trace.WriteLine(e.StackTrace);
                Trace.WriteLine(e.Source);
                throw;
            }
            finally
            {
                // Runs both on success and when the exception is rethrown, so the file is closed
                // either way.
                if (writer != null)
                    writer.Close();
            }
        }

        /// <summary>
        /// Reads a template written by Save. Any exception, such as a missing file or malformed
        /// XML, is traced and not rethrown, so callers get null and must check for it; null is also
        /// returned if the root object is not this type.
        /// </summary>
        public static GenericEightInEightOutTemplate Load(string path)
        {
            TextReader reader = null;
            GenericEightInEightOutTemplate r = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(GenericEightInEightOutTemplate));
                reader = new StreamReader(path);
                r = serializer.Deserialize(reader) as GenericEightInEightOutTemplate;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                Trace.WriteLine(e.StackTrace);
                Trace.WriteLine(e.Source);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return r;
        }
    }
}
