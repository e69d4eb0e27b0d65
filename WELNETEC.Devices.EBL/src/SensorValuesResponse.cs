/*
 * Carries sensor readings in a data contract keyed by an integer, each with its technical number
 * and its momentary, weekly, minimum, maximum and performance values held as strings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace WELNETEC.Devices.EBL
{
    [DataContract]
    public class SensorValuesResponse
    {
        private Dictionary<int, SensorValue> m_pSensorValues;
        [DataMember]
        public Dictionary<int, SensorValue> SensorValues
        {
            get { return m_pSensorValues; }
            set { m_pSensorValues = value; }
        }
    }

    public class SensorValue
    {
        public string TechnicalNoStr { get; set; }
        public string Momentary { get; set; }
        public string Weekly { get; set; }
        public string Minimum { get; set; }
        public string Maximum { get; set; }
        public string Performance { get; set; }
    }
}
