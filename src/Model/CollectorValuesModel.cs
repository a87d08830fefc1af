/*
 * A plain data holder that carries one result per check from CollectorFacade to the form.
 */
namespace TORBEDOR.Information.Collector.Model
{
    public class CollectorValuesModel
    {
        public bool DotNetVersionSupported { get; set; }
        public bool VmwareToolsRunning { get; set; }
        public string MachineDomain { get; set; }
        /// <summary>
        /// Holds only the major version, and is 0 when the version can't be read.
        /// </summary>
        public int PowershellVersion { get; set; }
        public bool PowershellRemotingEnabled { get; set; }
    }
}
