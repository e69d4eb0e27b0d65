/*
 * Converts macros between the open macro model and the 8003 controller configuration, in both
 * directions. ToMacro8003 copies the header fields and cuts the name to the length allowed by the
 * target's Name property. It then turns each condition and action expression into controller text
 * by reflecting on the member named by the expression's Selected value: properties become
 * comparisons, methods become call text, and unknown expressions pass their raw text through.
 * ToOpenMacro goes the other way but wraps each stored string as an unknown expression without
 * parsing it. Before that, under a lock, it fills a shared static reflection list on its first
 * run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Text;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Core.Attributes;
using Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X;
using Solrovia.Messaging;

    namespace Solrovia.Emcs.ProtocolService.ConfigurationRequest.OpenSolrovia
{
    public static class OpenSolroviaMacroTranslator
    {
        /// <summary>
        /// list of property to check.
        /// </summary>
        private static List<Tuple<OpenAlveVikType, bool, Type, string, string, MemberTypes>> expressionList = new List<Tuple<OpenAlveVikType, bool, Type, string, string, MemberTypes>>();

        /// <summary>
        /// Convert OpenMacro to Macro8003Configuration
        /// </summary>
        /// <param name="macro">Macro that will be converted</param>
        /// <param name="site">Site where the macro will be sent.</param>
        /// <param name="controllerId">Controller, usually the 'physical controller'.</param>
        /// <param name="configurationReader">Configuration Data manager.</param>
        public static Macro8003Configuration ToMacro8003(OpenMacro macro, AlveVik site, int controllerId, IConfigurationDataReader configurationReader)
        {
            // Fallback limit, used only when Name carries no StringLength attribute.
            var maxLenght = 20;

            var node = new Macro8003Configuration
            {
                Id = macro.LogicalId,
                Name = macro.ObjectName,
                Enabled = macro.IsEnabled,
                RevisionId = macro.Version,
                ParentDeviceId = controllerId
            };

            // The limit is read from the target type's own attribute, so truncation follows
            // whatever maximum Macro8003Configuration declares. For example, a 25-character name
            // with Maximum 16 keeps its first 16 characters, and shorter names are left as they
            // are.
            var att = node.GetType().GetProperty("Name").GetCustomAttribute(typeof(StringLengthAttribute)) as StringLengthAttribute;

            if (att != null)
                maxLenght = att.Maximum;

            if (node.Name.Length > maxLenght)
                node.Name = node.Name.Substring(0, maxLenght);

            // Conditions and actions use the same converter. One source expression can yield zero
            // strings or several (one per matching object id), so array positions need not match
            // source positions.
            node.Conditions = convertExpression(macro.Conditions, site, configurationReader);

            node.Actions = convertExpression(macro.Actions, site, configurationReader);

            return node;
        }

        /// <summary>
        /// Updates an OpenMacro with the values of a Configuration8003Macro
        /// </summary>
        /// <param name="macro">macro that will be filled with the values of the MC8003Macro</param>
        /// <param name="node">node with the values that will be translated to the macro</param>
        /// <param name="controllerId">Controller where the macro will be sent.</param>
        public static void ToOpenMacro(OpenMacro macro, Macro8003Configuration node, int controllerId)
        {
            // The count check sits inside the lock so that only the first caller fills the shared
            // list; later callers see a non-zero count and skip the scan.
            lock (expressionList)
            {
                if (expressionList.Count == 0)
                    getList();
            }

            macro.ObjectName = node.Name;

            macro.IsTranslatedObject = true;

            macro.IsEnabled = node.Enabled;

            // Clearing first makes the call replace the macro's expressions rather than append to
            // them, so repeated calls do not duplicate entries.
            macro.Conditions.Clear();

            foreach (var condition in node.Conditions)
            {
                // Each stored string is kept word for word as an unknown condition. When the macro
                // is sent back through ToMacro8003, the unknown branch returns the same text.
                macro.Conditions.Add(convertCondition(condition, controllerId));
            }

            macro.Actions.Clear();

            foreach (var action in node.Actions)
            {
                macro.Actions.Add(convertAction(action, controllerId));
            }
        }

        /// <summary>
        /// Builds the controller strings for one list of expressions, preserving their order. Known
        /// expressions are resolved through reflection on their runtime type; unknown ones
        /// contribute their raw text.
        /// </summary>
        private static string[] convertExpression(IList<OpenMacroExpression> expressions, AlveVik site, IConfigurationDataReader configurationReader)
        {
            List<string> list = new List<string>();

            foreach (var expression in expressions)
            {
                if (!(expression is UnknownMacroCondition) && !(expression is UnknownMacroAction))
                {
                    // Selected is tried as a property name first, then as a method name. If it
                    // matches neither, the expression produces no output at all.
                    var prop = expression.GetType().GetProperty(expression.Selected);

                    if (prop != null)
                    {
                        getProperty(list, prop, expression, site.Id, configurationReader);
                    }
                    else
                    {
                        var mtd = expression.GetType().GetMethod(expression.Selected);
                        if (mtd != null)
                        {
                            getMethod(list, mtd, expression, site.Id, configurationReader);
                        }
                    }
                }
                else
                {
                    if (expression is UnknownMacroCondition)
                        list.Add(((UnknownMacroCondition)expression).Condition);
                    else
                        list.Add(((UnknownMacroAction)expression).Action);
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Chooses the controller-side property name (a ControllerName attribute overrides
        /// Selected), the node name, and, for non-primitive property types, the type prefix. It
        /// then dispatches by object type and that final name. The special cases test the
        /// overridden name, not Selected.
        /// </summary>
        private static void getProperty(List<String> list, PropertyInfo pInfo, OpenMacroExpression expression, long siteId, IConfigurationDataReader configurationReader)
        {
            string prName = expression.Selected;
            var att = pInfo.GetCustomAttribute(typeof(ControllerNameAttribute)) as ControllerNameAttribute;
            if (att != null)
                prName = att.Name;


            string nodeName = getNodeName(expression.ObjectType);

            string underlyingType = string.Empty;
            // Primitive values are written as bare literals. Other types, such as enums, are
            // written as Type.Value, and a ControllerName attribute on the type itself can replace
            // the type name.
            if (!pInfo.PropertyType.IsPrimitive)
            {
                underlyingType = pInfo.PropertyType.UnderlyingSystemType.Name;
                att = pInfo.PropertyType.UnderlyingSystemType.GetCustomAttribute(typeof(ControllerNameAttribute)) as ControllerNameAttribute;
                if (att != null)
                {
                    underlyingType = att.Name;
                }
            }

            // Group ids on cards and card templates are written straight from the object ids, with
            // no configuration lookup and no site filter.
            if ((expression.ObjectType == OpenAlveVikType.AccessCardTemplate || expression.ObjectType == OpenAlveVikType.AccessCard) &&
                prName == "GroupId")
            {
                getFromGroupId(list, nodeName, prName, expression);
            }
            else if (expression.ObjectType == OpenAlveVikType.Reader && prName == "LogicalKeypadId" ||
                expression.ObjectType == OpenAlveVikType.AccessCardTemplate && prName == "LogicalReaderId")
            {
                // Keypad references on readers and reader references on card templates are stored
                // ids that must be turned into controller logical ids.
                getIdCheck(list, nodeName, prName, pInfo, expression, siteId, configurationReader);
            }
            else if (expression.ObjectType == OpenAlveVikType.AccessCard && prName == "UserId")
            {
                // Same id translation for a card's user, but without requiring the user's
                // configuration to belong to the target site.
                getIdCheck(list, nodeName, prName, pInfo, expression, siteId, configurationReader, true);
            }
            else
                getFromAlveVik(list, nodeName, prName, underlyingType, pInfo, expression, siteId, configurationReader);
        }

        /// <summary>
        /// Emits one comparison per object id whose configuration exists and belongs to the site;
        /// other ids are skipped silently. For example, with node Door, logical id 3, a
        /// non-primitive property Mode of type DoorMode and value Normal, the specific form is
        /// "((Door[3]).Mode==DoorMode.Normal)" and the general form is
        /// "(Door.Mode==DoorMode.Normal)".
        /// </summary>
        private static void getFromAlveVik(List<string> list, string nodeName, string propertyName, string underlyingName, PropertyInfo pInfo, OpenMacroExpression expression, long siteId, IConfigurationDataReader configurationReader)
        {
            foreach (var objId in expression.ObjectIds)
            {
                AlveVik objData = configurationReader.ReadConfigurationData(objId);

                if (objData != null && objData.SiteId == siteId)
                {
                    string data = string.Empty;
                    if (specificNode(expression))
                    {
                        if (pInfo.PropertyType.IsPrimitive)
                        {
                            // Lowercasing renders a bool as "true" or "false" rather than .NET's
                            // "True" or "False".
                            data = string.Format("(({0}[{1}]).{2}=={3})", nodeName, objData.LogicalId, propertyName,
                                pInfo.GetValue(expression, null).ToString().ToLower());
                        }
                        else
                        {
                            data = string.Format("(({0}[{1}]).{2}=={3}.{4})", nodeName, objData.LogicalId, propertyName,
                                underlyingName, pInfo.GetValue(expression, null));
                        }
                    }
                    else
                    {
                        if (pInfo.PropertyType.IsPrimitive)
                        {
                            data = string.Format("({0}.{1}=={2})", nodeName, propertyName,
                                pInfo.GetValue(expression, null).ToString().ToLower());
                        }
                        else
                        {
                            data = string.Format("({0}.{1}=={2}.{3})", nodeName, propertyName, underlyingName, pInfo.GetValue(expression, null));
                        }
                    }

                    list.Add(data);
                }
            }
        }

        private static void getFromGroupId(List<string> list, string nodeName, string propertyName, OpenMacroExpression expression)
        {
            foreach (var objId in expression.ObjectIds)
            {
                string data = string.Format("({0}.{1}=={2})", nodeName, propertyName, objId);

                list.Add(data);
            }
        }

        /// <summary>
        /// Writes the property's id as a controller logical id. Only primitive property types pass
        /// the filter, because a non-primitive type cannot hold an id.
        /// </summary>
        private static void getIdCheck(List<string> list, string nodeName, string propertyName, PropertyInfo pInfo, OpenMacroExpression expression, long siteId, IConfigurationDataReader configurationReader, bool noSiteCheck = false)
        {
            foreach (long objId in expression.ObjectIds)
            {
                AlveVik objData = configurationReader.ReadConfigurationData(objId);
                // If the value is not primitive, then it is some sort of struct/enum,
                // and we don't want to continue on, since we're expecting an Id.
                if (objData != null && pInfo.PropertyType.IsPrimitive && (objData.SiteId == siteId || noSiteCheck))
                {
                    string data = string.Empty;

                    // The unboxing cast requires the property to be declared as long; a boxed int
                    // would throw here.
                    long actualId = (long)pInfo.GetValue(expression, null);
                    // The logical id is used only when the object id equals the property's value;
                    // otherwise 0 is written. For example, ObjectIds {42} with value 42 and
                    // logical id 7 gives "(Reader.LogicalKeypadId==7)", while value 50 gives
                    // "==0".
                    int controllerId = objId == actualId ? objData.LogicalId : 0;

                    // An object id of 0 means the property's own id is looked up instead; its
                    // logical id is used when that configuration exists, and 0 remains otherwise.
                    if (objId == 0)
                    {
                        objData = configurationReader.ReadConfigurationData(actualId);

                        if (objData != null)
                            controllerId = objData.LogicalId;
                    }

                    data = string.Format("({0}.{1}=={2})", nodeName, propertyName, controllerId);

                    list.Add(data);
                }
            }
        }

        /// <summary>
        /// Emits call text per object id in the site. A ControllerName attribute can rename the
        /// method, and the parameters come from the expression's matching properties.
        /// </summary>
        private static void getMethod(List<String> list, MethodInfo mInfo, OpenMacroExpression expression, long siteId, IConfigurationDataReader configurationReader)
        {
            string method = expression.Selected;
            var att = mInfo.GetCustomAttribute(typeof(ControllerNameAttribute)) as ControllerNameAttribute;
            if (att != null)
                method = att.Name;

            foreach (var objId in expression.ObjectIds)
            {
                AlveVik objData = configurationReader.ReadConfigurationData(objId);

                if (objData != null && objData.SiteId == siteId)
                {
                    StringBuilder data = new StringBuilder();

                    string open_macro_function;

                    string param = getParameters(mInfo, expression, configurationReader);
                    // For these three calls, a sole argument of "0" is dropped, so
                    // "Door.Unlock(0)" becomes "Door.Unlock()".
                    if (expression.ObjectType == OpenAlveVikType.Output && method == "Set" && param == "0" ||
                        expression.ObjectType == OpenAlveVikType.Door && method == "Block" && param == "0" ||
                        expression.ObjectType == OpenAlveVikType.Door && method == "Unlock" && param == "0")
                    {
                        param = "";
                    }

                    // The prefix is the raw enum name, not getNodeName, so AccessCardTemplate is
                    // not mapped to AccessCard for method calls.
                    if (specificNode(expression))
                        open_macro_function = string.Format("({0}[{1}]).{2}({3})", expression.ObjectType, objData.LogicalId, method, param);
                    else
                        open_macro_function = string.Format("{0}.{1}({2})", expression.ObjectType, method, param);

                    data.Append(open_macro_function);

                    // In a condition the call becomes a parenthesised boolean test, for example
                    // "(Door.IsLocked()==true)"; in an action it stays a bare call.
                    if (expression.ConditionExpression)
                    {
                        data.Append("==true");
                        list.Add("(" + data.ToString() + ")");
                    }
                    else
                    {
                        list.Add(data.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether output is indexed by logical id. By default it is, except for
        /// Controller. If the runtime type's ObjectIds property carries an AlveVikType attribute,
        /// indexing happens only when that attribute's type equals the expression's object type.
        /// </summary>
        private static bool specificNode(OpenMacroExpression expression)
        {
            // if controller then not specific node
            bool retval = expression.ObjectType != OpenAlveVikType.Controller;

            var prop = expression.GetType().GetProperty("ObjectIds");
            var att = prop.GetCustomAttribute(typeof(AlveVikTypeAttribute)) as AlveVikTypeAttribute;
            if (att != null)
            {
            retval = att.ObjectType == expression.ObjectType;
            }
            return retval;
        }

        /// <summary>
        /// Card templates share the AccessCard node, so their comparisons target card fields; every
        /// other type uses its enum name unchanged.
        /// </summary>
        private static string getNodeName(OpenAlveVikType type)
        {
            string retVal = string.Empty;
            switch (type)
            {
                case OpenAlveVikType.AccessCardTemplate:
                    retVal = "AccessCard";
                    break;
                default:
                    retVal = type.ToString();
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Builds a comma-separated argument list by reading, for each method parameter, the
        /// expression property with the same name capitalised. For example, parameter duration
        /// reads Duration, and such a property must exist.
        /// </summary>
        private static string getParameters(MethodInfo mInfo, OpenMacroExpression expression, IConfigurationDataReader configurationReader)
        {
            StringBuilder data = new StringBuilder();

            foreach (var parameter in mInfo.GetParameters())
            {
                string prName = parameter.Name.ToUpper()[0] + parameter.Name.Substring(1);

                object value = expression.GetType().GetProperty(prName).GetValue(expression, null);

                // With a TimeFormat attribute, the value is formatted with that attribute's
                // pattern and quoted when the attribute's ParameterType is string. Without it, the
                // value is written as total seconds, so 1.5 minutes becomes 90.
                if (parameter.ParameterType == typeof(TimeSpan))
                {
                    TimeSpan time = (TimeSpan)value;
                    var att = expression.GetType().GetProperty(prName).GetCustomAttribute(typeof(TimeFormatAttribute)) as TimeFormatAttribute;
                    if (att != null)
                    {
                        bool isString = att.ParameterType == typeof(string);
                        if (isString)
                            data.Append("\"");
                        data.Append(time.ToString(att.Format));
                        if (isString)
                            data.Append("\"");
                    }
                    else
                    {
                        data.Append(time.TotalSeconds);
                    }
                }
                else if (parameter.ParameterType.IsEnum)
                {
                    string type = parameter.ParameterType.UnderlyingSystemType.Name;
                    var att = expression.GetType().GetProperty(prName).GetCustomAttribute(typeof(ControllerNameAttribute)) as ControllerNameAttribute;
                    if (att != null)
                    {
                        type = att.Name;
                    }
                    data.Append(type);
                    data.Append(".");
                    data.Append(value);
                }

                else if (parameter.ParameterType == typeof(long) && prName == "Area")
                {
                    AlveVik objData = (AlveVik)configurationReader.ReadConfigurationData((long)value);
                    data.Append(objData != null ? objData.LogicalId : 0);
                }
                else
                {
                    data.Append(value);
                }

                // A comma follows every argument, and the final one is removed afterwards. For
                // example, "5,Mode.On," becomes "5,Mode.On"; with no parameters the result is
                // empty.
                data.Append(",");
            }

            string retVal = data.ToString();

            if (retVal.Length > 0 &&
                retVal[retVal.Length - 1] == ',')
                retVal = retVal.Remove(retVal.Length - 1);

            return retVal;
        }

        /// <summary>
        /// Scans the assembly that defines AlveVik to build the shared expression list.
        /// </summary>
        private static void getList()
        {
            // find all property types in AlveVik extensions.
            var obj = typeof(AlveVik);
            Assembly assembly = obj.Assembly;

            // Only classes in AlveVik's assembly that derive from OpenMacroExpression are
            // scanned.
            IEnumerable<Type> types = assembly.GetTypes().Where(t => t.IsClass && typeof(OpenMacroExpression).IsAssignableFrom(t));

            foreach (var type in types)
            {
                OpenAlveVikType openType = OpenAlveVikType.None;
                bool isCondExpression = false;

                // Classes without an AlveVikTypeExpression attribute are still recorded, with type
                // None and a condition flag of false.
                var att = type.GetCustomAttribute(typeof(AlveVikTypeExpressionAttribute)) as AlveVikTypeExpressionAttribute;
                if (att != null)
                {
                    openType = att.ObjectType;
                    isCondExpression = att.ConditionExpression;
                }

                // Attributes are matched on the member itself (inherit is false), and only
                // DisplayExpression-marked members are recorded. The key matches Selected values,
                // and the value is the controller name.
                foreach (var prop in type.GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p =>
                    p.GetCustomAttributes(typeof(DisplayExpressionAttribute), false).Length > 0))
                {
                    string key = prop.Name; // Selected.
                    string value = prop.Name; // Property Name
                    var nameAtt = prop.GetCustomAttribute(typeof(ControllerNameAttribute)) as ControllerNameAttribute;
                    if (nameAtt != null)
                        value = nameAtt.Name;
                    expressionList.Add(new Tuple<OpenAlveVikType, bool, Type, string, string, MemberTypes>(openType, isCondExpression, type, key, value, MemberTypes.Property));
                }

                foreach (var met in type.GetMethods(BindingFlags.Instance | BindingFlags.Public).Where(p =>
                    p.GetCustomAttributes(typeof(DisplayExpressionAttribute), false).Length > 0))
                {
                    // Each overload of a marked method adds its own tuple with the same key.
                    string key = met.Name; // Selected.
                    string value = met.Name; // Method Name.
                    var nameAtt = met.GetCustomAttribute(typeof(ControllerNameAttribute)) as ControllerNameAttribute;
                    if (nameAtt != null)
                        value = nameAtt.Name;
                    expressionList.Add(new Tuple<OpenAlveVikType, bool, Type, string, string, MemberTypes>(openType, isCondExpression, type, key, value, MemberTypes.Method));
                }
            }
        }

        /// <summary>
        /// Converts a condition string to an expression
        /// </summary>
        /// <param name="condition">Availible condition</param>
        /// <param name="controllerId">Controller, usually the 'physical controller'.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "controllerId")]
        private static OpenMacroExpression convertCondition(string condition, int controllerId)
        {
            OpenMacroExpression retVal = null;

            // The text is wrapped without parsing, so controllerId has no effect on the result.
            retVal = new UnknownMacroCondition(null) { Condition = condition };

            return retVal;
        }

        /// <summary>
        /// Converts an action string to an expression
        /// </summary>
        /// <param name="action">Available Action</param>
        /// <param name="controllerId">Controller, usually the 'physical controller'.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "controllerId")]
        private static OpenMacroExpression convertAction(string action, int controllerId)
        {
            OpenMacroExpression retVal = null;

            // Actions are wrapped the same way, so ToMacro8003 writes their text back unchanged.
            retVal = new UnknownMacroAction(null) { Action = action };

            return retVal;
        }
    }
}
