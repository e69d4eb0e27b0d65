namespace Solrovia.Emcs.Configuration
{
    /// <summary>
    /// Describes the current state of routing.
    /// </summary>
    public abstract class RoutingState
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RoutingState"/> class.
        /// </summary>
        protected RoutingState()
        {
        }
    }
}
