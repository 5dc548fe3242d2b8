/*
 * Broadcasts each distributed HmvRecordEto event to every MaintenanceVehicleHub client, under the
 * client method name "onHmvRecord". It is registered as transient.
 * HmvNoticeStateDistributedEventHandler also handles this event type, so clients see the same
 * payload under both names.
 */
using Zalvotia.Highway.MaintenanceVehicle.Records.Dtos;
using Zalvotia.Highway.MaintenanceVehicle.SignalR;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;
using Volo.Abp.EventBus;
using Volo.Abp.EventBus.Distributed;

namespace Zalvotia.Highway.MaintenanceVehicle.EventHandlers
{
    public class HmvRecordDistributedEventHandler :
        IDistributedEventHandler<HmvRecordEto>,
        ITransientDependency
    {
        private readonly ILogger<HmvRecordDistributedEventHandler> _logger;
        private readonly IHubContext<MaintenanceVehicleHub> _hubContext;

        public HmvRecordDistributedEventHandler(ILogger<HmvRecordDistributedEventHandler> logger, IHubContext<MaintenanceVehicleHub> hubContext)
        {
            _logger = logger;
            _hubContext = hubContext;
        }

        public async Task HandleEventAsync(HmvRecordEto eventData)
        {
            // The event object itself is the message argument, serialized by the hub protocol in
            // use.
            await _hubContext.Clients.All.SendAsync("onHmvRecord", eventData);
        }
    }
}
