/*
 * Reports remoting as enabled when the resource script runs in a new in-process PowerShell
 * instance without throwing. The script's output and its error stream are not inspected.
 */
using System.Management.Automation;

namespace TORBEDOR.Information.Collector.FetchData
{
    public class PowershellInfoCollector 
    {
        public bool IsPowershellRemotingEnabled()
        {
            try
            {
                using (var ps = PowerShell.Create())
                {
                    ps.AddScript(Resources.Resources.PowershellRemotingCommand);
                    ps.Invoke();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
