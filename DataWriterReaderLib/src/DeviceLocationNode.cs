/*
 * A tree node for device locations. The constructor starts Childrens as an empty list, so a new
 * node is a leaf and children can be added right away.
 */
using System.Collections.Generic;

namespace DataWriterReaderLib {
    public class DeviceLocationNode {
        public DeviceLocationNode() {
            this.Childrens = new List<DeviceLocationNode>();
        }

        public string UniqueId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int Size { get; set; }
        public List<DeviceLocationNode> Childrens { get; set; }
    }
}
