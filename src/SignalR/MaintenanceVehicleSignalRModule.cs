/*
 * Plugs the SignalR layer into the ABP application. It registers this assembly as an MVC
 * application part and makes the maintenance-vehicle localization resource inherit AbpUi texts.
 * After initialization it maps MaintenanceVehicleHub at a fixed path.
 */
using Zalvotia.Highway.MaintenanceVehicle.Localization;
using Localization.Resources.AbpUi;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.SignalR;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;

namespace Zalvotia.Highway.MaintenanceVehicle.SignalR
{
    [DependsOn(
        typeof(MaintenanceVehicleApplicationContractsModule),
        typeof(AbpAspNetCoreMvcModule)
        )]
    [DependsOn(typeof(AbpAspNetCoreSignalRModule))]

    public class MaintenanceVehicleSignalRModule : AbpModule
    {
        public override void PreConfigureServices(ServiceConfigurationContext context)
        {
            PreConfigure<IMvcBuilder>(mvcBuilder =>
            {
                // This lets MVC discover controllers in this assembly; the IfNotExists form
                // prevents a duplicate part.
                mvcBuilder.AddApplicationPartIfNotExists(typeof(MaintenanceVehicleSignalRModule).Assembly);
            });
        }

        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            Configure<AbpLocalizationOptions>(options =>
            {
                // Keys missing from MaintenanceVehicleResource fall back to AbpUiResource.
                options.Resources
                    .Get<MaintenanceVehicleResource>()
                    .AddBaseTypes(typeof(AbpUiResource));
            });
        }

        public override void OnApplicationInitialization(ApplicationInitializationContext context)
        {
            var app = context.GetApplicationBuilder();
            var env = context.GetEnvironment();
        }

        public override void OnPostApplicationInitialization(ApplicationInitializationContext context)
        {
            var app = context.GetApplicationBuilder();
            var env = context.GetEnvironment();

            // The hub is mapped in post-initialization, after every module's
            // OnApplicationInitialization has run.
            app.UseConfiguredEndpoints(endpoints =>
            {
                endpoints.MapHub<MaintenanceVehicleHub>("/signalr/highway/maintenance-vehicle-hub",
                    options =>
                    {
                        // A long-polling request is held open for at most 30 seconds when nothing
                        // is pending; the client then polls again.
                        options.LongPolling.PollTimeout = System.TimeSpan.FromSeconds(30);
                    });
            });
        }
    }
}
