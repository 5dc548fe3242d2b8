// Stand-in for the ABP packages Volo.Abp.AspNetCore, Volo.Abp.AspNetCore.Mvc and
// Volo.Abp.AspNetCore.SignalR, which are not served here; it hands the work on to ASP.NET Core.
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.SignalR
{
    /// <summary>
    /// Empty in this stub; the ABP AbpHub also exposes helpers such as CurrentUser and
    /// localization.
    /// </summary>
    public abstract class AbpHub : Hub
    {
    }

    /// <summary>
    /// Only adds SignalR here; the ABP module also maps hubs found by convention.
    /// </summary>
    public class AbpAspNetCoreSignalRModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddSignalR();
        }
    }
}

namespace Volo.Abp.AspNetCore.Mvc
{
    public class AbpAspNetCoreMvcModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddObjectAccessor<IApplicationBuilder>();
            context.Services.ExecutePreConfiguredActions(context.Services.AddControllers());
        }
    }
}

namespace Microsoft.AspNetCore.Builder
{
    public static class AbpAspNetCoreExtensions
    {
        public static IMvcBuilder AddApplicationPartIfNotExists(this IMvcBuilder builder, Assembly assembly)
        {
            if (!builder.PartManager.ApplicationParts.OfType<AssemblyPart>().Any(part => part.Assembly == assembly))
            {
                builder.PartManager.ApplicationParts.Add(new AssemblyPart(assembly));
            }

            return builder;
        }

        public static async Task InitializeApplicationAsync(this IApplicationBuilder app)
        {
            app.ApplicationServices.GetRequiredService<ObjectAccessor<IApplicationBuilder>>().Value = app;
            await app.ApplicationServices.GetRequiredService<IAbpApplicationWithExternalServiceProvider>()
                .InitializeAsync(app.ApplicationServices);
        }

        public static IApplicationBuilder GetApplicationBuilder(this ApplicationInitializationContext context)
        {
            return context.ServiceProvider.GetRequiredService<IObjectAccessor<IApplicationBuilder>>().Value;
        }

        public static IWebHostEnvironment GetEnvironment(this ApplicationInitializationContext context)
        {
            return context.ServiceProvider.GetRequiredService<IWebHostEnvironment>();
        }

        public static IApplicationBuilder UseConfiguredEndpoints(this IApplicationBuilder app, Action<IEndpointRouteBuilder> configure)
        {
            return app.UseEndpoints(configure);
        }
    }
}
