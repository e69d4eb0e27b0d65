/*
 * Device node configuration that can build its own child point configurations from the
 * ChildCountAttribute metadata on its type. The public create methods pick the attributes whose
 * child type name contains a filter. They make CreateCount instances of each non-abstract child
 * type and reset every new node from its DefaultValue attributes. Each node then gets Id 0, a
 * point number from 1 and this device's Id as its parent. A static helper works the other way,
 * finding the device types in a child type's assembly that declare a count for that child.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Solrovia.Core.Contracts
{
    using Attributes;
    using Serialization.Formatters.Asn1;

    public class DeviceConfigurationBase : NodeConfiguration
    {
        /// <summary>
        /// Narrows the inherited Id range to 1–256 for devices.
        /// </summary>
        [Range(1, 256)]
        [DefaultValue(1)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.General, 1)]
        [UnisonDisplay(UnisonDisplayCategory.Basic, UnisonDisplaySubCategory.Id, Order = 1, IsIdentifier = true)]
        public override int Id { get; set; }

        public override NodeCategory Category => NodeCategory.Device;

        [HideProperty(true)]
        [DefaultValue(false)]
        [Asn1Ignore]
        public virtual bool AutoCreateChildren { get; set; }

        [HideProperty(true)]
        [DefaultValue("")]
        [Asn1Ignore]
        public string AutoCreateConfiguration { get; set; }

        /// <summary>
        /// Scans only the assembly that defines childType, including DeviceConfigurationBase
        /// itself. A device type maps to the Count of its first ChildCountAttribute whose ChildType
        /// is childType or a base of it. Types without such an attribute are left out, so an empty
        /// result means no device declares that child.
        /// </summary>
        public static IDictionary<System.Type, int> GetAllDevicesWithChildType(System.Type childType)
        {
            var devices = new Dictionary<System.Type, int>();
            foreach (var type in childType.Assembly.GetTypes().Where(t => typeof(DeviceConfigurationBase).IsAssignableFrom(t)))
            {
                var customAttributes = type.GetCustomAttributes(typeof(ChildCountAttribute), true);
                var ra = customAttributes.Select(t => (ChildCountAttribute)t).FirstOrDefault(c => c.ChildType.IsAssignableFrom(childType));
                if (ra != null && !devices.ContainsKey(type))
                {
                    devices.Add(type, ra.Count);
                }
            }
            return devices;
        }

        /// <summary>
        /// Builds the child nodes whose type name contains "8001"; the "8003" variant below works
        /// the same way with its own filter.
        /// </summary>
        public virtual IEnumerable<ConfigurationBase> Create8001ChildPoints()
        {
            return createChildPoints("8001");
        }

        public virtual IEnumerable<ConfigurationBase> Create8003ChildPoints()
        {
            return createChildPoints("8003");
        }

        private IEnumerable<ConfigurationBase> createChildPoints(string filter)
        {
            var retList = new List<ConfigurationBase>();
            // Attributes are read with inheritance, so counts declared on base device classes also
            // produce children. The filter is a plain substring test on the child type's simple
            // name.
            foreach (var childCountAttribute in GetType().GetCustomAttributes(typeof(ChildCountAttribute), true).OfType<ChildCountAttribute>().Where(childCountAttribute => childCountAttribute.ChildType.Name.Contains(filter)))
            {
                // Example: CreateCount 3 gives loop values 0, 1 and 2, which become point numbers
                // 1, 2 and 3. An abstract child type passes every loop step without producing a
                // node.
                for (int j = 0; j < childCountAttribute.CreateCount; j++)
                {
                    if (!childCountAttribute.ChildType.IsAbstract)
                    {
                        CreateNodeInstance(childCountAttribute, j, retList);
                    }
                }
            }

            return retList;
        }

        private void CreateNodeInstance(ChildCountAttribute childCountAttribute, int nodeCounter, List<ConfigurationBase> nodeList)
        {
            // Needs a public parameterless constructor on the child type. An instance that is not
            // a ConfigurationBase is dropped without adding anything.
            var newNode = System.Activator.CreateInstance(childCountAttribute.ChildType);

            var node = newNode as ConfigurationBase;
            if (node == null) return;

            SetDefaultValues(node, childCountAttribute, nodeCounter);

            nodeList.Add(node);
        }

        private void SetDefaultValues(ConfigurationBase node, ChildCountAttribute childCountAttribute, int nodeCounter)
        {
            // SetDefaults runs first because it would otherwise overwrite the values set after it.
            // Id is then forced to 0, replacing the declared default of 1.
            node.SetDefaults();
            node.Id = 0;
            SetPointNumberOnParent(node, childCountAttribute, nodeCounter);
            SetParentDeviceId(node);
        }

        private void SetPointNumberOnParent(ConfigurationBase node, ChildCountAttribute childCountAttribute, int nodeCounter)
        {
            // The property is looked up by name on the child type, so child types without
            // PointNumberOnParent get no number.
            PropertyInfo pointNumberProperty = childCountAttribute.ChildType.GetProperty("PointNumberOnParent");
            if (pointNumberProperty == null) return;
            // Stores the 1-based position, so the property must accept an int.
            pointNumberProperty.SetValue(node, nodeCounter + 1, null);
        }

        private void SetParentDeviceId(ConfigurationBase node)
        {
            // Only node configurations have a parent link. This device's Id at the moment of the
            // call is copied, so the Id must be set before children are created.
            NodeConfiguration nodeConfiguration = node as NodeConfiguration;
            if (nodeConfiguration != null)
                nodeConfiguration.ParentDeviceId = this.Id;
        }

        /// <summary>
        /// Undefined unless a concrete device type overrides it.
        /// </summary>
        public virtual HardwareType HardwareType => HardwareType.Undefined;
    }
}
