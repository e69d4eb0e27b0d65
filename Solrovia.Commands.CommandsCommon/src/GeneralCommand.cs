/*
 * Groups several command messages with fixed command names. Most carry no data: connection check,
 * remote maintenance, load test, status request and controller tag query. Two restorable listen-in
 * commands carry a listen time plus either an IP endpoint with a compression method or a phone
 * number.
 */
using System;
using System.ComponentModel;
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon
{
    public class CheckConnectionCommand : CommandMessageBase
    {
        public override string CommandName
        {
            get { return "CheckConnection"; }
        }
    }

    public class GenerateRemoteMaintenanceCommand : CommandMessageBase
    {
        public override string CommandName
        {
            get { return "GenerateRemoteMaintenance"; }
        }
    }

    /// <summary>
    /// The command name is "GetUnitTag", not the class name, so code that matches on CommandName
    /// must use that string.
    /// </summary>
    public class GetControllerTagCommand : CommandMessageBase
    {
        public override string CommandName
        {
            get { return "GetUnitTag"; }
        }
    }

    public class IPListenInCommand : RestorableCommandBase
    {
        /// <summary>
        /// DefaultValue only declares a default for tools and serializers. A new instance still
        /// starts with CompressionMethod at its enum's zero value, ListenTime zero, IPAddress null
        /// and Port 0 until they are assigned.
        /// </summary>
        [DefaultValue(VoiceCompressionMethod.Alaw)]
        public VoiceCompressionMethod CompressionMethod { get; set; }

		[DefaultValue(0)]
        public TimeSpan ListenTime { get; set; }

	    [DefaultValue("10.1.1.1")]
        public string IPAddress { get; set; }

		[DefaultValue(65535)]
        public int Port { get; set; }

        public override string CommandName
        {
            get { return "IPListenIn"; }
        }
    }

    /// <summary>
    /// Unlike IPListenInCommand, this one addresses its target by phone number and has no
    /// compression or port settings.
    /// </summary>
    public class ListenInCommand : RestorableCommandBase
    {
        [DefaultValue(0)]
        public TimeSpan ListenTime { get; set; }

        [DefaultValue("")]
        public string PhoneNumber { get; set; }

        public override string CommandName
        {
            get { return "ListenIn"; }
        }
    }

    public class LoadTestCommand : CommandMessageBase
    {
        public override string CommandName
        {
            get { return "LoadTest"; }
        }
    }

    public class RequestStatusCommand : CommandMessageBase
    {
        public override string CommandName
        {
            get { return "RequestStatus"; }
        }
    }
}
