namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;
    using Solrovia.ApplicationServer.Common;
    using Solrovia.ResourceManagement;

    /// <summary>
    /// An Activation in EMCS terms. Activates objects based on input conditions.
    /// </summary>
    [Serializable]
    public class InputActivation : AlveVik
    {
        /// <summary>
        /// Collection of objects to activate that have been stored as a collection of strings
        /// in a alvevik property. During object initialization we always create a list
        /// of these objects. ONLY this list should be used to add objects to the system
        /// </summary>
        private Collection<ActivateObject> outputObjects;

        /// <summary>
        /// Whe store the xml of the objects to activate as a seperate solrovia property
        /// </summary>
        private string outputObjectsXml;

        /// <summary>
        /// Initializes a new instance of the <see cref="InputActivation"/> class.
        /// </summary>
        public InputActivation() : base(Solrovia.Messaging.OpenAlveVikType.Activation)
        {
        }

        #region Properties

        /// <summary>
        /// Gets or sets the day mode.
        /// </summary>
        /// <value>The day mode.</value>
        [LocDisplayName("Activation_Display_DayMode")]
        [MainProperty(true)]
        [LocDescription("Activation_Description_DayMode")]
        [PropertyOrder(1)]
        [RtuConfigurationBlock("RA1")]
        public bool DayMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [night mode].
        /// </summary>
        /// <value><c>true</c> if [night mode]; otherwise, <c>false</c>.</value>
        [LocDisplayName("Activation_Display_NightMode")]
        [MainProperty(true)]
        [LocDescription("Activation_Description_NightMode")]
        [PropertyOrder(2)]
        [RtuConfigurationBlock("RA1")]
        public bool NightMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [restricted mode].
        /// </summary>
        /// <value><c>true</c> if [restricted mode]; otherwise, <c>false</c>.</value>
        [LocDisplayName("Activation_Display_RestrictedMode")]
        [MainProperty(true)]
        [LocDescription("Activation_Description_RestrictedMode")]
        [PropertyOrder(3)]
        [RtuConfigurationBlock("RA1")]
        public bool RestrictedMode { get; set; }

        /// <summary>
        /// Gets or sets the delay count.
        /// </summary>
        /// <value>The delay count.</value>
        [LocDisplayName("Activation_Display_DelayCount")]
        [MainProperty(true)]
        [LocDescription("Activation_Description_DelayCount")]
        [PropertyOrder(4)]
        [RtuConfigurationBlock("RA1")]
        public int DelayCount { get; set; }

        /// <summary>
        /// Gets the objects to activate. The programmer should ONLY write to this list and
        /// not to the OutputObjectXml Property, that is done automatically
        /// </summary>
        /// <value>A collection of strings.</value>
        [Browsable(false)]
        public Collection<ActivateObject> OutputObjects
        {
            get
            {
                // always init this collection, even if it wont be used by the object type
                if (outputObjects == null)
                {
                    // Created lazily so readers such as ValidateData and the XML getter never see
                    // null. This also applies when deserialization leaves the field null.
                    outputObjects = new Collection<ActivateObject>();
                }

                return outputObjects;
            }
        }

        /// <summary>
        /// Gets or sets the objects to activate in xml format. The programmer should not write
        /// to this property, this is done automatically when the Activation objects is saved
        /// to the database
        /// </summary>
        /// <value>Should never be accessed by the programmer.</value>
        [Browsable(false)]
        [RtuConfigurationBlock("RA1")]
        [ReferencingObject(ReferencingObjectType = Solrovia.Messaging.OpenAlveVikType.ClockTimer)]
        [ReferencingObject(ReferencingObjectType = Solrovia.Messaging.OpenAlveVikType.MacroActivation)]
        [ReferencingObject(ReferencingObjectType = Solrovia.Messaging.OpenAlveVikType.InputPoint)]
        public string OutputObjectsXml
        {
            // Every read serializes the current collection again and overwrites the cached text.
            // Edits made through OutputObjects therefore always reach the stored XML, and the XML
            // can't go stale.
            get
            {
                // always store the outputObjects in xml form in the database
                this.outputObjectsXml = ToXml(this.OutputObjects);

                return this.outputObjectsXml;
            }

            set
            {
                // when reading from the database the outputObject property will be filled, 
                // so we create a new OutputObjects collection
                this.outputObjectsXml = value;
                // The collection is replaced by a new one built from the text. A reference to the
                // old OutputObjects collection is detached after this and no longer affects
                // saving. The value must be XML in the form ToXml writes; null or empty text makes
                // the reader or serializer throw.
                this.outputObjects = FromXml(this.outputObjectsXml);
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Gets the properties to save.
        /// </summary>
        /// <param name="propertiesToFill">The properties to fill.</param>
        /// <param name="addClassProperty">if set to <c>true</c> [add class property].</param>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            if (addClassProperty)
            {
                // The class name row is added here only, and the base call below passes false.
                // This records the derived type name once.
                AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName);
            }

            // call the base enumeration
            base.GetPropertiesToSave(propertiesToFill, false);

            // Row names must match the property names, because the values are read back into these
            // properties.
            AddPropertyValue(propertiesToFill, string.Empty, "DayMode", this.DayMode);
            AddPropertyValue(propertiesToFill, string.Empty, "NightMode", this.NightMode);
            AddPropertyValue(propertiesToFill, string.Empty, "RestrictedMode", this.RestrictedMode);
            AddPropertyValue(propertiesToFill, string.Empty, "DelayCount", this.DelayCount);
            // Reading this property serializes OutputObjects at this point, so the saved row
            // matches the collection as it is now.
            AddPropertyValue(propertiesToFill, string.Empty, "OutputObjectsXml", this.OutputObjectsXml);

            // add your own fields
            this.GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// Gets the alvevik save parameters.
        /// </summary>
        /// <param name="alveVikId">The alvevik id.</param>
        /// <param name="nodeType">Type of the node.</param>
        /// <param name="nodeId">The node id.</param>
        /// <param name="name">The name.</param>
        /// <param name="idOfParent">The id of parent.</param>
        /// <param name="id">The id.</param>
        /// <param name="regionId">The region id.</param>
        public override void GetAlveVikSaveParameters(
            out long alveVikId, 
            out string nodeType, 
            out long? nodeId, 
            out string name, 
            out long? idOfParent, 
            out int id, 
            out int? regionId)
        {
            // alveVikId carries the database Id, while id carries the LogicalId that ValidateData
            // limits to 1..15.
            alveVikId = this.Id;
            nodeType = null;
            nodeId = null;
            // Every activation is saved under the fixed name "Activation" with no node or region.
            name = "Activation";
            idOfParent = this.ParentId;
            id = this.LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Validates the data.
        /// </summary>
        /// <returns></returns>
        public override bool ValidateData()
        {
            // Only the first failing check sets a message, because each check runs only when all
            // earlier ones passed. The order of the nested branches therefore decides which error
            // is reported.
            this.ErrorMessage = string.Empty;

            // check all the unique items for VALID data
            if (this.LogicalId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("Activation_Error_NoLogicalId");
            }
            else
            {
                // Valid logical ids run from 1 to 15.
                if (this.LogicalId > 15)
                {
                    this.ErrorMessage = ResourceManager.GetString("Activation_Error_MaxActivations");
                }
                else
                {
                    if (this.SiteId <= 0)
                    {
                        this.ErrorMessage = ResourceManager.GetString("Activation_Error_NoSiteId");
                    }
                    else
                    {
                        // The output count must be between 1 and 16. The upper bound is tested
                        // first, so an oversized list reports MaxOutputs rather than
                        // NoActivations.
                        if (this.OutputObjects.Count > 16)
                        {
                            this.ErrorMessage = ResourceManager.GetString("Activation_Error_MaxOutputs");
                        }
                        else
                        {
                            if (this.OutputObjects.Count == 0)
                            {
                                this.ErrorMessage = ResourceManager.GetString("Activation_Error_NoActivations");
                            }
                            else
                            {
                                // At least one of day, night or restricted mode must be set.
                                if ((!this.NightMode && !this.DayMode) && !this.RestrictedMode)
                                {
                                    this.ErrorMessage = ResourceManager.GetString("Activation_Error_NoActivationMode");
                                }
                                else
                                {
                                    // Without a controller the site memory check is skipped
                                    // entirely, so the object can validate even when the site
                                    // would overflow.
                                    if (this.Controller != null)
                                    {
                                        // check that all activations of the site fit into the available memory
                                        ICollection<AlveVikBasicDetails> activations =
                                            AlveVikBasicDetails.GetSiteObjectDetails(
                                            this.Controller,
                                            Solrovia.Messaging.OpenAlveVikType.Activation,
                                            this.SiteId);

                                        List<InputActivation> activationObjects = new List<InputActivation>();
                                        foreach (AlveVikBasicDetails detail in activations)
                                        {
                                            // Objects that are not an InputActivation are left out
                                            // of the size total.
                                            AlveVik obj = this.Controller.GetAlveVik(detail.Id);
                                            InputActivation activation = obj as InputActivation;
                                            if (activation != null)
                                            {
                                                // The stored copy of this activation is skipped
                                                // because its size was already counted from the
                                                // in-memory outputs, which may hold unsaved edits.
                                                // Counting both would charge this activation twice.
                                                if (activation.Id != this.Id)
                                                {
                                                    activationObjects.Add(activation);
                                                }
                                            }
                                        }

                                        // 4 bytes for logical ID, dest mode and delay count, and 2 bytes per obj id
                                        int totalSizeInBytes = 4 + (this.OutputObjects.Count * 2);
                                        foreach (InputActivation actObj in activationObjects)
                                        {
                                            // similar calculation as this objects above
                                            totalSizeInBytes = totalSizeInBytes + 4;
                                            totalSizeInBytes = totalSizeInBytes + (actObj.OutputObjects.Count * 2);
                                        }

                                        // The panel keeps every activation of a site in one
                                        // 320-byte block. Each activation costs 4 bytes plus 2 per
                                        // output, so one with 16 outputs takes 36 bytes; eight of
                                        // those use 288 bytes, and a ninth would bring the total
                                        // to 324 and fail.
                                        if (totalSizeInBytes > 320)
                                        {
                                            this.ErrorMessage = ResourceManager.GetString("Activation_Error_TooLarge");
                                        }
                                    }                                    
                                }
                            }
                        }
                    }
                }
            }

            return string.IsNullOrEmpty(this.ErrorMessage);
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Serializes a <see cref="Collection{ActivateObject}"/> object to an xml string.
        /// </summary>
        /// <param name="outputObjects">Solrovia comx object collection to serialize</param>
        /// <returns>A string that represents the activation objects collection</returns>
        public static string ToXml(Collection<ActivateObject> outputObjects)
        {
            // The type passed here must match the one in FromXml, or stored text will not read
            // back.
            XmlSerializer serializer = new XmlSerializer(typeof(Collection<ActivateObject>));
            StringBuilder output = new StringBuilder();

            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
            // An XmlWriter over a StringBuilder would otherwise declare utf-16 encoding. Omitting
            // the declaration leaves only the root element in the stored text.
            xmlWriterSettings.OmitXmlDeclaration = true;
            // Disposing the writer flushes it; the builder is read only after the using block, so
            // the text is complete.
            using (XmlWriter writer = XmlWriter.Create(output, xmlWriterSettings))
            {
                serializer.Serialize(writer, outputObjects);
            }

            return output.ToString();
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Deserializes an input activation collection object from the supplied xml.
        /// </summary>
        /// <param name="xml">Xml string that represents an activation</param>
        /// <returns>Solrovia comx object generated from the xml provided</returns>
        private static Collection<ActivateObject> FromXml(string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Collection<ActivateObject>));
            Collection<ActivateObject> outputObjects = null;
            using (StringReader reader = new StringReader(xml))
            {
                // The result is null when the text holds another type; the OutputObjects getter
                // then supplies an empty collection.
                outputObjects = serializer.Deserialize(reader) as Collection<ActivateObject>;
            }

            return outputObjects;
        }

        #endregion
    }

    /// <summary>
    /// This class represents an abject that will be activated, with specific settings
    /// </summary>
    [Serializable]
    public class ActivateObject
    {
        #region Properties

        /// <summary>
        /// Gets or sets the type of the object.
        /// </summary>
        /// <value>The type of the object.</value>
        [LocDisplayName("ActivateObject_Display_ObjectType")]
        [MainProperty(true)]
        [LocDescription("ActivateObject_Description_ObjectType")]
        [PropertyOrder(1)]
        public Solrovia.Messaging.OpenAlveVikType ObjectType { get; set; }

        /// <summary>
        /// Gets or sets the object id. (NOT LogicalId)
        /// </summary>
        /// <value>The object id.</value>
        [LocDisplayName("ActivateObject_Display_ObjectId")]
        [MainProperty(true)]
        [LocDescription("ActivateObject_Description_ObjectId")]
        [PropertyOrder(2)]
        public long ObjectId { get; set; }

        /// <summary>
        /// Gets or sets the duration of the activation.
        /// </summary>
        /// <value>The duration.</value>
        [LocDisplayName("ActivateObject_Display_Duration")]
        [MainProperty(true)]
        [LocDescription("ActivateObject_Description_Duration")]
        [PropertyOrder(3)]
        public ActivationDuration Duration { get; set; }

        /// <summary>
        /// Gets or sets the duration time.
        /// </summary>
        /// <value>The duration time.</value>
        [LocDisplayName("ActivateObject_Display_DurationTime")]
        [MainProperty(true)]
        [LocDescription("ActivateObject_Description_DurationTime")]
        [PropertyOrder(4)]
        public int DurationTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [hold on delay].
        /// </summary>
        /// <value><c>true</c> if [hold on delay]; otherwise, <c>false</c>.</value>
        [LocDisplayName("ActivateObject_Display_HoldOnDelay")]
        [MainProperty(true)]
        [LocDescription("ActivateObject_Description_HoldOnDelay")]
        [PropertyOrder(5)]
        public bool HoldOnDelay { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [hold off delay].
        /// </summary>
        /// <value><c>true</c> if [hold off delay]; otherwise, <c>false</c>.</value>
        [LocDisplayName("ActivateObject_Display_HoldOffDelay")]
        [MainProperty(true)]
        [LocDescription("ActivateObject_Description_HoldOffDelay")]
        [PropertyOrder(6)]
        public bool HoldOffDelay { get; set; }

        #endregion

        /// <summary>
        /// Gets the properties to save.
        /// </summary>
        /// <param name="propertyPath">The property path.</param>
        /// <param name="propertiesToFill">The properties to fill.</param>
        public void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // propertyPath prefixes the rows so that each output's rows stay apart from those of
            // the activation and the other outputs.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            // Enums are stored by member name, so renaming a member changes how stored rows map
            // back.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "ObjectType", this.ObjectType.ToString());
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "ObjectId", this.ObjectId);
            // Duration is stored by name as well, with DurationTime kept as a separate number.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Duration", this.Duration.ToString());
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "DurationTime", this.DurationTime);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "HoldOnDelay", this.HoldOnDelay);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "HoldOffDelay", this.HoldOffDelay);
        }
    }
}
