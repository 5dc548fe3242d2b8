namespace Zalvotia.Highway.MaintenanceVehicle.Records.Dtos
{
    /// <summary>
    /// Published on the distributed event bus and forwarded to hub clients.
    /// </summary>
    public class HmvRecordEto
    {
        /// <summary>
        /// The hub tests match received records by this value alone.
        /// </summary>
        public string Imei { get; set; }
    }
}
