namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing.Design;
    using System.Globalization;
    using System.Windows.Forms.Design;
    using Solrovia.ApplicationServer.Common;
    using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
    using Solrovia.Core;
    using Solrovia.Core.Attributes;
    using Solrovia.Messaging;

    /// <summary>
    /// Represents Area Content Grid.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(AreaContentConverter))]
    public class AreaContent : PropertyObjectBase, IDisposable
    {
        #region Fields

        /// <summary>
        /// Each of these strings holds the picker text for one property. They are independent of
        /// AlveVikAreaInfo, which alone drives the object count.
        /// </summary>
        private string controllers;
        private string devices;
        private string outputs;
        private string doorControllers;
        private string readers;
        private string doors;
        private string inputs;
        private string keypads;
        private string vaults;
        private string analogInputs;
        private string elevators;
        /// <summary>
        /// This table is serialized with the object, so a copy carries the selected ids and types.
        /// </summary>
        private DataTable alveVikAreaInfo;
        private int totalNumberOfObjects;
        /// <summary>
        /// This field is not serialized. On a deserialized instance it is null until
        /// SelectionListForDropDown is assigned again.
        /// </summary>
        [NonSerialized]
        private IDisplayCheckedListBox selectionListForDropdown;
        /// <summary>
        /// This field is not serialized either. A deserialized instance has no controller until
        /// Controller is assigned.
        /// </summary>
        [NonSerialized]
        private IAlveVikController controller;
        private long siteId;
        private long areaId;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AreaContent"/> class.
        /// </summary>
        public AreaContent()
        {
            // siteId keeps its default of 0 and controller stays null until the matching
            // properties are set.
            this.areaId = 0;
            // A value of false keeps the standard property grid for this object.
            this.UseCustomPropertyGrid = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AreaContent"/> class.
        /// </summary>
        /// <param name="siteId">siteId id is the Id of the Site</param>
        /// <param name="controller">controller is the reference for Item Controller.</param>
        /// <param name="areaId">areaId is the id of the selected Area</param>
        public AreaContent(long siteId, IAlveVikController controller, long areaId)
        {
            this.siteId = siteId;
            // The controller is stored without a null check.
            this.controller = controller;
            this.areaId = areaId;
            this.UseCustomPropertyGrid = false;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets or sets controllers.
        /// </summary>
        /// <value>controllers messge string.</value>
        [LocDisplayName("Area_Display_Controllers")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [Editor(typeof(SolroviaObjecCollectionEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(AlveVikCollectionConverter))]
        [RefreshProperties(RefreshProperties.Repaint)]
        [LocDescription("Area_Description_Controllers")]
        public string Controllers
        {
            // Display order runs from 1 to 9 for these pickers, with Elevators at 11 and Vaults at
            // 13. Repaint makes the grid redraw after an edit so the new text shows.
            get
            {
                return this.controllers;
            }

            set
            {
                // The text is stored as given, null included. It is not parsed, and neither
                // AlveVikAreaInfo nor the count changes when it is set.
                this.controllers = value;
            }
        }

        /// <summary>
        /// Gets or sets devices.
        /// </summary>
        /// <value>devices messge string.</value>
        [LocDisplayName("Area_Display_Devices")]
        [MainProperty(true)]
        [Editor(typeof(SolroviaObjecCollectionEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(AlveVikCollectionConverter))]
        [PropertyOrder(2)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [LocDescription("Area_Description_Devices")]
        public string Devices
        {
            get
            {
                return this.devices;
            }

            set
            {
                this.devices = value;
            }
        }

        /// <summary>
        /// Gets or sets outputs.
        /// </summary>
        /// <value>outputs messge string.</value>
        [LocDisplayName("Area_Display_Outputs")]
        [MainProperty(true)]
        [Editor(typeof(SolroviaObjecCollectionEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(AlveVikCollectionConverter))]
        [PropertyOrder(3)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [LocDescription("Area_Description_Outputs")]
        public string Outputs
        {
            get
            {
                return this.outputs;
            }

            set
            {
                this.outputs = value;
            }
        }

        /// <summary>
        /// Gets or sets inputs.
        /// </summary>
        /// <value>inputs messge string.</value>
        [LocDisplayName("Area_Display_Inputs")]
        [MainProperty(true)]
        [Editor(typeof(SolroviaObjecCollectionEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(AlveVikCollectionConverter))]
        [PropertyOrder(4)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [LocDescription("Area_Description_Inputs")]
        public string Inputs
        {
            get
            {
                return this.inputs;
            }

            set
            {
                this.inputs = value;
            }
        }

        /// <summary>
        /// Gets or sets analog inputs.
        /// </summary>
        /// <value>analog inputs messge string.</value>
        [LocDisplayName("Area_Display_AnalogInputs")]
        [MainProperty(true)]
        [Editor(typeof(SolroviaObjecCollectionEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(AlveVikCollectionConverter))]
        [PropertyOrder(5)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [LocDescription("Area_Description_AnalogInputs")]
        public string AnalogInputs
        {
            get
            {
                return this.analogInputs;
            }

            set
            {
                this.analogInputs = value;
            }
        }

        /// <summary>
        /// Gets or sets doorControllers.
        /// </summary>
        /// <value>doorControllers messge string.</value>
        [LocDisplayName("Area_Display_DoorControllers")]
        [MainProperty(true)]
        [Editor(typeof(SolroviaObjecCollectionEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(AlveVikCollectionConverter))]
        [PropertyOrder(6)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [LocDescription("Area_Description_DoorControllers")]
        public string DoorControllers
        {
            get
            {
                return this.doorControllers;
            }

            set
            {
                this.doorControllers = value;
            }
        }

        /// <summary>
        /// Gets or sets readers.
        /// </summary>
        /// <value>readers message string.</value>
        [LocDisplayName("Area_Display_Readers")]
        [MainProperty(true)]
        [Editor(typeof(SolroviaObjecCollectionEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(AlveVikCollectionConverter))]
        [PropertyOrder(7)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [LocDescription("Area_Description_Readers")]
        public string Readers
        {
            get
            {
                return this.readers;
            }

            set
            {
                this.readers = value;
            }
        }

        /// <summary>
        /// Gets or sets doors.
        /// </summary>
        /// <value>doors message string.</value>
        [LocDisplayName("Area_Display_Doors")]
        [MainProperty(true)]
        [Editor(typeof(SolroviaObjecCollectionEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(AlveVikCollectionConverter))]
        [PropertyOrder(8)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [LocDescription("Area_Description_Doors")]
        public string Doors
        {
            get
            {
                return this.doors;
            }

            set
            {
                this.doors = value;
            }
        }

        /// <summary>
        /// Gets or sets keypads.
        /// </summary>
        /// <value>keypads messge string.</value>
        [LocDisplayName("Area_Display_Keypads")]
        [MainProperty(true)]
        [Editor(typeof(SolroviaObjecCollectionEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(AlveVikCollectionConverter))]
        [PropertyOrder(9)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [LocDescription("Area_Description_Keypads")]
        public string Keypads
        {
            get
            {
                return this.keypads;
            }

            set
            {
                this.keypads = value;
            }
        }

        /// <summary>
        /// Gets or sets elevator.
        /// </summary>
        /// <value>elevator messge string.</value>
        [LocDisplayName("Area_Display_Elevators")]
        [MainProperty(true)]
        [Editor(typeof(SolroviaObjecCollectionEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(AlveVikCollectionConverter))]
        [PropertyOrder(11)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [LocDescription("Area_Description_Elevators")]
        public string Elevators
        {
            get
            {
                return this.elevators;
            }

            set
            {
                this.elevators = value;
            }
        }

        /// <summary>
        /// Gets or sets vaults.
        /// </summary>
        /// <value>vault message string.</value>
        [LocDisplayName("Area_Display_Vaults")]
        [MainProperty(true)]
        [Editor(typeof(SolroviaObjecCollectionEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(AlveVikCollectionConverter))]
        [PropertyOrder(13)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [LocDescription("Area_Description_Vaults")]
        public string Vaults
        {
            get
            {
                return this.vaults;
            }

            set
            {
                this.vaults = value;
            }
        }

        /// <summary>
        /// Gets or sets TotalNumberOfObjects.
        /// </summary>
        /// <value>TotalNumberOfObjects value.</value>
        [Browsable(false)]
        public int TotalNumberOfObjects
        {
            get
            {
                // Each read recounts the rows of AlveVikAreaInfo and overwrites the field, so a
                // value passed to the setter lasts only until the next get. Reading this also
                // builds the table if none exists yet.
                this.totalNumberOfObjects = this.AlveVikAreaInfo.Rows.Count;
                return this.totalNumberOfObjects;
            }

            set
            {
                // The value is stored, but the getter replaces it with the row count. A new or
                // empty table reads back as 0.
                this.totalNumberOfObjects = value;
            }
        }

        /// <summary>
        /// Gets or sets AlveVikAreaInfo.
        /// </summary>
        /// <value>AlveVikAreaInfo datatable.</value>
        [Browsable(false)]
        public DataTable AlveVikAreaInfo
        {
            get
            {
                // The table is built on first read so callers can add rows without a null check.
                // If the setter is given null, the next read builds a fresh empty table.
                if (this.alveVikAreaInfo == null)
                {
                    this.alveVikAreaInfo = new DataTable();
                    // Invariant culture keeps sorting and filtering of this table independent of
                    // the user's locale.
                    this.alveVikAreaInfo.Locale = CultureInfo.InvariantCulture;
                    // Each row pairs one selected object's id with its OpenAlveVikType, so one
                    // row counts as one object in TotalNumberOfObjects.
                    this.alveVikAreaInfo.Columns.Add(new DataColumn("SelectedId", typeof(long)));
                    this.alveVikAreaInfo.Columns.Add(new DataColumn("ObjType", typeof(OpenAlveVikType)));
                }

                return this.alveVikAreaInfo;
            }

            set
            {
                // Any table is accepted as it is. Its columns are not checked against SelectedId
                // and ObjType.
                this.alveVikAreaInfo = value;
            }
        }

        /// <summary>
        /// Gets or sets SelectionListForDropDown.
        /// </summary>
        /// <value>The selection list for drop down.</value>
        [Browsable(false)]
        public IDisplayCheckedListBox SelectionListForDropDown
        {
            get { return this.selectionListForDropdown; }
            set { this.selectionListForDropdown = value; }
        }

        /// <summary>
        /// Gets or sets Controller.
        /// </summary>
        /// <value>object controller.</value>
        [Browsable(false)]
        public IAlveVikController Controller
        {
            get { return this.controller; }
            set { this.controller = value; }
        }

        /// <summary>
        /// Gets or sets SiteId.
        /// </summary>
        /// <value>SiteId value.</value>
        [Browsable(false)]
        public long SiteId
        {
            get { return this.siteId; }
            set { this.siteId = value; }
        }

        /// <summary>
        /// Gets or sets AreaId.
        /// </summary>
        /// <value>Area Id value.</value>
        [Browsable(false)]
        public long AreaId
        {
            get { return this.areaId; }
            set { this.areaId = value; }
        }

        #endregion Public Properties

        #region Public Method

        /// <summary>
        /// Save method.
        /// </summary>
        /// <returns> if updated successfull return true.</returns>
        [Browsable(false)]
        public override bool Save()
        {
            // This always reports success and writes nothing.
            return true;
        }

        /// <summary>
        /// Checks the Validity of data.
        /// </summary>
        /// <returns>If data is valid it returns true.</returns>
        [Browsable(false)]
        public override bool ValidateData()
        {
            // This always returns true, so this object never rejects its data.
            return true;
        }

        /// <summary>
        /// Checks the Validity of data.
        /// </summary>
        /// <param name="propName">propName is the property name to be validated.</param>
        /// <param name="newValue">newValue to be assigned for the property.</param>
        /// <returns>If data is valid it returns true or else false.</returns>
        [Browsable(false)]
        public override bool ValidateData(string propName, object newValue)
        {
            // Every property name and value is accepted here, including null.
            return true;
        }

        /// <summary>
        /// Disposes the references for Alvevik area info data table.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Part of the standard dispose pattern, paired with the private Dispose(bool).
            GC.SuppressFinalize(this);
        }

        #endregion Public Method

        #region Private Method

        /// <summary>
        /// Performs actual disposing operation by disposing the Alvevik area info datatable.
        /// </summary>
        /// <param name="disposing">disposing indicates whether managed resources are to be disposed.</param>
        private void Dispose(bool disposing)
        {
            // With disposing false nothing is released, since the only resource here is the
            // managed table.
            if (disposing)
            {
                // Only a table that already exists is disposed. The field is read directly, so
                // disposing never creates a table.
                if (this.alveVikAreaInfo != null)
                {
                    this.alveVikAreaInfo.Dispose();
                }
            }
        }

        #endregion Private Method
    }
}
