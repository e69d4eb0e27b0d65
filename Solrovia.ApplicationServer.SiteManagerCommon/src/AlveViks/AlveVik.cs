/*
 * An abstract, serializable base for site objects. It carries identity numbers (logical, physical,
 * site, parent and record id), a name, a comma-separated area list and a resolved hardware type,
 * and attributes expose them to a property grid. Derived classes supply their own save parameters.
 * This class writes the shared properties and user-defined properties into property tables, and
 * turns AlveVikAreaInfo into area relation rows. Controller, viewer and scheduler references are
 * not serialized, so they must be reassigned before IdentifyRtuType can ask the controller for a
 * hardware type. Equality compares the identity fields, name, areas and RtuType, but not Id.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;

using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.Common.Interfaces;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.Messaging;

#region ReSharper Code Analysis Setups

// ReSharper disable InconsistentNaming
// ReSharper disable UnusedAutoPropertyAccessor.Global
// ReSharper disable AutoPropertyCanBeMadeGetOnly.Local

#endregion ReSharper Code Analysis Setups

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks {
    [Serializable]
    public abstract class AlveVik : PropertyObjectBase, IEquatable<AlveVik>, IDisposable {
        #region Fields

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected int _logicalId;

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected int _physicalId;

        /// <summary>
        /// Starts at -1. IdentifyRtuType treats only values above zero as a parent it can look up,
        /// so -1 and 0 both mean there is no parent to resolve.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected long _parentId = -1;

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected long _siteId;

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected long _id;

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected string _objectName;

        /// <summary>
        /// The default "0" matches the DefaultValue on Areas. For AlveVikGeneric objects,
        /// GetAlveVikAreaRelation splits this string on commas and looks up each piece as an area
        /// LogicalId.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected string _areas = "0";

        /// <summary>
        /// Created on first read of AlveVikAreaInfo, and disposed in Dispose(bool) only if it was
        /// ever created.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected DataTable _alveVikAreaInfo;

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected OpenAlveVikType _alveVikType;

        /// <summary>
        /// The NonSerialized references here come back null after deserialization. While Controller
        /// is null, IdentifyRtuType leaves the hardware type at Unknown.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        [NonSerialized]
        protected IAlveVikController _controller;

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        [NonSerialized]
        protected IImageViewer _viewer;

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        [NonSerialized]
        protected ITimeScheduleSelectorViewer _timeScheduleSelectorViewer;

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        [NonSerialized]
        protected IDisplayCheckedListBox _selectionListForDropdown;

        /// <summary>
        /// IdentifyRtuType resets this to Unknown at the start of every call, so a stale value
        /// never survives a failed lookup.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected HardwareType _rtuType = HardwareType.Unknown;

        /// <summary>
        /// Has no public setter. IdentifyRtuType sets it to true only in the cases that resolve a
        /// parent id through the controller.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected bool _isRtuTypeIdentified = false;

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        [NonSerialized]
        protected ITimeScheduleController _timeScheduleController;
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected bool _isTranslatedObject = false;

        #endregion Fields

        #region ctors

        /// <summary>
        /// The type stays at its enum default until AlveVikType is set.
        /// </summary>
        protected AlveVik() {
            _id = 0;
            // Each constructor clears this flag, which is inherited from PropertyObjectBase.
            UseCustomPropertyGrid = false;
        }

        protected AlveVik(OpenAlveVikType alveVikType) {
            _alveVikType = alveVikType;
            _id = 0;
            UseCustomPropertyGrid = false;
        }

        /// <summary>
        /// Chaining through the type constructor sets _id and the grid flag before the logical id
        /// is stored.
        /// </summary>
        protected AlveVik(OpenAlveVikType alveVikType, int logicalId) : this(alveVikType) {
            _logicalId = logicalId;
        }

        #endregion ctors

        #region Properties

        [LocDisplayName("AlveVik_Display_LogicalId")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [DefaultValue(0)]
        [TypeConverter(typeof(NumberValidationConverter))]
        [LocDescription("AlveVik_Description_LogicalId")]
        public virtual int LogicalId {
            get { return _logicalId; }
            set {  _logicalId = value; }
        }

        [LocDisplayName("AlveVik_Display_PhysicalId")]
        [LocCategory("AlveVik_Category_General")]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [DefaultValue(0)]
        [LocDescription("AlveVik_Description_PhysicalId")]
        public virtual int PhysicalId {
            get { return _physicalId; }
            set {  _physicalId = value; }
        }

        [Browsable(false)]
        public long SiteId {
            get { return _siteId; }
            set { _siteId = value; }
        }

        [Browsable(false)]
        public OpenAlveVikType AlveVikType {
            get { return _alveVikType; }
            set { _alveVikType = value; }
        }

        [LocDisplayName("AlveVik_Display_ObjectName")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("AlveVik_Description_ObjectName")]
        public virtual string ObjectName {
            get { return _objectName; }
            set { _objectName = value; }
        }

        [LocDisplayName("AlveVik_Display_Area")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(AlveVikCollectionConverter))]
        [Editor(typeof(SolroviaObjecCollectionEditor), typeof(UITypeEditor))]
        [MainProperty(true)]
        [DefaultValue("0")]
        [LocDescription("AlveVik_Description_Area")]
        [ObjectExplorerViewMode]
        public virtual string Areas {
            get { return _areas; }
            set { _areas = value; }
        }

        [Browsable(false)]
        public virtual DataTable AlveVikAreaInfo {
            // Built on first read with the SelectedId and ObjType columns. GetAlveVikAreaRelation
            // reads SelectedId, so a table passed to the setter must have that column.
            get {
                if (_alveVikAreaInfo == null) {
                    _alveVikAreaInfo = new DataTable();
                    _alveVikAreaInfo.Locale = CultureInfo.InvariantCulture;
                    _alveVikAreaInfo.Columns.Add(new DataColumn("SelectedId", typeof(long)));
                    _alveVikAreaInfo.Columns.Add(new DataColumn("ObjType", typeof(OpenAlveVikType)));
                }
                
                return _alveVikAreaInfo;
            }
            set { _alveVikAreaInfo = value; }
        }

        [Browsable(false)]
        public long Id {
            get { return _id; }
            set { _id = value; }
        }

        [Browsable(false)]
        [RefreshProperties(RefreshProperties.All)]
        public virtual long ParentId {
            get { return _parentId; }
            set { _parentId = value; }
        }

        [Browsable(false)]
        public IAlveVikController Controller {
            get { return _controller; }
            set { _controller = value; }
        }

        [Browsable(false)]
        public IImageViewer Viewer {
            get { return _viewer; }
            set { _viewer = value; }
        }

        [Browsable(false)]
        public ITimeScheduleSelectorViewer TimeScheduleSelectorViewer {
            get { return _timeScheduleSelectorViewer; }
            set { _timeScheduleSelectorViewer = value; }
        }

        [Browsable(false)]
        public virtual IDisplayCheckedListBox SelectionListForDropDown {
            get { return _selectionListForDropdown; }
            set { _selectionListForDropdown = value; }
        }

        [Browsable(false)]
        public HardwareType RtuType {
            get { return _rtuType; }
            set { _rtuType = value; }
        }

        [Browsable(false)]
        public bool IsRtuTypeIdentified {
            get { return _isRtuTypeIdentified; }
        }
        
        [Browsable(false)]
        public ITimeScheduleController TimeScheduleController {
            get { return _timeScheduleController; }
            set { _timeScheduleController = value; }
        }

        /// <summary>
        /// Builds a new list on every read by reflecting over the runtime type, so properties of
        /// derived classes marked with CommonPropertyAttribute are included.
        /// </summary>
        [Browsable(false)]
        public ArrayList CommonPropertyNames {
            get {
                ArrayList result = new ArrayList();
                getCustomProperties(GetType(), string.Empty, result);
                return result;
            }
        }

        [Browsable(false)]
        public bool IsTranslatedObject {
            get { return _isTranslatedObject; }
            set { _isTranslatedObject = value; }
        }

        #endregion Properties

        #region IPropertyCollector Members

        /// <summary>
        /// Passes empty strings for the missing type and category.
        /// </summary>
        public static void AddPropertyValue(DataTable table, string propertyPath, string propertyName, object propertyValue) {
            AddPropertyValue(table, propertyPath, propertyName, propertyValue, string.Empty);
        }

        /// <summary>
        /// Here category is given, and the property type is still empty.
        /// </summary>
        public static void AddPropertyValue(DataTable table, string propertyPath, string propertyName, object propertyValue, string category) {
            AddPropertyValue(table, propertyPath, propertyName, propertyValue, string.Empty, category);
        }

        /// <summary>
        /// The target table must already have the columns PropertyPath, PropertyName,
        /// PropertyValue, PropertyType, PropertyOrder and Category, with PropertyOrder holding int
        /// values so the unboxing cast below succeeds.
        /// </summary>
        public static void AddPropertyValue(DataTable table, string propertyPath, string propertyName, object propertyValue, string propertyType, string category) {
            if (table == null) {
                // Debug.Fail only reports in debug builds. In every build a null table adds
                // nothing and the method returns quietly.
                Debug.Fail("Invalid table passed to addProperty().");
                return;
            }

            // Each new row gets the next order number after the current maximum. An empty table
            // gives 1, and rows ordered 1, 2 and 5 give the new row 6, even though 3 and 4 are
            // unused.
            var order = 1;
            if (table.Rows.Count > 0) {
                order = (int)table.Select("PropertyOrder = Max(PropertyOrder)")[0]["PropertyOrder"] + 1;
            } 
            
            DataRow row = table.NewRow();
            row["PropertyPath"] = propertyPath;
            row["PropertyName"] = propertyName;
            row["PropertyValue"] = propertyValue;
            row["PropertyType"] = propertyType;
            row["PropertyOrder"] = order;
            row["Category"] = category;
            table.Rows.Add(row);
            // Committing after every add leaves all rows Unchanged, so the caller sees no pending
            // row states.
            table.AcceptChanges();
        }

        /// <summary>
        /// Updates or inserts by the Category and Name pair, compared as exact case-sensitive
        /// strings. A second call for an existing pair replaces only Value and keeps the Type from
        /// the first call.
        /// </summary>
        public void AddUserDefinedPropertyWithValue(string name, object value, string type, string category) {
            if (UserDefined == null) {
                // Created lazily with four columns, so GetCustomPropertiesToSave has nothing to
                // copy until this runs once.
                UserDefined = new DataTable("UserProperties");
                UserDefined.Locale = CultureInfo.InvariantCulture;
                UserDefined.Columns.Add(new DataColumn("Name", typeof(string)));
                UserDefined.Columns.Add(new DataColumn("Type", typeof(string)));
                UserDefined.Columns.Add(new DataColumn("Value", typeof(object)));
                UserDefined.Columns.Add(new DataColumn("Category", typeof(string)));
                UserDefined.AcceptChanges();
            }

            DataRow r = null;
            for (var i = 0; i < UserDefined.Rows.Count; i++) {
                if ((string)UserDefined.Rows[i]["Category"] == category && (string)UserDefined.Rows[i]["Name"] == name) {
                    r = UserDefined.Rows[i];
                    break;
                }
            }

            if (r == null) {
                r = UserDefined.NewRow();
                r["Name"] = name;
                r["Category"] = category;
                r["Type"] = type;
                UserDefined.Rows.Add(r);
            }
            r["Value"] = value;
            UserDefined.AcceptChanges();
        }

        /// <summary>
        /// Copies each user-defined row with an empty path. Through AddPropertyValue, each row gets
        /// an order number after the rows already in the table.
        /// </summary>
        public void GetCustomPropertiesToSave(DataTable propertiesToFill) {
            if (UserDefined != null) {
                foreach (DataRow r in UserDefined.Rows) {
                    AddPropertyValue(propertiesToFill, string.Empty, (string)r["Name"], r["Value"], (string)r["Type"], (string)r["Category"]);
                }
            }
        }

        #endregion IPropertyCollector Members

        #region Properties Methods

        /// <summary>
        /// Resolves the hardware type either from the object itself or by asking the controller
        /// about a parent id. Object types that are not listed keep Unknown.
        /// </summary>
        public void IdentifyRtuType() {
            long parentId = -1;

            //always-start with an Unknown type and override this only if it can be identified.
            _rtuType = HardwareType.Unknown;
            if (Controller == null) {
                _isRtuTypeIdentified = false;
                return;
            }

            switch (AlveVikType) {
                case OpenAlveVikType.Controller:
                    // Casts this to the Controller class, so AlveVikType must agree with the
                    // runtime type or the cast throws InvalidCastException.
                    _rtuType = ((Controller) this).HardwareType;
                    break;

                case OpenAlveVikType.SwipeReader:
                case OpenAlveVikType.TerminalReader:
                case OpenAlveVikType.DigiOutput:
                case OpenAlveVikType.DigiInput:
                case OpenAlveVikType.AnalogOutput:
                case OpenAlveVikType.AnalogInput:
                case OpenAlveVikType.DigitalAnalogOutput:
                case OpenAlveVikType.DigitalAnalogInput:
                case OpenAlveVikType.RelaySwipe:
                case OpenAlveVikType.InputOutputBank:
                case OpenAlveVikType.RelaySwitch:
                case OpenAlveVikType.AnalogMonitorPoint:
                case OpenAlveVikType.BinaryMonitorPoint:
                case OpenAlveVikType.MultistateMonitorPoint:
                case OpenAlveVikType.AntipassbackArea:
                case OpenAlveVikType.AntipassbackAreaExt:
                case OpenAlveVikType.PinbasedControlPoint:
                case OpenAlveVikType.AccessDoor:
                    // Only a positive ParentId leads to a controller lookup. Otherwise the type
                    // stays Unknown and the flag keeps its previous value.
                    if (ParentId > 0) {
                        _rtuType = Controller.IdentifyRtuType(ParentId);
                        _isRtuTypeIdentified = true;
                    }
                    break;

                case OpenAlveVikType.LegacyReader:
                    // Falls back to the door controller's parent. For example, with ParentId -1
                    // and DoorController.ParentId 42, the lookup uses 42.
                    parentId = ParentId > 0 ? ParentId : ((LegacyReader) this).DoorController.ParentId;
                    if (parentId > 0) {
                        _rtuType = Controller.IdentifyRtuType(parentId);
                        _isRtuTypeIdentified = true;
                    }
                    break;

                case OpenAlveVikType.Door:
                    // Uses the first of these that applies: its own ParentId if positive, else the
                    // legacy reader's if positive, else the door controller's. The last one is
                    // used unchecked, so the positive test below still decides whether a lookup
                    // happens.
                    parentId = ParentId > 0 ? ParentId : ((Door) this).LegacyReader.ParentId > 0 ? ((Door) this).LegacyReader.ParentId : ((Door) this).DoorController.ParentId;
                    if (parentId > 0) {
                        _rtuType = Controller.IdentifyRtuType(parentId);
                        _isRtuTypeIdentified = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns true for exactly the four listed hardware types, and false for everything else,
        /// including Unknown.
        /// </summary>
        public static bool IsLegacyController(HardwareType type) {
            var isLegacyController = false;
            switch (type) {
                case HardwareType.DCP800:
                case HardwareType.Jaguar:
                case HardwareType.Leopard:
                case HardwareType.Serval:
                    isLegacyController = true;
                    break;
            }

            return isLegacyController;
        }

        /// <summary>
        /// Adds rows in the order PhysicalId, SiteId, AlveVikType, ObjectName, which fixes their
        /// PropertyOrder values. LogicalId and Areas are not written here.
        /// </summary>
        public virtual void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty) {
            if (propertiesToFill == null) {
                throw new ArgumentNullException(nameof(propertiesToFill));
            }

            // A true flag only raises a debug assertion. No class-name row is written here.
            if (addClassProperty) {
                Debug.Fail("Should never be told to add a __ClassName property for the AlveVik class.  It must be done in one of the derived classes.");
            }

            AddPropertyValue(propertiesToFill, string.Empty, "PhysicalId", PhysicalId);
            AddPropertyValue(propertiesToFill, string.Empty, "SiteId", SiteId);
            // Written as the enum member name, not its numeric value.
            AddPropertyValue(propertiesToFill, string.Empty, "AlveVikType", AlveVikType.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "ObjectName", ObjectName);
        }

        /// <summary>
        /// Each derived type supplies the values needed to save its record through these out
        /// parameters.
        /// </summary>
        public abstract void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, [SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "_id")] out int id, out int? regionId);

        /// <summary>
        /// AlveVikGeneric objects rebuild the area list from Areas. Other types send whatever
        /// AlveVikAreaInfo already holds.
        /// </summary>
        public virtual void GetAlveVikAreaRelation(DataTable alveVikAreaData, DataTable siteAreas) {
            // Only the output table is checked. A null siteAreas fails later, and only for
            // AlveVikGeneric objects that have a non-empty Areas string.
            if (alveVikAreaData == null) {
                Debug.Fail("Invalid table passed to collect AlveVikArea Relations.");
                throw new ArgumentNullException(nameof(alveVikAreaData));
            }

            DataRow r;

            //Fill the Selection List in AreaInfo
            if (this is AlveVikGeneric) {
                // The rebuilt list replaces any earlier selection, so repeated calls do not pile
                // up duplicates.
                AlveVikAreaInfo.Rows.Clear();
                AlveVikAreaInfo.AcceptChanges();

                if (!string.IsNullOrEmpty(Areas)) {
                    // Each piece is joined into a DataTable filter expression, so it must parse as
                    // a value for LogicalId. For example, "3,7" runs "LogicalId = 3" and then
                    // "LogicalId = 7". Pieces with no matching site area are skipped without
                    // error.
                    string[] areaIdStrings = Areas.Split(',');
                    foreach (var areaIdString in areaIdStrings) {
                        DataRow newRow = AlveVikAreaInfo.NewRow();
                        DataRow[] areaRows = siteAreas.Select("LogicalId = " + areaIdString);
                        if (areaRows.Length > 0) {
                            // Takes the Id of the first match. It is converted to int before being
                            // stored in the long SelectedId column.
                            newRow["SelectedId"] = Convert.ToInt32(areaRows[0]["Id"]);
                            AlveVikAreaInfo.Rows.Add(newRow);
                            AlveVikAreaInfo.AcceptChanges();
                        }
                    }
                }
            } 

            // Fill the AlveVikArea relation table
            foreach (DataRow row in AlveVikAreaInfo.Rows) {
                r = alveVikAreaData.NewRow();
                r["AlveVikId"] = Id;
                r["AreaId"] = row["SelectedId"];
                alveVikAreaData.Rows.Add(r);
                alveVikAreaData.AcceptChanges();
            }
        }

        /// <summary>
        /// Always reports success without doing any work. Derived types override this to persist
        /// themselves.
        /// </summary>
        public override bool Save() {
            return true;
        }

        /// <summary>
        /// Every single value passes; the objects check their data as a whole in ValidateData().
        /// </summary>
        public override bool ValidateData(string propName, object newValue) {
            return true;
        }

        /// <summary>
        /// Matches only an exact CommonPropertyAttribute type, so subclasses of that attribute are
        /// ignored. Only public properties are searched.
        /// </summary>
        private void getCustomProperties(Type type, string className, ArrayList list) {
            var properties = type.GetProperties();

            foreach (var prop in properties) {
                var attributes = prop.GetCustomAttributes(true);
                foreach (var attr in attributes) {
                    if (attr.GetType() == typeof(CommonPropertyAttribute)) {
                        if (string.IsNullOrEmpty(className)) {
                            list.Add(prop.Name);
                        } else {
                            list.Add(className + "." + prop.Name);
                        }

                        // prop.GetType() is the type of the PropertyInfo object, which is always a
                        // class. So every matched property recurses into its PropertyType. The
                        // nested prefix is only the immediate property's name: a Reader under Door
                        // gives "Door.Reader", and a Name under that Reader gives "Reader.Name".
                        if (prop.GetType().IsClass) {
                            getCustomProperties(prop.PropertyType, prop.Name, list);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Equality specified by <see cref="IEquatable{T}"/>
        /// </summary>
        public virtual bool Equals(AlveVik other) {
            // A null argument gives false. Id and the non-serialized references are not compared,
            // so two objects with different record ids can be equal. Strings are compared exactly
            // and with case.
            var equals = false;
            if (other != null) {
                // Use all relative properties of SolroviaObjewct
                equals = other.LogicalId == LogicalId
                    && other.AlveVikType == AlveVikType
                    && other.SiteId == SiteId
                    && other.ParentId == ParentId
                    && other.PhysicalId == PhysicalId
                    && other.ObjectName == ObjectName
                    && other.Areas == Areas
                    && other.RtuType == RtuType
                    ;
            }

            return equals;
        }

        #endregion Properties Methods

        #region IDisposable

        /// <summary>
        /// Suppressing finalization means only this explicit path releases the area table.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// With disposing false, nothing is touched. Only the lazily created area table is owned
        /// and disposed here.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!disposing) {
                return;
            }
            _alveVikAreaInfo?.Dispose();
        }

        #endregion IDisposable
    }
}
