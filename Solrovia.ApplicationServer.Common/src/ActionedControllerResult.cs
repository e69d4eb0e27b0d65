using System;
using Solrovia.Messaging.Enums;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// Stores the controller information as well as an action result
    /// </summary>
    [Serializable]
    public class ActionedControllerResult : ControllerInfo
    {
        /// <summary>
        /// Set only through the constructor and exposed read-only, so the result cannot change
        /// after the object is built or deserialized.
        /// </summary>
        private bool actionResult;

        /// <param name="result">The method execution result</param>
        public ActionedControllerResult(string serialNumber, int logicalControllerId, ControllerType hardwareType, long siteNumber, bool result)
            : base(serialNumber, logicalControllerId, hardwareType, siteNumber)
        {
            this.actionResult = result;
        }

        /// <summary>
        /// True or false as passed in by the caller; this class adds no rule about what counts as
        /// success.
        /// </summary>
        public bool ActionResult
        {
            get { return actionResult; }
        }
    }
}
