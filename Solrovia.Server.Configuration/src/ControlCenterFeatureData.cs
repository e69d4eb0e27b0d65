/*
 * Holds a list of ControlCenterFeature items, serialized as a data contract under the member name
 * "data".
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Solrovia.Server
{
    [DataContract]
    class ControlCenterFeatureData 
    {
        [DataMember(Name= "data")]
        List<ControlCenterFeature> data = new List<ControlCenterFeature>();


        /// <summary>
        /// Returns the backing list itself, so changes made through it change what gets serialized.
        /// </summary>
        public IList< ControlCenterFeature > Data 
        {
            get { return data; }
        }
    }
}
