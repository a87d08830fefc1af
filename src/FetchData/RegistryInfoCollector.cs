using Microsoft.Win32;

namespace TORBEDOR.Information.Collector.FetchData
{
    public class RegistryInfoCollector 
    {
        /// <summary>
        /// A missing key or value gives an empty string; any other result is returned as its
        /// ToString text.
        /// </summary>
        public string GetRegistryValue(string keyName, string valueName)
        {
            return Registry.GetValue(keyName, valueName, "")?.ToString() ?? "";
        }
    }
}
