/*
 * Holds one process-wide access level in static state and exposes two static events that the
 * authorize and unauthorize methods raise after changing it.
 */
namespace BRARINIA.ZENRELIA.Data
{
    public static partial class AccessLevelInformation
    {  
        /// <summary>
        /// Starts at 0, the level Unauthorize restores; Authorize sets it to 1 or 2.
        /// </summary>
        public static uint CurrentLevel = 0;

        public delegate void AccessDelegate();
        private static event AccessDelegate _OnAuthorize;
        public static event AccessDelegate OnAuthorize
        {
            add { _OnAuthorize += value; }
            remove { _OnAuthorize -= value; }
        }

        private static event AccessDelegate _OnUnauthorize;
        public static event AccessDelegate OnUnauthorize
        {
            add { _OnUnauthorize += value; }
            remove { _OnUnauthorize -= value; }
        }
    }
}
