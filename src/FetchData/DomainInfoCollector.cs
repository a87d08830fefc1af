/*
 * Returns the computer's Active Directory domain name, or an empty string when the lookup throws
 * for any reason.
 */
using System;
using System.DirectoryServices.ActiveDirectory;

namespace TORBEDOR.Information.Collector.FetchData
{
    public class DomainInfoCollector
    {
        public string GetDomain()
        {
            try
            {
                return Domain.GetComputerDomain().ToString();
            }
            catch
            {
                return String.Empty;
            }
        }
    }
}
