/*
 * Defines the contract for producing one CollectorValuesModel snapshot of the machine checks.
 */
using TORBEDOR.Information.Collector.Model;

namespace TORBEDOR.Information.Collector.Facade
{
    public interface ICollectorFacade
    {
        CollectorValuesModel CollectData();
    }
}
