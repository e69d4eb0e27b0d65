using System;
using System.Deployment.Application;
using System.Runtime.CompilerServices;

namespace CALRIVEX.control.GUI.MainWindow
{
    public partial class App
    {
        /// <summary>
        /// The ClickOnce activation link, or null when the program is not network deployed or was
        /// started without one. Mono ships an empty System.Deployment: the type fails to load
        /// there, which counts as not deployed, so the start goes on.
        /// </summary>
        internal static string ClickOnceActivationUri()
        {
            try
            {
                return NetworkActivationUri();
            }
            catch (TypeLoadException)
            {
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string NetworkActivationUri()
        {
            if (ApplicationDeployment.IsNetworkDeployed && ApplicationDeployment.CurrentDeployment.ActivationUri != null)
            {
                return ApplicationDeployment.CurrentDeployment.ActivationUri.AbsoluteUri;
            }
            return null;
        }
    }
}
