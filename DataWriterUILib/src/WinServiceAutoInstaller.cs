using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.ServiceProcess;

namespace DataWriterUILib
{
    /// <summary>
    /// State of a Windows service, as the service control manager reports it (SERVICE_*), plus the cases where
    /// the state is unknown or the service is not installed.
    /// </summary>
    public enum ServiceState
    {
        SERVICE_UNKNOWN = -1,
        SERVICE_NOT_INSTALLED = 0,
        SERVICE_STOPPED = 1,
        SERVICE_START_PENDING = 2,
        SERVICE_STOP_PENDING = 3,
        SERVICE_RUNNING = 4,
        SERVICE_CONTINUE_PENDING = 5,
        SERVICE_PAUSE_PENDING = 6,
        SERVICE_PAUSED = 7,

        NOT_INSTALLED = SERVICE_NOT_INSTALLED,
    }

    /// <summary>
    /// Installs, starts, stops and queries a Windows service through the service control manager (Windows only).
    /// </summary>
    public static class WinServiceAutoInstaller
    {
        private const uint SC_MANAGER_ALL_ACCESS = 0xF003F;
        private const uint SERVICE_ALL_ACCESS = 0xF01FF;
        private const uint SERVICE_WIN32_OWN_PROCESS = 0x10;
        private const uint SERVICE_DEMAND_START = 0x3;
        private const uint SERVICE_ERROR_NORMAL = 0x1;

        [DllImport("advapi32.dll", EntryPoint = "OpenSCManagerW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr OpenSCManager(string machineName, string databaseName, uint desiredAccess);

        [DllImport("advapi32.dll", EntryPoint = "CreateServiceW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateService(IntPtr scManager, string serviceName, string displayName, uint desiredAccess,
            uint serviceType, uint startType, uint errorControl, string binaryPathName, string loadOrderGroup, IntPtr tagId,
            string dependencies, string serviceStartName, string password);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool CloseServiceHandle(IntPtr handle);

        public static ServiceState GetServiceStatus(string serviceName)
        {
            using (var controller = new ServiceController(serviceName))
            {
                try
                {
                    return (ServiceState)(int)controller.Status;
                }
                catch (InvalidOperationException)
                {
                    // No service of this name.
                    return ServiceState.SERVICE_NOT_INSTALLED;
                }
            }
        }

        public static void Install(string serviceName, string displayName, string fileName)
        {
            IntPtr scManager = OpenSCManager(null, null, SC_MANAGER_ALL_ACCESS);
            if (scManager == IntPtr.Zero)
            {
                throw new ApplicationException("Could not connect to the service control manager: " + new Win32Exception().Message);
            }

            try
            {
                IntPtr service = CreateService(scManager, serviceName, displayName, SERVICE_ALL_ACCESS, SERVICE_WIN32_OWN_PROCESS,
                    SERVICE_DEMAND_START, SERVICE_ERROR_NORMAL, "\"" + fileName + "\"", null, IntPtr.Zero, null, null, null);
                if (service == IntPtr.Zero)
                {
                    throw new ApplicationException("Could not install the service " + serviceName + ": " + new Win32Exception().Message);
                }

                CloseServiceHandle(service);
            }
            finally
            {
                CloseServiceHandle(scManager);
            }
        }

        /// <summary>Starts the service and waits until it runs, at most timeoutMilliseconds.</summary>
        public static void StartService(string serviceName, int timeoutMilliseconds)
        {
            ChangeStatus(serviceName, timeoutMilliseconds, ServiceControllerStatus.Running, c => c.Start());
        }

        /// <summary>Stops the service and waits until it has stopped, at most timeoutMilliseconds.</summary>
        public static void StopService(string serviceName, int timeoutMilliseconds)
        {
            ChangeStatus(serviceName, timeoutMilliseconds, ServiceControllerStatus.Stopped, c => c.Stop());
        }

        private static void ChangeStatus(string serviceName, int timeoutMilliseconds, ServiceControllerStatus wanted, Action<ServiceController> change)
        {
            using (var controller = new ServiceController(serviceName))
            {
                try
                {
                    if (controller.Status != wanted)
                    {
                        change(controller);
                        controller.WaitForStatus(wanted, TimeSpan.FromMilliseconds(timeoutMilliseconds));
                    }
                }
                catch (Exception ex) when (ex is InvalidOperationException || ex is System.ServiceProcess.TimeoutException)
                {
                    throw new ApplicationException(string.Format("The service {0} could not be set to {1}: {2}", serviceName, wanted, ex.Message), ex);
                }
            }
        }
    }
}
