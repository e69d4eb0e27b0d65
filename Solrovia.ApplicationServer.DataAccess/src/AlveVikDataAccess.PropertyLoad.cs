/*
 * Builds objects from stored property rows and prepares them for saving again: it fills
 * area-membership data from sorted tables, rebuilds object graphs through reflection, builds
 * tables of common properties to save as XML, and queues pending configuration blocks. The
 * createNextObject overloads walk the property rows in table order with one rowIndex shared by
 * reference. Each "__ClassName" row creates an object, a recursive call consumes that object's
 * rows, and the result is assigned to a property of the parent. A call returns at the first row
 * whose access string does not contain its prefix, which leaves that row for the caller. Resolved
 * types and PropertyInfo objects are cached in alveViksTypes and alveViksProperties, and new
 * entries are added under a lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
#pragma warning disable 618
using Microsoft.ApplicationBlocks.Data;
#pragma warning restore 618
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Diagnostics;
using Solrovia.Exceptions;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Utilities;

namespace Solrovia.ApplicationServer.DataAccess
{
    /// <summary>
    /// Database interaction for solrovia object
    /// </summary>
    public partial class AlveVikDataAccess : Solrovia.Server.DataAccessBaseMain, IAlveVikDataAccess
    {
        /// <summary>
        /// Keeps one comma list per collected type. Each row whose ObjType is a key here adds a
        /// (SelectedId, type) row to AlveVikAreaInfo and appends its LogicalId to that type's list.
        /// An Area copies the lists into its AreaObjects fields. Any other object gets only the
        /// Area list, in Areas.
        /// </summary>
        private static void setAlveVikAreaInfo(DataTable dataTable, ref object newObject)
        {
            // The key set decides which rows count. A row whose type is not a key passes
            // TryGetValue as false and is skipped entirely.
            var alveVikAreaCountDic = new Dictionary<OpenAlveVikType, StringBuilder> {
                                                                                                   {OpenAlveVikType.Area, new StringBuilder()}, 
                                                                                                   {OpenAlveVikType.Controller2000And3000, new StringBuilder()}, 
                                                                                                   {OpenAlveVikType.Device8000, new StringBuilder()}, 
                                                                                                   {OpenAlveVikType.Device8000PowerBoard, new StringBuilder()}, 
                                                                                                   {OpenAlveVikType.Output, new StringBuilder()}, 
                                                                                                   {OpenAlveVikType.DoorController, new StringBuilder()}, 
                                                                                                   {OpenAlveVikType.Reader, new StringBuilder()}, 
                                                                                                   {OpenAlveVikType.Door, new StringBuilder()}, 
                                                                                                   {OpenAlveVikType.Input, new StringBuilder()}, 
                                                                                                   {OpenAlveVikType.AnalogueInput, new StringBuilder()}, 
                                                                                                   {OpenAlveVikType.Keypad, new StringBuilder()}, 
                                                                                                   {OpenAlveVikType.Floor, new StringBuilder()}, 
                                                                                                   {OpenAlveVikType.Elevator, new StringBuilder()}, 
                                                                                                   {OpenAlveVikType.Vault, new StringBuilder()}, 
                                                                                                   {OpenAlveVikType.SecureAreaConsole, new StringBuilder()}, 
                                                                                               };

            // Sorting the default view makes each list ascend by LogicalId. Door rows with
            // LogicalId 7 and then 3 give Doors "3,7". The sort stays set on the caller's table.
            dataTable.DefaultView.Sort = "LogicalId";
            foreach (DataRowView row in dataTable.DefaultView)
            {
                // Enum.Parse throws if ObjType holds a name or number not defined in
                // OpenAlveVikType.
                var objectType = (OpenAlveVikType)Enum.Parse(typeof(OpenAlveVikType), row["ObjType"].ToString());
                StringBuilder logicalIds;
                if (alveVikAreaCountDic.TryGetValue(objectType, out logicalIds))
                {
                    // The else branch casts to Area, so an object that is neither AlveVikGeneric
                    // nor Area may only receive Area rows here; any other row throws
                    // InvalidCastException.
                    if (newObject is AlveVikGeneric || objectType == OpenAlveVikType.Area) ((AlveVik)newObject).AlveVikAreaInfo.Rows.Add(new object[] { row["SelectedId"], objectType });
                    else ((Area)newObject).AreaObjects.AlveVikAreaInfo.Rows.Add(new object[] { row["SelectedId"], objectType });

                    // A comma is written only before the second and later items, so a single item
                    // gives "5" and none gives "".
                    if (logicalIds.Length > 0) logicalIds.Append(',');
                    logicalIds.Append(row["LogicalId"]);
                }
            }
            
            if (newObject is Area)
            {
                ((Area)newObject).AreaObjects.Controllers = alveVikAreaCountDic[OpenAlveVikType.Controller2000And3000].ToString();
                ((Area)newObject).AreaObjects.Devices = alveVikAreaCountDic[OpenAlveVikType.Device8000].ToString();
                // The power-board list is used only when there are no Device8000 rows, and the two
                // lists are never merged. With no Device8000 rows and power boards 4 and 9,
                // Devices becomes "4,9".
                if (string.IsNullOrEmpty(((Area)newObject).AreaObjects.Devices)) ((Area)newObject).AreaObjects.Devices = alveVikAreaCountDic[OpenAlveVikType.Device8000PowerBoard].ToString();
                ((Area)newObject).AreaObjects.Outputs = alveVikAreaCountDic[OpenAlveVikType.Output].ToString();
                ((Area)newObject).AreaObjects.DoorControllers = alveVikAreaCountDic[OpenAlveVikType.DoorController].ToString();
                ((Area)newObject).AreaObjects.Readers = alveVikAreaCountDic[OpenAlveVikType.Reader].ToString();
                ((Area)newObject).AreaObjects.Doors = alveVikAreaCountDic[OpenAlveVikType.Door].ToString();
                ((Area)newObject).AreaObjects.Vaults = alveVikAreaCountDic[OpenAlveVikType.Vault].ToString();
                ((Area)newObject).AreaObjects.Inputs = alveVikAreaCountDic[OpenAlveVikType.Input].ToString();
                ((Area)newObject).AreaObjects.AnalogInputs = alveVikAreaCountDic[OpenAlveVikType.AnalogueInput].ToString();
                ((Area)newObject).AreaObjects.Keypads = alveVikAreaCountDic[OpenAlveVikType.Keypad].ToString();
                ((Area)newObject).AreaObjects.Elevators = alveVikAreaCountDic[OpenAlveVikType.Elevator].ToString();
            }
            else
            {
                // "0" stands for no area when no Area rows were found; a found list such as "2,6"
                // is stored as is.
                StringBuilder areaIds = alveVikAreaCountDic[OpenAlveVikType.Area];
                ((AlveVik)newObject).Areas = areaIds.Length > 0 ? areaIds.ToString() : "0";
            }
        }
 
        /// <summary>
        /// Acts only when CheckAreaSet accepts Areas, the area list is non-empty and
        /// AlveVikAreaInfo exists. Areas is parsed as one integer logical id, and int.Parse throws
        /// FormatException on a comma list. A match replaces the area info with a single row. A
        /// miss records a reference error and resets Areas to "0".
        /// </summary>
        private void setAlveVikAreaInfo(AlveVik solroviaObj, ICollection<Area> areas, System.Data.DataTable uploadErrors, Assembly assembly)
        {
            if (CommonUtilities.CheckAreaSet(solroviaObj.Areas) && areas != null && areas.Count > 0 && solroviaObj.AlveVikAreaInfo != null)
            {
                // SingleOrDefault throws if two areas share the logical id. The parse runs once
                // for each area in the list.
                Area actualArea = areas.Where(a => a.LogicalId == int.Parse(solroviaObj.Areas, CultureInfo.InvariantCulture)).SingleOrDefault();
                if (actualArea != null)
                {
                    // one point only one area for now. Because GUI not support more than one point to many areas
                    solroviaObj.AlveVikAreaInfo.Rows.Clear();
                    solroviaObj.AlveVikAreaInfo.Rows.Add(new object[] { actualArea.Id, OpenAlveVikType.Area });
                }
                if (actualArea == null)
                {
                    // This parses Areas again so the error can carry the missing logical id before
                    // Areas is overwritten on the next line.
                    addPropertyReferenceError(uploadErrors, solroviaObj, "Areas", int.Parse(solroviaObj.Areas, CultureInfo.InvariantCulture), assembly);
                    solroviaObj.Areas = "0";
                }
            }
        }
        
        /// <summary>
        /// SelectedId must be a boxed long or the unboxing cast throws. Ids are appended to
        /// LinkedAreaIds, which is not cleared first. Areas gets the sorted logical ids, or "" when
        /// there are none, not the "0" used for objects.
        /// </summary>
        private static void setLinkedAreaInfo(DataTable dataTable, Area newArea)
        {
            var logicalIds = new StringBuilder();
            dataTable.DefaultView.Sort = "LogicalId";
            foreach (DataRowView row in dataTable.DefaultView)
            {
                newArea.LinkedAreaIds.Add((long)row["SelectedId"]);
                if (logicalIds.Length > 0) logicalIds.Append(',');
                logicalIds.Append(row["LogicalId"]);
            }
            newArea.Areas = logicalIds.Length > 0 ? logicalIds.ToString() : "";
        }

        /// <summary>
        /// Same pattern as the linked areas: sorted by LogicalId, ids appended to DisplayAreaIds
        /// without clearing it, and an empty table gives "".
        /// </summary>
        private static void setDisplayAreasOfKeypadInfo(DataTable dataTable, Keypad newKeypad)
        {
            var logicalIds = new StringBuilder();
            dataTable.DefaultView.Sort = "LogicalId";
            foreach(DataRowView row in dataTable.DefaultView)
            {
                newKeypad.DisplayAreaIds.Add((long)row["SelectedId"]);
                if(logicalIds.Length > 0) logicalIds.Append(',');
                logicalIds.Append(row["LogicalId"]);
            }
            newKeypad.DisplayAreas = logicalIds.Length > 0 ? logicalIds.ToString() : "";
        }

        /// <summary>
        /// Reads the site's property rows and applies only those whose access string is in
        /// CommonPropertyNames, through the createNextObject overload that filters by that list.
        /// Nothing is applied when the list is empty. Any failure, including the cast, is rethrown
        /// as SolroviaException with the object's Id.
        /// </summary>
        private void setCommonPropertiesValue(ref object newObject)
        {
            DataSet ds = null;
            bool isCommonProperty = false;

            try
            {
                // The cast runs before the type check below, so newObject must already be a
                // AlveVik.
                ds = ExecuteSpParamsDataSet("dbo.GetAlveVikPropertyDetails", ((AlveVik)newObject).SiteId);
                System.Collections.ArrayList propertyNames = null;

                if (newObject is AlveVik)
                {
                    propertyNames = ((AlveVik)newObject).CommonPropertyNames;
                    if (propertyNames.Count > 0) isCommonProperty = true;
                }

                if (isCommonProperty)
                {
                    // Starting at index 1 skips the first row. The empty prefix is contained in
                    // every string, so this top-level walk never returns early and reads to the
                    // end of the table.
                    int rowIndex = 1;
                    createNextObject(ds.Tables[0], ref rowIndex, ref newObject, string.Empty, propertyNames);
                }
            }
            catch (Exception ex)
            {
                // The catch casts newObject again, so a non-AlveVik object throws
                // InvalidCastException from here instead of the wrapped exception.
                throw new SolroviaException(string.Format(CultureInfo.InvariantCulture, "{0} [{1}]", ResourceManager.GetString("AlveVikDataAccess_Error_CreatingAlveVik"), ((AlveVik)newObject).Id), ex);
            }
        }

        /// <summary>
        /// Builds an empty six-column table with an invariant locale and lets the object add its
        /// own common-property rows through GetCommonPropertiesToSave.
        /// </summary>
        private static DataTable getCommonProperties(ICommonProperties newObj)
        {
            var commonProperites = new DataTable();
            commonProperites.Locale = CultureInfo.InvariantCulture;
            commonProperites.Columns.Add(new DataColumn("PropertyPath", typeof(string)));
            commonProperites.Columns.Add(new DataColumn("PropertyName", typeof(string)));
            commonProperites.Columns.Add(new DataColumn("PropertyValue", typeof(object)));
            commonProperites.Columns.Add(new DataColumn("PropertyType", typeof(string)));
            commonProperites.Columns.Add(new DataColumn("PropertyOrder", typeof(int)));
            commonProperites.Columns.Add(new DataColumn("Category", typeof(string)));
            commonProperites.AcceptChanges();
            newObj.GetCommonPropertiesToSave(commonProperites);

            return commonProperites;
        }

        /// <summary>
        /// Builds the target table in the column layout used for saving and hands each source row,
        /// in order, to addPropertyValue together with that table.
        /// </summary>
        private DataTable getCommonPropertiesToSave(DataTable objectProperties)
        {
            var commonPropertyToSave = new DataTable();
            commonPropertyToSave.Locale = CultureInfo.InvariantCulture;
            commonPropertyToSave.Columns.Add(new DataColumn("AlveVikId", typeof(long)));
            commonPropertyToSave.Columns.Add(new DataColumn("AlveVikPropertyId", typeof(int)));
            commonPropertyToSave.Columns.Add(new DataColumn("AlveVikPropertyValue", typeof(object)));
            commonPropertyToSave.Columns.Add(new DataColumn("AlveVikPropertyOrder", typeof(int)));
            commonPropertyToSave.Columns.Add(new DataColumn("AlveVikPropertyType", typeof(string)));
            commonPropertyToSave.AcceptChanges();
            

            var rows = objectProperties.Rows.Count;
            for(var index = 0; index < rows; index++)
            {
                addPropertyValue(commonPropertyToSave, objectProperties.Rows[index]);
            }

            return commonPropertyToSave;
        }

        /// <summary>
        /// Offsets each PropertyOrder by the AlveVikPropertyOrder of the last row returned for the
        /// site. With last order 12, a row with order 2 becomes 14. When the site has no rows the
        /// orders stay unchanged.
        /// </summary>
        private void updatePropertyOrder(long siteId, DataTable commonProperties)
        {
            var propertyOrder = 0;
            var ds = ExecuteSpParamsDataSet("dbo.GetAlveVikPropertyDetails", siteId);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // The unboxing cast requires AlveVikPropertyOrder to be an int column with
                // no DBNull in the last row.
                propertyOrder = (int)(ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["AlveVikPropertyOrder"]);
                foreach (DataRow row in commonProperties.Rows)
                {
                    // The cast needs PropertyOrder to hold a boxed int; DBNull there throws
                    // InvalidCastException.
                    row["PropertyOrder"] = (int)row["PropertyOrder"] + propertyOrder;
                }
            }
        }
        
        /// <summary>
        /// Stamps the table with the object id, serializes it to XML and passes the id and the XML
        /// text to the stored procedure.
        /// </summary>
        private void saveCommonData(long alveVikId, DataTable table)
        {          
            updateAlveVikId(table, alveVikId);
            // DataTable.WriteXml throws when TableName is empty, and the name also becomes the
            // element name of each row in the XML.
            table.TableName = "CommonData";
            TextWriter sw = new StringWriter(CultureInfo.InvariantCulture);
            table.WriteXml(sw);

            ExecuteSpParamsVoid("dbo.SaveCommonPropertyValues", alveVikId, sw.ToString());
        }

        /// <summary>
        /// Wraps each non-blank item of a comma list in SelectedItem/ItemProperty elements. "1, ,3"
        /// yields two items, "1" and "3", because the item " " trims to nothing. Kept items are
        /// written untrimmed, so " 3" keeps its leading space.
        /// </summary>
        private static string generateXmlString(string commaSeparatedString)
        {
            StringBuilder selectedItems = new StringBuilder();
            string[] items = commaSeparatedString.Split(',');
            selectedItems.Append("<DocumentElement>");
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i].Trim().Length > 0)
                {
                    selectedItems.AppendFormat(CultureInfo.InvariantCulture, "<SelectedItem><ItemProperty>{0}</ItemProperty></SelectedItem>", items[i]);
                }
            }
            selectedItems.Append("</DocumentElement>");
            return selectedItems.ToString();
        }

        /// <summary>
        /// Full loader. It creates the root object from objectDetails on the first class row, wraps
        /// configuration types in AlveVikGeneric, recurses into nested classes and sets plain
        /// values by reflection. An IAlveVikFactory object takes all the remaining rows at once.
        /// </summary>
        private void createNextObject(DataTable objectDetails, DataTable objectProperties, ref int rowIndex, ref object curObject, string currentProperty)
        {
            while (rowIndex < objectProperties.Rows.Count)
            {
                var completeProp = (string)objectProperties.Rows[rowIndex]["PropertyAccessString"];

                // This is a substring test, not a prefix test. Returning leaves rowIndex on this
                // row so the caller's loop handles it.
                if (!completeProp.Contains(currentProperty))
                {
                    return;
                }

                // "ConfigurationProperty.Networks.Speed" gives propName "Speed" and subClassName
                // "ConfigurationProperty.Networks". A string without a dot gives the whole string
                // for both.
                int pos = completeProp.LastIndexOf('.');
                string propName = completeProp;
                if (pos != -1)
                {
                    propName = completeProp.Substring(pos + 1, completeProp.Length - pos - 1);
                }

                string subClassName = completeProp;
                if (pos != -1)
                {
                    subClassName = completeProp.Substring(0, pos);
                }

                // curType is null only before the root exists. Only the class-row branch copes
                // with that, because getProperty would throw on a null type.
                Type curType = curObject == null ? null : curObject.GetType();

                if (propName.Equals("__ClassName", StringComparison.InvariantCulture))
                {
                    var className = (string)objectProperties.Rows[rowIndex]["AlveVikPropertyValue"];
                    var cls = getClass(className);
                    object newObject = null;
                    // Types outside the configuration namespace are created plainly. Configuration
                    // types get their defaults first and are wrapped in AlveVikGeneric.
                    if (!className.Contains("Solrovia.Configuration.Configuration"))
                    {
                        newObject = Activator.CreateInstance(cls);
                    }
                    else
                    {
                        var configObject = Activator.CreateInstance(cls);
                        ((ConfigurationBase)configObject).SetDefaults();
                        if (configObject is Device8003Configuration)
                        {
                            var complLevel = (Device8003Configuration)configObject;
                            // The compliance level is found by an exact "ComplianceLevel" access
                            // string anywhere in the table, not at the current row.
                            var complString = objectProperties.AsEnumerable().Where(f => f.Field<string>("PropertyAccessString") == "ComplianceLevel").Select((f) => f.Field<string>("AlveVikPropertyValue")).FirstOrDefault();
                            if (!string.IsNullOrEmpty(complString))
                            {
                                var complLevelEnum = (ComplianceLevel)Enum.Parse(typeof(ComplianceLevel), complString);
                                // CL_None keeps the values from SetDefaults; any other level
                                // overlays its own defaults.
                                if (complLevelEnum != ComplianceLevel.CL_None)
                                    complLevel.SetComplianceLevelDefaults(complLevelEnum);
                            }
                        }

                        // The wrapper's type comes from objectDetails row 0, so every nested
                        // configuration object gets the root's type.
                        var fullClassName = (OpenAlveVikType)Enum.Parse(typeof(OpenAlveVikType), objectDetails.Rows[0]["AlveVikTypeId"].ToString());
                        newObject = new AlveVikGeneric((ConfigurationBase)configObject, fullClassName);
                    }

                    // The first class row becomes the root. Id, LogicalId, type, Version and
                    // ParentId come from objectDetails row 0, and Version must be a boxed int.
                    if (curObject == null)
                    {
                        curObject = newObject;

                        ((AlveVik)curObject).Id = long.Parse(objectDetails.Rows[0]["Id"].ToString(), CultureInfo.InvariantCulture);
                        ((AlveVik)curObject).LogicalId = int.Parse(objectDetails.Rows[0]["LogicalId"].ToString(), CultureInfo.InvariantCulture);
                        ((AlveVik)curObject).AlveVikType = (OpenAlveVikType)Enum.Parse(typeof(OpenAlveVikType), objectDetails.Rows[0]["AlveVikTypeId"].ToString());
                        
                        ((AlveVik)curObject).Version = (int)objectDetails.Rows[0]["Version"];
                        
                        // ParentId is left at its current value when the column is DBNull.
                        if (objectDetails.Rows[0]["ParentId"] != System.DBNull.Value)
                        {
                            ((AlveVik)curObject).ParentId = long.Parse(objectDetails.Rows[0]["ParentId"].ToString(), CultureInfo.InvariantCulture);
                        }
                        rowIndex++;
                    }
                    else
                    {
                        // Skips the class row, then lets the child consume every row that contains
                        // subClassName. For "ConfigurationProperty.Networks.__ClassName" the child
                        // reads the rows under "ConfigurationProperty.Networks" and is assigned to
                        // the property "Networks".
                        rowIndex++;
                        createNextObject(objectDetails, objectProperties, ref rowIndex, ref newObject, subClassName);
                        propName = getClassPropertyName(completeProp);

                        //Assign the newly created object to the current object. Set the property.
                        var prop = getProperty(curType, propName);
                        // When the parent has no such property, the child is still built and its
                        // rows consumed, but the object is discarded.
                        if (prop != null)
                        {
                            prop.SetValue(curObject, newObject, null);
                        }
                    }
                }
                else if (curObject is IAlveVikFactory)
                {
                    // A factory object takes every remaining row regardless of prefix, so rowIndex
                    // reaches the row count and the loop ends after Construct.
                    var propertiesValue = getPropertiesValueAndSetUserDefined((AlveVik)curObject, objectProperties, ref rowIndex);
                    ((IAlveVikFactory)curObject).Construct(propertiesValue, null);
                }
                else
                {
                    // Plain value row; setPropertyValue also routes user-defined rows, those with
                    // a Category, to the object itself.
                    setPropertyValue(objectProperties, rowIndex, curType, propName, curObject, objectProperties.Rows[rowIndex]["AlveVikPropertyValue"]);
                    rowIndex++;
                }
            }
        }

        /// <summary>
        /// Reads from rowIndex to the end of the table. Rows with a Category become user-defined
        /// properties on the target. The others go into a map keyed by access string, with DBNull
        /// stored as "". A repeated access string makes Dictionary.Add throw ArgumentException.
        /// </summary>
        private static IDictionary<string, string> getPropertiesValueAndSetUserDefined(AlveVik targetObject, DataTable objectProperties, ref int rowIndex)
        {
            IDictionary<string, string> propValues = new Dictionary<string, string>();
            while (rowIndex < objectProperties.Rows.Count)
            {
                if (objectProperties.Rows[rowIndex]["Category"] != System.DBNull.Value) //A user defined property
                {
                    targetObject.AddUserDefinedPropertyWithValue((string)objectProperties.Rows[rowIndex]["PropertyAccessString"],
                                                                 objectProperties.Rows[rowIndex]["AlveVikPropertyValue"],
                                                                 objectProperties.Rows[rowIndex]["PropertyType"] == DBNull.Value ? string.Empty : (string)objectProperties.Rows[rowIndex]["PropertyType"],
                                                                 (string)objectProperties.Rows[rowIndex]["Category"]);

                }
                else
                {
                    var propValue = objectProperties.Rows[rowIndex]["AlveVikPropertyValue"] == System.DBNull.Value ? string.Empty : (string)objectProperties.Rows[rowIndex]["AlveVikPropertyValue"];
                    propValues.Add((string)objectProperties.Rows[rowIndex]["PropertyAccessString"], propValue);
                }
                rowIndex++;
            }

            return propValues;
        }

        /// <summary>
        /// Looks up the cache by the type's full name and then by property name. On a miss it
        /// reflects with Type.GetProperty and caches only non-null results, so an absent name is
        /// reflected again on every call. A null curType throws at ToString.
        /// </summary>
        private static PropertyInfo getProperty(Type curType, string propName)
        {
            PropertyInfo prop = null;
            if (alveViksProperties.ContainsKey(curType.ToString()))
            {
                if (alveViksProperties[curType.ToString()].ContainsKey(propName))
                {
                    prop = alveViksProperties[curType.ToString()][propName];
                }
            }

            if (prop == null)
            {
                prop = curType.GetProperty(propName);

                if (prop != null)
                {
                    // The check is repeated under the lock because another thread may have added
                    // the same entry after the unlocked reads above.
                    lock (alveViksProperties)
                    {
                        if (!alveViksProperties.ContainsKey(curType.ToString()))
                        {
                            alveViksProperties.Add(curType.ToString(), new Dictionary<string, PropertyInfo>());
                        }
                        if (!alveViksProperties[curType.ToString()].ContainsKey(propName))
                        {
                            alveViksProperties[curType.ToString()].Add(propName, prop);
                        }
                    }
                }
            }

            return prop;
        }

        /// <summary>
        /// Common-property loader. Class rows create plain instances, with no SetDefaults, no
        /// wrapper and no root fields. Other rows are applied only when their full access string is
        /// in commonProperties, but every row is consumed.
        /// </summary>
        private void createNextObject(DataTable objectProperties, ref int rowIndex, ref object curObject, string currentProperty, ArrayList commonProperties)
        {
            while (rowIndex < objectProperties.Rows.Count)
            {
                var completeProp = (string)objectProperties.Rows[rowIndex]["PropertyAccessString"];

                if (!completeProp.Contains(currentProperty))
                {
                    return;
                }

                int pos = completeProp.LastIndexOf('.');
                string propName = completeProp;
                if (pos != -1)
                {
                    propName = completeProp.Substring(pos + 1, completeProp.Length - pos - 1);
                }

                string subClassName = completeProp;
                if (pos != -1)
                {
                    subClassName = completeProp.Substring(0, pos);
                }

                Type curType = curObject == null ? null : curObject.GetType();

                if (propName.Equals("__ClassName", StringComparison.InvariantCulture))
                {
                    var className = (string)objectProperties.Rows[rowIndex]["AlveVikPropertyValue"];
                    var cls = getClass(className);
                    // Activator.CreateInstance needs a public parameterless constructor and throws
                    // MissingMethodException otherwise.
                    object newObject = Activator.CreateInstance(cls);

                    rowIndex++;
                    createNextObject(objectProperties, ref rowIndex, ref newObject, subClassName, commonProperties);
                    propName = getClassPropertyName(completeProp);

                    var prop = getProperty(curType, propName);
                    if (prop != null)
                    {
                        prop.SetValue(curObject, newObject, null);
                    }                   
                }
                else
                {
                    // ArrayList.Contains compares with Equals, so the access string must match
                    // exactly and case-sensitively.
                    if (commonProperties.Contains(completeProp))
                    {
                        setPropertyValue(objectProperties, rowIndex, curType, propName, curObject, objectProperties.Rows[rowIndex]["AlveVikPropertyValue"]);
                    }

                    rowIndex++;
                }
            }
        }

        /// <summary>
        /// Resolves a full type name against the application-server common assembly, then the
        /// configuration common assembly, then the test assembly if it is loaded; the first hit
        /// wins. Success is cached, and failure throws SolroviaException with the name.
        /// </summary>
        private Type getClass(string fullClassName)
        {
            Type cls = null;
            if (!alveViksTypes.ContainsKey(fullClassName))
            {
                cls = AppServerCommonAssembly.GetType(fullClassName);
                if (cls == null)
                    cls = SolroviaConfigurationCommonAssembly.GetType(fullClassName);

                if ((cls == null) && (AppServerCommonTestAssembly != null))
                {
                    cls = AppServerCommonTestAssembly.GetType(fullClassName);
                }

                if (cls == null)
                {
                    throw new SolroviaException(string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("AlveVikDataAccess_Error_UnknownClassType"), fullClassName));
                }
                lock (alveViksTypes)
                {
                    if (!alveViksTypes.ContainsKey(fullClassName))
                        alveViksTypes.Add(fullClassName, cls);
                }
            }
            else
            {
                cls = alveViksTypes[fullClassName];
            }
            return cls;
        }

        /// <summary>
        /// Rows with a Category go to the object's user-defined properties, so targetObject must be
        /// an AlveVik. Other rows set a property found by reflection. An unknown property name is
        /// ignored.
        /// </summary>
        private static void setPropertyValue(DataTable table, int rowIndex, Type curType, string propName, object targetObject, object value)
        {
            if (table.Rows[rowIndex]["Category"] != System.DBNull.Value) //A user defined property
            {
                ((AlveVik)targetObject).AddUserDefinedPropertyWithValue((string)table.Rows[rowIndex]["PropertyAccessString"], 
                                                                            table.Rows[rowIndex]["AlveVikPropertyValue"],
                                                                            table.Rows[rowIndex]["PropertyType"] == DBNull.Value ? string.Empty : (string)table.Rows[rowIndex]["PropertyType"],
                                                                            (string)table.Rows[rowIndex]["Category"]);

            }
            else
            {
                // DBNull gives a string property "" and a value-type property its default. A
                // nullable property gets the default of its underlying type, not null. Other
                // reference types are left untouched.
                if (value == System.DBNull.Value)
                {
                    var prop = getProperty(curType, propName);
                    if (prop != null)
                    {
                        if (prop.PropertyType == typeof(string))
                        {
                            prop.SetValue(targetObject, string.Empty, null);
                        }
                        else if (prop.PropertyType.IsValueType)
                        {
                            // For int? this is Activator.CreateInstance(typeof(int)), a boxed 0,
                            // so the property ends up 0.
                            prop.SetValue(targetObject, Activator.CreateInstance(Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType), null);
                        }
                    }
                }
                else
                {
                    var prop = getProperty(curType, propName);
                    if (prop != null)
                    {
                        var propType = prop.PropertyType;
                        // int? is unwrapped to int so the enum, DateTime and TimeSpan checks and
                        // ChangeType see the underlying type.
                        if (propType.IsGenericType && propType.GetGenericTypeDefinition() == typeof(Nullable<>))
                        {
                            propType = propType.GetGenericArguments()[0];
                        }
                        if (propType.IsEnum)
                        {
                            // Enum.Parse accepts a member name or a numeric string and throws on
                            // anything else.
                            prop.SetValue(targetObject, Enum.Parse(propType, table.Rows[rowIndex]["AlveVikPropertyValue"].ToString()), null);
                        }
                        else if (propType == typeof(DateTime))  //Time configuration entity
                        {
                            // A text without an offset is read as UTC and then returned converted
                            // to local time.
                            prop.SetValue(targetObject, DateTime.Parse(table.Rows[rowIndex]["AlveVikPropertyValue"].ToString(), CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal), null);
                        }
                        else if (propType == typeof(TimeSpan))
                        {
                            // The stored text is a tick count of 100 ns, so "600000000" becomes 60
                            // seconds.
                            prop.SetValue(targetObject, new TimeSpan(long.Parse(table.Rows[rowIndex]["AlveVikPropertyValue"].ToString(), CultureInfo.InvariantCulture)), null);
                        }
                        else
                        {
                            // Convert.ChangeType with the invariant culture; a value that cannot
                            // convert throws InvalidCastException or FormatException.
                            prop.SetValue(targetObject, Convert.ChangeType(table.Rows[rowIndex]["AlveVikPropertyValue"], propType, CultureInfo.InvariantCulture), null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// "Networks.__ClassName" gives "Networks". A name without a dot, or a null or empty one,
        /// is returned unchanged.
        /// </summary>
        private static string getClassPropertyName(string completeProp)
        {
            string propName = string.Empty;

            string[] propNames = null;
            if (!string.IsNullOrEmpty(completeProp))
            {
                propNames = completeProp.Split('.');
            }

            //The Configuration property access string gets the form 'ConfigurationProperty.Networks.__ClassName' we need to get the second to last property name
            if (propNames != null && propNames.Length >= 2)
            {
                propName = propNames[propNames.Length - 2];
            }
            else
            {
                propName = completeProp;
            }

            return propName;
        }

        /// <summary>
        /// Chooses how a change is queued for the site's controllers. DoorHoldOpenTime changes and
        /// an offline site with a single Solrovia8003 controller queue nothing.
        /// </summary>
        private void SavePendingConfigBlock(AlveVik originalObj, AlveVik modifiedObj)
        {
            if (modifiedObj != null)
            {
                if (modifiedObj.AlveVikType == OpenAlveVikType.DoorHoldOpenTime) return;

                // The configuration access object is built on the current Transaction when there
                // is one, and stand-alone otherwise.
                var ds = Transaction != null ? new ConfigurationDataAccess(Transaction) : new ConfigurationDataAccess();
                DataTable dt = GetControllersOfOneSite(modifiedObj.SiteId);

                if (modifiedObj is Site)
                {
                    // when site object is created in off-line we don't save pending configuration block
                    if (dt.Rows.Count == 1 )
                    {
                        if (dt.Rows[0]["HardwareType"].ToString() == "Solrovia8003") 
                            return;
                    }
                }
                // save pending configuration for generic solrovia object
                // For those generic solrovia objects, also save pending configuration for something specially, especially the renaming.
                if (originalObj != null && originalObj is AlveVikGeneric && modifiedObj is AlveVikGeneric && originalObj.LogicalId != modifiedObj.LogicalId)
                {
                    if (dt.Rows.Count == 1)
                    {
                        // CreateAlveVik on the site id is cast to Site and throws
                        // InvalidCastException if the object is another type.
                        Site site = (Site)CreateAlveVik(modifiedObj.SiteId);
                        if (site != null && site.EnableSavePendingConfigBlock)
                            ds.InsertPendingConfigBlocksWithApproval((long) dt.Rows[0]["SiteNumber"], (int) dt.Rows[0]["LogicalId"], new List<string> {"/"});
                    }
                }
                else if ((originalObj == null || (originalObj != null && originalObj is AlveVikGeneric)) && modifiedObj is AlveVikGeneric)
                {
                    ds.SaveGenericPendingConfiguration(this, originalObj as AlveVikGeneric, modifiedObj as AlveVikGeneric);
                }
                else
                {
                    ds.SaveModifiedPendingConfigBlocks(this, originalObj, modifiedObj);
                }
            }
        }

        /// <summary>
        /// Queues one value for many objects and properties in a single bulk call, on the current
        /// Transaction when one exists.
        /// </summary>
        private void savePendingConfigBlocks(ICollection<int> propertyIds, ICollection<long> solroviaObjIds, OpenAlveVikType objectType, string value)
        {
            var ds = Transaction != null ? new ConfigurationDataAccess(Transaction) : new ConfigurationDataAccess();
            ds.BulkSavingPendingConfigBlocks(propertyIds, solroviaObjIds, objectType, value);
        }

        /// <summary>
        /// Public pass-through that queues the given block paths for one controller of one site, on
        /// the current Transaction when one exists.
        /// </summary>
        public void InsertPendingConfigBlocks(long siteNumber, long controllerNumber, ICollection<string> blocks)
        {
            var ds = Transaction != null ? new ConfigurationDataAccess(Transaction) : new ConfigurationDataAccess();
            ds.InsertPendingConfigBlocks(siteNumber,controllerNumber, blocks);
        }
    }
}
