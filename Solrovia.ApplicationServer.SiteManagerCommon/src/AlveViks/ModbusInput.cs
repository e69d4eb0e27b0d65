using System;
using System.ComponentModel;
using System.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.Serialization;
using Solrovia.ApplicationServer.SiteManagerCommon;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// A Modbus Input is a logical connection to a Modbus device in a Solrovia Controller.
    /// </summary>
    [Serializable]
    public class ModbusInput : BmsInputSettings
    {
        /// <summary>
        /// 0 means not yet assigned. The getter then asks the server for the next number.
        /// </summary>
        private int pointNumber = 0;

        /// <summary>
        /// Gets or sets the point number on device.
        /// </summary>
        /// <value>The point number on device.</value>
        [LocDisplayName("Modbus_Display_PointNumberOnDevice")]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [TypeConverter(typeof(ModbusInputConverter))]
        [LocDescription("Modbus_Description_PointNumberOnDevice")]
        [RtuConfigurationBlock("BM3")]
        public int PointNumberOnDevice
        {
            get
            {
                // Assigned lazily on first read. A result of 0, when there is no controller or no
                // parent, is not cached, so the query runs again on the next read.
                if (pointNumber == 0)
                {
                    pointNumber = getNextPointNumberOnDevice();
                }

                return pointNumber;
            }

            set
            {
                // Setting 0 turns automatic assignment back on for the next read.
                pointNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the input.
        /// </summary>
        /// <value>The type of the input.</value>
        [Browsable(false)]
        public BmsInputType InputType { get; set; }

        /// <summary>
        /// Populates the DataTable of fields to persist in the data store.  Base class fields
        /// of this class will also add their properties.
        /// </summary>
        /// <param name="propertyPath">The property path.</param>
        /// <param name="propertiesToFill">The DataTable to populate</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            // Reading the property here can send a server query when no number has been assigned
            // yet.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "PointNumberOnDevice", PointNumberOnDevice);
        }

        private int getNextPointNumberOnDevice()
        {
            int nextId = 0;
            if (Controller != null && ParentId > 0)
            {
                // Site, parent and input type name together keep the numbering per device and per
                // input type.
                object[] parameters = new object[] 
                {
                    SiteId,
                    ParentId, 
                    InputType.ToString() 
                };
                byte[] bytes = Controller.GetBmsInputsConnectedToDevice(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(parameters));
                DataTable inputDataRetrieved = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(bytes).Copy();
                // The next number is the highest in use plus one, not the lowest gap. For example,
                // points 1, 2 and 5 give 6. With no rows, Compute returns DBNull, which gives 1.
                object value = inputDataRetrieved.Compute("Max(PointNumberOnDevice)", "");
                if (value != DBNull.Value)
                {
                    nextId = ((int)value + 1);
                }
                else
                {
                    nextId = 1;
                }
            }

            return nextId;
        }
    }
}
