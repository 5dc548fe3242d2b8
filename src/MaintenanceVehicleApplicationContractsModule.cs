using Zalvotia.Highway.MaintenanceVehicle.Localization;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;

namespace Zalvotia.Highway.MaintenanceVehicle
{
    public class MaintenanceVehicleApplicationContractsModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            Configure<AbpLocalizationOptions>(options =>
            {
                // Registers the resource under its type so texts and base resources can attach by
                // type.
                options.Resources.Add<MaintenanceVehicleResource>();
            });
        }
    }
}
