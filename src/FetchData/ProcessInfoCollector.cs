/*
 * Tells whether at least one local process has the given name, where the name is matched without
 * its file extension.
 */
using System.Diagnostics;
using System.Linq;

namespace TORBEDOR.Information.Collector.FetchData
{
    public class ProcessInfoCollector
    {
        public bool CheckIfProcessRunning(string processName)
        {
            return Process.GetProcessesByName(processName).Any();
        }
    }
}
