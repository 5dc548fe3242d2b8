using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Zalvotia.Highway.MaintenanceVehicle.SignalR;

var builder = WebApplication.CreateBuilder(args);
await builder.Services.AddApplicationAsync<MaintenanceVehicleSignalRModule>();
var app = builder.Build();
app.UseRouting();
// Must run after Build: it sets the application builder that modules read during initialization.
await app.InitializeApplicationAsync();
await app.RunAsync();
