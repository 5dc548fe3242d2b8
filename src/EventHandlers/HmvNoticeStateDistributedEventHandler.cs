/*
 * Broadcasts each distributed HmvRecordEto event to every client connected to
 * MaintenanceVehicleHub, under the client method name "HmvNoticeState". The injected hub context
 * lets it send from outside any hub call. HmvRecordDistributedEventHandler handles the same event
 * type and sends it as "onHmvRecord".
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
    public class HmvNoticeStateDistributedEventHandler :
        IDistributedEventHandler<HmvRecordEto>,
        ITransientDependency
    {
        private readonly ILogger<HmvNoticeStateDistributedEventHandler> _logger;
        private readonly IHubContext<MaintenanceVehicleHub> _hubContext;

        public HmvNoticeStateDistributedEventHandler(ILogger<HmvNoticeStateDistributedEventHandler> logger, IHubContext<MaintenanceVehicleHub> hubContext)
        {
            _logger = logger;
            _hubContext = hubContext;
        }

        public async Task HandleEventAsync(HmvRecordEto eventData)
        {
            // Clients.All reaches every connection, whatever its user or group. A client must
            // register a handler named exactly "HmvNoticeState" to receive the payload.
            await _hubContext.Clients.All.SendAsync("HmvNoticeState", eventData);
        }
    }
}
