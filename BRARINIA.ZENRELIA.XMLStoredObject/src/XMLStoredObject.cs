/*
 * Saves and loads objects as XML, by default in a file under the local application data folder.
 * Save writes whatever derived type the instance has to the stored path, but only if that path
 * starts with the folder; it reports errors to Trace and does not throw them. Both Load overloads
 * read the file into a new instance and give it the path it came from.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;

namespace BRARINIA.ZENRELIA
{
    public class XMLStoredObject
    {
        #region Constructors that initialize the component
        public XMLStoredObject()
        {
            InitializeComponent();
        }

        public XMLStoredObject(IContainer container)
        {
            InitializeComponent();
        }



        [XmlIgnore()]
        [Browsable(false)]
        private string _FilePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + _DefaultFileName;
        [XmlIgnore()]
        private const string _DefaultFileName = "\\Object.xml";
        #endregion
        private void InitializeComponent()
        {
        }


        #region General XmlSerializable Class Implementation
        [XmlIgnore()]
        public string FilePath
        {
            get { return _FilePath; }
            set { _FilePath = value; }
        }
        #endregion
        #region Persistence

        public void Save()
        {
            TextWriter w = null;
            try
            {
                // Ensure that path is CORRECT
                if (!_FilePath.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)))
                {
                    throw new IOException("Illegal file path for xml stored object. Filepath must start with <local app data>");
                }
                // GetType rather than typeof means the public members of a derived class are
                // serialized too.
                XmlSerializer ser = new XmlSerializer(this.GetType());
                w = new StreamWriter(_FilePath);
                ser.Serialize(w, this);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
                System.Diagnostics.Trace.WriteLine(ex.StackTrace);
                System.Diagnostics.Trace.WriteLine(ex.Source);

            }
            finally
            {
                if(w!=null)
                    w.Close();
            }
        }

        public object Load()
        {
            TextReader reader = null;
            XMLStoredObject obj = null;
            Exception ex = null;
            XmlSerializer ser = null;
            try
            {
                ser = new XmlSerializer(this.GetType());
                reader = new StreamReader(_FilePath);

                // The result is null if the file holds a type that is not an XMLStoredObject.
                obj = ser.Deserialize(reader) as XMLStoredObject;
                if (obj != null)
                {
                    // The path is marked XmlIgnore, so it is not in the XML and has to be copied
                    // onto the new object.
                    obj._FilePath = _FilePath;
                }
            }
            catch (Exception exx)
            {
                // The exception is held here and thrown again in finally, after the reader is
                // closed, so load failures reach the caller.
                ex = exx;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
                if (ser != null)
                    ser = null;
                if (ex != null)
                    throw ex;
            }
            // The object read from the file is returned and this instance is not changed, so
            // callers must use the return value.
            return obj;
        }
        public object Load(string theFilePath)
        {
            XmlSerializer ser = new XmlSerializer(this.GetType());

            // The reader is created outside the try, so a missing file throws straight to the
            // caller. This overload does no folder prefix check.
            TextReader reader = new StreamReader(theFilePath);

            XMLStoredObject obj;
            try
            {
                obj = ser.Deserialize(reader) as XMLStoredObject;
                if (obj != null)
                {
                    obj._FilePath = theFilePath;
                }
            }
            finally
            {
                reader.Close();
            }
            return obj;
        }
        #endregion
    }
}
