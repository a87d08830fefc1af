/*
 * Gathers five checks into one CollectorValuesModel, and each check is read by its own collector
 * object from FetchData. The two registry-based checks go through GetRegistryValue. If either one
 * throws, it yields a failing value (0 or false) instead of letting the exception escape.
 */
using System.Linq;
using TORBEDOR.Information.Collector.FetchData;
using TORBEDOR.Information.Collector.Facade.Resources;
using TORBEDOR.Information.Collector.Model;

namespace TORBEDOR.Information.Collector.Facade
{
    public class CollectorFacade : ICollectorFacade
    {
        public CollectorValuesModel CollectData()
        {
            // The checks run one after another, in initializer order, on the caller's thread.
            return new CollectorValuesModel
            {
                DotNetVersionSupported = IsDotNetVersionSupported(),
                VmwareToolsRunning = IsVmwareToolsRunning(),
                MachineDomain = GetMachineDomain(),
                PowershellVersion = GetPowershellVersion(),
                PowershellRemotingEnabled = IsPowershellRemotingEnabled()
            };
        }

        /// <summary>
        /// Remoting counts as enabled whenever the resource script runs without throwing.
        /// </summary>
        private bool IsPowershellRemotingEnabled()
        {
            var psCollector = new PowershellInfoCollector();
            return psCollector.IsPowershellRemotingEnabled();
        }

        private int GetPowershellVersion()
        {
            int version;
            try
            {
                var ver = GetRegistryValue(Resources.Resources.PowershellVersionRegistryKey,
                    Resources.Resources.PowershellVersionRegistryVersionValue);
                // Only the text before the first dot counts, so "5.1" gives 5. An empty or
                // non-numeric value makes TryParse fail and set version to 0.
                int.TryParse(ver.Split('.').FirstOrDefault(), out version);
            }
            catch
            {
                version = 0;
            }

            return version;
        }

        private bool IsDotNetVersionSupported()
        {
            try
            {
                var releaseKeyValue = GetRegistryValue(Resources.Resources.NetFrameworkRegistryKey,
                    Resources.Resources.NetFrameworkRegistryReleaseValueName);

                int ver;
                int.TryParse(releaseKeyValue, out ver);
                // An empty or non-numeric release value parses to 0 and so fails the 379893
                // threshold.
                return ver >= 379893;
            }
            catch
            {
                return false;
            }
        }

        private bool IsVmwareToolsRunning()
        {
            var processCheck = new ProcessInfoCollector();
            return processCheck.CheckIfProcessRunning(Resources.Resources.VmwareToolsProcessName);
        }

        private string GetMachineDomain()
        {
            var dom = new DomainInfoCollector();
            return dom.GetDomain();
        }

        /// <summary>
        /// A new RegistryInfoCollector is created for each call and keeps no state.
        /// </summary>
        private static string GetRegistryValue(string keyName, string valueName)
        {
            var reg = new RegistryInfoCollector();
            return reg.GetRegistryValue(keyName, valueName);
        }
    }
}
