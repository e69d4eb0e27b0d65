namespace Solrovia.ApplicationServer.SiteManagerCommon
{
    /// <summary>
    /// The view type for the protocol service configurator.
    /// </summary>
    public enum ProtocolServiceConfigViewType
    {
        /// <summary>
        /// View type that includes Protocol Services as roots
        /// </summary>
        ProtocolServiceView,


        /// <summary>
        /// View type that includes properties of the Protocol Services. 
        /// The root of this view is a Protocol Port Group.
        /// </summary>
        ProtocolPortGroupView,

        /// <summary>
        /// View type that includes Protocol Port Groups as roots.
        /// </summary>
        ControllerPortGroupView,

        // Names the protocol-service settings (040) use.
        All = 3,
    }
}
