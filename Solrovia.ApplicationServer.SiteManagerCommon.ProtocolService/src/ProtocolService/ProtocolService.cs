namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;

    using Solrovia.ApplicationServer.Common;
    using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
    using Solrovia.Diagnostics;
    using Solrovia.Messaging;

    /// <summary>
    /// Provides a method to view the details of a single protocol service.
    /// </summary>
    [CLSCompliant(false)]
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "The class name is the same as the namespace name which is better from a usability viewpoint.")]
    [Serializable]
    public class ProtocolService : ProtocolServicePropertyObject
    {
        /// <summary>
        /// The object Id.
        /// </summary>
        private long id;

        /// <summary>
        /// The object's node Id
        /// </summary>
        private long nodeId;

        /// <summary>
        /// The object's region Id
        /// </summary>
        private int regionId = 1;

        /// <summary>
        /// The IPAC node type.
        /// </summary>
        private NodeType nodeType = NodeType.ProtocolService;

        /// <summary>
        /// The object's name maintenance is controlled by the protocol service.
        /// </summary>
        private readonly string objectName = "None";

        /// <summary>
        /// Initializes a new instance of the <see cref="ProtocolService"/> class.
        /// </summary>
        public ProtocolService()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProtocolService"/> class.
        /// </summary>
        /// <param name="id">The unique Id.</param>
        /// <param name="objectName">The object name.</param>
        /// <param name="regionId">The region Id. </param>
        /// <param name="nodeId">The node Id</param>
        public ProtocolService(long id, string objectName, int regionId, int nodeId)
        {
            // The region goes through the RegionId property, while id and nodeId are set on the
            // fields directly.
            this.id = id;
            this.RegionId = regionId;
            this.nodeId = nodeId;
            // An empty name keeps the default "None".
            if (objectName.Length > 0)
            {
                this.objectName = objectName;
            }
        }

        /// <summary>
        /// The parent Id (if exists).
        /// </summary>
        private readonly long? parentId = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProtocolService"/> class.
        /// </summary>
        /// <param name="controller">The controller.</param>
        public ProtocolService(IProtocolServiceController controller)
        {
            // The controller must be set before GetRegions. Save, ValidateData and SystemId also
            // use it later.
            this.Controller = controller;
            DataTable regions = this.Controller.GetRegions();
            // With no regions the default region 1 is kept. Otherwise the first row's Id becomes
            // the default.
            if (regions != null && regions.Rows.Count > 0)
            {
                // The cast needs the Id column to hold Int32 values. Any other type throws
                // InvalidCastException.
                this.RegionId = (int)regions.Rows[0]["Id"];
            }
        }

        /// <summary>
        /// Gets or sets the id of the object when it is saved to the database.
        /// </summary>
        [Browsable(false)]
        public long AlveVikId
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// Gets or sets the node type.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_NodeType")]
        [LocCategory("AlveVik_Category_Identification")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [ReadOnly(true)]
        [TypeConverter(typeof(NodeTypeConverter))]
        [LocDescription("ProtocolServiceProperty_Description_NodeType")]
        public NodeType NodeType
        {
            get
            {
                return this.nodeType;
            }

            set
            {
                this.nodeType = value;
            }
        }

        /// <summary>
        /// Gets or sets the region Id.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_RegionId")]
        [LocCategory("AlveVik_Category_Identification")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [TypeConverter(typeof(RegionIdConverter))]
        [LocDescription("ProtocolServiceProperty_Description_RegionId")]
        public int RegionId
        {
            get
            {
                return this.regionId;
            }

            set
            {
                this.regionId = value;
            }
        }

        /// <summary>
        /// Gets or sets the node Id.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_NodeId")]
        [LocCategory("AlveVik_Category_Identification")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("ProtocolServiceProperty_Description_NodeId")]
        public long NodeId
        {
            get { return this.nodeId; }
            set { this.nodeId = value; }
        }

        /// <summary>
        /// Gets the System Id of the protocol service, as determined by the region.
        /// </summary>
        public ushort SystemId
        {
            get
            {
                // The region is looked up through the controller on every read. In an unchecked
                // context the cast keeps the low 16 bits, e.g. 70000 becomes 4464.
                return (ushort)Controller.GetRegion(RegionId).SystemId;
            }
        }

        /// <summary>
        /// Gets the name of the solrovia object.
        /// </summary>
        [Browsable(false)]
        public string ObjectName
        {
            get
            {
                return this.objectName;
            }
        }

        /// <summary>
        /// Gets the id of the parent solrovia object.
        /// </summary>
        [Browsable(false)]
        public long? ParentId
        {
            get
            {
                return this.parentId;
            }
        }
        #region PropertyObjectBase abstract methods
        /// <summary>
        /// Saves the ProtocolService config to EMCS database with updates in the IPropertyObject.
        /// </summary>
        /// <returns>True if object has been saved successfully.</returns>
        public override bool Save()
        {
            // The assert only runs in debug builds. In a release build a null controller fails on
            // the next call instead.
            System.Diagnostics.Debug.Assert(this.Controller != null, "Must have a non-null controller to save the ProtocolService() class.");

            // The controller's returned id always replaces the stored one, even when it is 0 or
            // less and so marks a failed save.
            this.AlveVikId = this.Controller.SaveProtocolService(this);
            if (this.AlveVikId > 0)
            {
                // Version is bumped only when the save returned a positive id.
                ++this.Version;
            }

            return this.AlveVikId > 0;
        }

        /// <summary>
        /// This validates all properties raising cross-property issues not covered with individual property
        /// TypeConverters.
        /// </summary>
        /// <returns>
        /// True if all the cross-property validations have been passed.
        /// </returns>
        public override bool ValidateData()
        {
            // Clear the error message
            base.ErrorMessage = string.Empty;

            // The node Id must be positive. The default 0 fails here before the controller is
            // queried.
            if (!(this.nodeId > 0))
            {
                base.ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("ProtocolServiceProperty_ProtocolServiceError_NodeId");
                return false;
            }

            // Every validation reloads all protocol services from the controller.
            DataTable protocolServices = this.Controller.GetProtocolServices(ProtocolServiceConfigViewType.All);

            HashSet<Tuple<int, long>> protocolServiceIds = new HashSet<Tuple<int, long>>();
            foreach (DataRow dr in protocolServices.Rows)
            {
                // A saved object (id > 0) skips its own row so it does not clash with itself. A
                // new object (id 0) is checked against every row.
                if (this.id > 0 && Convert.ToInt64(dr["Id"]) == this.id)
                {
                    continue;
                }

                // The casts need RegionId to be Int32 and NodeId to be Int64. Each row becomes a
                // pair such as (1, 42).
                protocolServiceIds.Add(new Tuple<int, long>((int)dr["RegionId"], (long)dr["NodeId"]));
            }

            // Detect duplicate region and node Id
            if (protocolServiceIds.Contains(new Tuple<int, long>(this.RegionId, this.NodeId)))
            {
                base.ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("ProtocolServiceProperty_ProtocolServiceError_RegionIdNodeId");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Based on the domain rules, validates if the property object can be saved to EMCS database for
        /// the given property name and its value.
        /// </summary>
        /// <param name="propName">The property name being modified and to be validated.</param>
        /// <param name="newValue">The new value of the property.</param>
        /// <returns>
        /// True if property object with the given property value passes all the validations.
        /// </returns>
        public override bool ValidateData(string propName, object newValue)
        {
            // Per-property checks always pass here. Only the whole-object ValidateData() rejects
            // anything.
            return true;
        }
        #endregion
    }
}
