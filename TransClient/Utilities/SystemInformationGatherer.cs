/*
 * Gathers facts about the local machine (default browser, primary monitor resolution, highest .NET
 * version found, processor count, OS caption and architecture, 64-bit flag, and a network adapter
 * address) and packs them into a SysInfo object for the web service. Collect fills the fields and
 * ToSysInfo copies them out, so Collect must run first or the strings stay null and the numbers
 * zero. The browser lookup picks a registry route by OS version, and a missing key or value comes
 * back as null.
 */
using System;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using TransClient.TransWebservice;

namespace TransClient.Utilities
{
    internal class SystemInformationGatherer
    {
        private const string WIN_VISTA_VALUE_NAME = "Progid";

        private string _windowsVariant;
        private string _defaultBrowser;
        private string _systemIdentifier;
        private string _dotNetFrameworkVersion;
        /// <summary>
        /// Only the number of company ids is kept and sent as NumberOfDistinctClients; the ids
        /// themselves are discarded.
        /// </summary>
        private readonly int _companyIds;
        private string _monitorSize;
        private int _cpuCount;
        private bool _is64BitOs;

        public SystemInformationGatherer(string[] companyIds)
        {
            _companyIds = companyIds.Length;
        }

        public void Collect()
        {
            _defaultBrowser = GetDefaultBrowserPath();
            // Null means neither registry route found a key or value, so fixed placeholder text is
            // sent instead.
            if (_defaultBrowser == null)
            {
                _defaultBrowser = "Not found.";
            }
            // A 1920-wide, 1080-high primary monitor gives "1920x1080".
            _monitorSize = string.Format($"{System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width}x{System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height}");
            _dotNetFrameworkVersion = new DotNetVersionFinder().FindHighestInstalledVersion();
            _cpuCount = Environment.ProcessorCount;
            _windowsVariant = GetOsVariant();
            _is64BitOs = Environment.Is64BitOperatingSystem;
            // Takes the physical address of the first adapter, in enumeration order, that is up
            // and not loopback; null if none qualifies.
            _systemIdentifier = NetworkInterface.GetAllNetworkInterfaces().
                Where(nic => nic.OperationalStatus == OperationalStatus.Up &&
                             nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(nic => nic.GetPhysicalAddress().ToString()).FirstOrDefault();
        }

        /// <summary>
        /// Builds "Caption - OSArchitecture" from WMI, and the last result row wins if there are
        /// several; no rows leave the empty string.
        /// </summary>
        private static string GetOsVariant()
        {
            var osName = "";
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem"))
            {
                var results = searcher.Get();
                if (results == null)
                {
                    return osName;
                }
                try
                {
                    foreach (var o in results)
                    {
                        osName = o["Caption"]?.ToString() + " - " + o["OSArchitecture"]?.ToString();                            
                    }
                }
                catch (Exception)
                {
                    // Any exception while reading the rows replaces whatever was built with this
                    // fixed text.
                    osName = "Unknwon Windows Version";
                }
            }

            return osName;
        }

        private static string GetDefaultBrowserPath()
        {
            OperatingSystem osInfo = Environment.OSVersion;
            // Major version 6 or higher is treated as Vista or later.
            if (osInfo.Platform == PlatformID.Win32NT && osInfo.Version.Major >= 6)
            {
                return GetDefaultBrowserPathVistaAndUp();
            }

            return GetDefaultBrowserPathPreVista();
        }

        private static string GetDefaultBrowserPathVistaAndUp()
        {
            var browserPath = ""; 

            using (RegistryKey userChoiceKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\shell\Associations\UrlAssociations\http\UserChoice"))
            {
                // The UserChoice value is returned as stored, so the result may be an identifier
                // rather than an executable path.
                browserPath = GetRegistryKeyValue(userChoiceKey, WIN_VISTA_VALUE_NAME);
            }
            // The machine-wide IE.HTTP command is read only when the per-user value is missing.
            if (browserPath == null)
            {
                using (RegistryKey httpClassKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\IE.HTTP\shell\open\command"))
                {
                    browserPath = GetRegistryKeyValue(httpClassKey, "");
                }
            }

            return browserPath;


        }

        private static string GetDefaultBrowserPathPreVista()
        {
            using (RegistryKey httpShellKey = Registry.ClassesRoot.OpenSubKey(@"http\shell\open\command"))
            {
                return GetRegistryKeyValue(httpShellKey, "");
            }           
        }

        private static string GetRegistryKeyValue(RegistryKey key, string valueName)
        {
            // A missing subkey (null key) or a missing value both yield null.
            return key?.GetValue(valueName)?.ToString();
        }

        public SysInfo ToSysInfo()
        {
            return new SysInfo
            {
                WindowsVariant = _windowsVariant,
                SystemIdentifier = _systemIdentifier,
                DefaultBrowser = _defaultBrowser,
                DotnetFramworkVersions = _dotNetFrameworkVersion,
                NumberOfDistinctClients = _companyIds,
                MonitorSize = _monitorSize,
                CpuCount = _cpuCount,
                Is64BitOs = _is64BitOs
            };
        }
    }
}
