/*
 * Defines the SignalR hub that the event handlers broadcast through; disconnect handling defers
 * entirely to AbpHub.
 */
using Microsoft.AspNetCore.SignalR;
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.SignalR;

namespace Zalvotia.Highway.MaintenanceVehicle
{
    public class MaintenanceVehicleHub : AbpHub
    {
        public override async Task OnDisconnectedAsync(Exception exception)
        {
            await base.OnDisconnectedAsync(exception);
        }

        /// <summary>
        /// Clients may call this with an imei; it returns immediately without using it.
        /// </summary>
        public Task Heartbeat(string imei)
        {
            return Task.CompletedTask;
        }
    }
}
