using System.Collections.Generic;
using System.Linq;
using CALRIVEX.control.GUI.ARPanel;

namespace CALRIVEX.control.GUI.ORPanel
{
    /// <summary>
    /// One row of the operation log result (a topelog record, as ClsOpeLogSearch writes it).
    /// </summary>
    public class OperationLogItem
    {
        public string DateTime { get; set; }
        public string Unit { get; set; }
        public string OpeType { get; set; }
        public string OpeID { get; set; }
        public string OpeName { get; set; }
        public string CtrlName { get; set; }
        public string Monitor { get; set; }
        public string Camera { get; set; }
        public string Recorder { get; set; }
        public string Param { get; set; }
        public string MsgDesc { get; set; }
        /// <summary>DateTime as the list shows it.</summary>
        public string Time { get; set; }

        public static List<OperationLogItem> Parse(string resultXml)
        {
            return ResultLogFormat.LogItems(resultXml).Select(x => new OperationLogItem
            {
                DateTime = (string)x.Attribute("DateTime"),
                Unit = (string)x.Attribute("Unit"),
                OpeType = (string)x.Attribute("OpeType"),
                OpeID = (string)x.Attribute("OpeID"),
                OpeName = (string)x.Attribute("OpeName"),
                CtrlName = (string)x.Attribute("CtrlName"),
                Monitor = (string)x.Attribute("Monitor"),
                Camera = (string)x.Attribute("Camera"),
                Recorder = (string)x.Attribute("Recorder"),
                Param = (string)x.Attribute("Param"),
                MsgDesc = (string)x.Attribute("MsgDesc"),
            }).ToList();
        }
    }
}
