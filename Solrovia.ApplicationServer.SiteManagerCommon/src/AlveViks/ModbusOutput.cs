using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Provides a settings class for a output.
    /// </summary>
    [Serializable]
    public class ModbusOutput : BmsOutputSettings
    {
        private int pointNumber;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModbusOutput"/> class.
        /// </summary>
        public ModbusOutput()
        {
        }

        /// <summary>
        /// Gets or sets the point number on the device.
        /// </summary>
        [LocDisplayName("BmsOutput_Display_PointNumberOnDevice")]
        [LocDescription("BmsOutput_Description_PointNumberOnDevice")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(ModbusOutputConverter))]
        [RtuConfigurationBlock("BM3")]
        public int PointNumberOnDevice
        {
            get
            {
                // Zero means unassigned. The first read fills in the next free number. Without a
                // controller or a positive parent id it stays 0, and every read tries again.
                // Setting 0 also forces a new number on the next read.
                if (pointNumber == 0) //it has not been initialised yet and will be retrieved from database
                {
                    pointNumber = getNextPointNumberOnDevice();
                }

                return pointNumber;
            }

            set
            {
                pointNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the site id.
        /// </summary>
        [Browsable(false)]
        public long SiteId { get; set; }

        /// <summary>
        /// Gets or sets the parent id.
        /// </summary>
        [Browsable(false)]
        public long ParentId { get; set; }

        /// <summary>
        /// Gets the properties to save.
        /// </summary>
        /// <param name="propertyPath">Path of the property.</param>
        /// <param name="propertiesToFill">The properties to fill.</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            // Reading the property here can assign a point number as a side effect before it is
            // saved.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "PointNumberOnDevice", PointNumberOnDevice);
        }

        /// <summary>
        /// Next number is the highest existing number plus one, so gaps are not reused. For
        /// example, points 3 and 5 give 6. With no rows, Max yields DBNull and the result is 1.
        /// </summary>
        private int getNextPointNumberOnDevice()
        {
            int result = 0;
            if (this.Controller != null && ParentId > 0)
            {
                // The argument order is type, site, parent, the same array ModbusOutputConverter
                // builds for its list.
                object[] deviceArguments = new object[] { OpenAlveVikType.ModbusOutput, SiteId, ParentId };
                var data = Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(deviceArguments));
                var dataDeserialized = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(data).Copy();
                // Get the maximum value
                var highestPointNumber = dataDeserialized.Compute("Max(PointNumberOnDevice)", "");
                if (!highestPointNumber.Equals(DBNull.Value))
                    result = (int)highestPointNumber + 1;
                else
                    result = 1;
            }
            return result;
        }
    }
}
