using Microsoft.Win32;

namespace TORBEDOR.Information.Collector.FetchData
{
    public class RegistryInfoCollector 
    {
        /// <summary>
        /// The empty-string default covers a missing value; any other result is returned as its
        /// ToString text.
        /// </summary>
        public string GetRegistryValue(string keyName, string valueName)
        {
            return Registry.GetValue(keyName, valueName, "").ToString();
        }
    }
}
