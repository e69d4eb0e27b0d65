/*
 * A port command carrying an integer offline time and exposing it as a localized, editable
 * property.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Ports
{

    [Serializable]
    [Command(true)]
    public class PortForceControllerOfflineCommand : PortCommand
    {
        /// <summary>
        /// Zero until set; any int, including negative values, is stored unchecked.
        /// </summary>
        private int offlineTime = 0;

        [Browsable( false )]
        public override string Code
        {
            // The code string differs from the class name, so lookups by code must use this exact
            // text.
            get { return "ControllerForceOfflineCommand"; }
        }

        [
        LocDisplayName( "CommandManagement_PortForceControllerOffline_OfflineTime_DisplayName" ),
        LocDescription( "CommandManagement_PortForceControllerOffline_OfflineTime_Description" ),
        LocCategory( "CommandManagement_PortForceControllerOffline_OfflineTime_Category" )
        ]
        [CLSCompliant ( false ) ]
        public int OfflineTime
        {
            get { return offlineTime; }
            set { offlineTime = value; }
        }
    }
}
