using System;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    ///<summary>
    /// ConnectData
    ///</summary>
    public struct ConnectData
    {
        ///<summary>
        ///<para> RemoteAddress
        ///</para>
        ///</summary>
        public LogicalAddress RemoteAddress { get; set; }

        ///<summary>
        ///<para> NextConnectionTime
        ///</para>
        ///</summary>
        public TimeSpan? NextConnectionTime { get; set; }

        ///<summary>
        ///<para> CommissionedStatus
        ///</para>
        ///</summary>
        public ControllerAuthenticationMode CommissionedStatus { get; set; }

        ///<summary>
        ///<para> ControllerPortId
        ///</para>
        ///</summary>
        public int ControllerPortId { get; set; }

        ///<summary>
        ///<para> RtuType
        ///</para>
        ///</summary>
        public ControllerType RtuType { get; set; }

        ///<summary>
        ///<para> PhysicalAddress
        ///</para>
        ///</summary>
        public string PhysicalAddress { get; set; }

        ///<summary>
        ///<para> Priority
        ///</para>
        ///</summary>
        public int Priority { get; set; }

        ///<summary>
        ///<para> IsPhysicalLayerConnect
        ///</para>
        ///</summary>
        public bool IsPhysicalLayerConnect { get; set; }

        ///<summary>
        ///<para> ProtocolType
        ///</para>
        ///</summary>
        public ControllerProtocolType ProtocolType { get; set; }

        ///<summary>
        ///<para> IdleTime
        ///</para>
        ///</summary>
        public TimeSpan? IdleTime { get; set; }

        ///<summary>
        ///<para> IsConnected
        ///</para>
        ///</summary>
        public bool IsConnected { get; set; }

        ///<summary>
        ///<para> HardwareDescription
        ///</para>
        ///</summary>
        public string HardwareDescription { get; set; }

        ///<summary>
        ///<para> AuthenticationMethod
        ///</para>
        ///</summary>
        public ControllerAuthenticationMode AuthenticationMethod { get; set; }

        /// <summary>
        /// Fills only the fields still unset on this instance from data, so values already set win.
        /// Unset means null, an Unknown enum value, a negative port id, a null or empty physical
        /// address, or a priority of zero or less. So port 0 counts as set but priority 0 does not.
        /// Because ConnectData is a struct, calling Merge on a copy leaves the original untouched.
        /// </summary>
        public void Merge(ConnectData data)
        {
            if(RemoteAddress == null)
                RemoteAddress = data.RemoteAddress;
            if (NextConnectionTime == null)
                NextConnectionTime = data.NextConnectionTime;
            if(CommissionedStatus == ControllerAuthenticationMode.Unknown)
                CommissionedStatus = data.CommissionedStatus;
            if ( AuthenticationMethod == ControllerAuthenticationMode.Unknown )
                AuthenticationMethod = data.AuthenticationMethod;
            // Zero is a valid port id here, so only a negative value is replaced.
            if (ControllerPortId < 0)
                ControllerPortId = data.ControllerPortId;
            if (RtuType == ControllerType.Unknown)
                RtuType = data.RtuType;
            if(string.IsNullOrEmpty(PhysicalAddress))
                PhysicalAddress = data.PhysicalAddress;
            if(Priority <= 0)
                Priority = data.Priority;
            if (ProtocolType == ControllerProtocolType.Unknown)
                ProtocolType = data.ProtocolType;
            if (IdleTime == null)
                IdleTime = data.IdleTime;
            // These two are always taken from data, even when data holds false or null, so data's
            // connection state replaces this one's whatever it is.
            IsConnected = data.IsConnected;
            HardwareDescription = data.HardwareDescription;
        }
    }

}
