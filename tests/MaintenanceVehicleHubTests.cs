using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Localization.Resources.AbpUi;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.EventBus.Distributed;
using Volo.Abp.Localization;
using Xunit;
using Zalvotia.Highway.MaintenanceVehicle.Localization;
using Zalvotia.Highway.MaintenanceVehicle.Records.Dtos;
using Zalvotia.Highway.MaintenanceVehicle.SignalR;

namespace Zalvotia.Highway.MaintenanceVehicle.Tests
{
    /// <summary>
    /// The class fixture shares one test host across all tests in this class.
    /// </summary>
    public class MaintenanceVehicleHubTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> _factory;

        public MaintenanceVehicleHubTests(WebApplicationFactory<Program> factory)
        {
            _factory = factory;
        }

        private async Task<HubConnection> ConnectAsync()
        {
            // Long polling uses plain HTTP requests, which the in-memory test server's handler can
            // serve.
            var connection = new HubConnectionBuilder()
                .WithUrl(new Uri(_factory.Server.BaseAddress, "signalr/highway/maintenance-vehicle-hub"),
                    HttpTransportType.LongPolling,
                    options => options.HttpMessageHandlerFactory = _ => _factory.Server.CreateHandler())
                .Build();
            await connection.StartAsync();
            return connection;
        }

        [Fact]
        public async Task Heartbeat_completes_at_the_hub_path()
        {
            await using var connection = await ConnectAsync();
            // The test passes if the call does not throw, so the hub must expose Heartbeat taking
            // one string at this path.
            await connection.InvokeAsync("Heartbeat", "860000000000001");
        }

        [Fact]
        public void Module_assembly_is_one_application_part_and_resource_extends_ui_texts()
        {
            var parts = _factory.Services.GetRequiredService<ApplicationPartManager>().ApplicationParts;
            // Single fails if the module assembly was added as an application part twice.
            Assert.Single(parts.OfType<AssemblyPart>(), part => part.Assembly == typeof(MaintenanceVehicleSignalRModule).Assembly);
            var resources = _factory.Services.GetRequiredService<IOptions<AbpLocalizationOptions>>().Value.Resources;
            Assert.Contains(typeof(AbpUiResource), resources.Get<MaintenanceVehicleResource>().BaseResourceTypes);
        }

        [Fact]
        public async Task Published_records_reach_the_client_as_both_messages_once_each()
        {
            await using var connection = await ConnectAsync();
            // Both handlers share one counter. Two records times two messages gives four calls.
            var received = new Dictionary<string, List<string>> { ["onHmvRecord"] = new(), ["HmvNoticeState"] = new() };
            var count = 0;
            var allReceived = new TaskCompletionSource();
            foreach (var (method, imeis) in received)
            {
                connection.On<HmvRecordEto>(method, record =>
                {
                    imeis.Add(record.Imei);
                    // The counter reaches exactly 4 only once, so SetResult runs once. Any extra
                    // message shows up as a longer list in the final assert.
                    if (++count == 4)
                    {
                        allReceived.SetResult();
                    }
                });
            }

            var eventBus = _factory.Services.GetRequiredService<IDistributedEventBus>();
            await eventBus.PublishAsync(new HmvRecordEto { Imei = "860000000000001" });
            await eventBus.PublishAsync(new HmvRecordEto { Imei = "860000000000002" });
            // Throws TimeoutException if fewer than four messages arrive within 30 seconds.
            await allReceived.Task.WaitAsync(TimeSpan.FromSeconds(30));

            string[] expected = { "860000000000001", "860000000000002" };
            // Each message must hold both values exactly once, in publish order.
            Assert.All(received.Values, imeis => Assert.Equal(expected, imeis));
        }
    }
}
