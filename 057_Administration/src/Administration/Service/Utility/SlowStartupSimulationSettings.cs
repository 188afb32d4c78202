namespace Administration.Service.Utility
{
    /// <summary>
    /// Plain mutable holder for the connect delay and repeat count.
    /// </summary>
    public class SlowStartupSimulationSettings : ISlowStartupSimulationSettings
    {
        /// <summary>
        /// True only while the repeat count is above zero; the delay is not considered.
        /// </summary>
        public bool AreSettingsEnabled
        {
            get { return ServiceConnectDelayRepeatCount > 0; }
        }

        public int ServiceConnectDelayInSeconds { get; set; }

        public int ServiceConnectDelayRepeatCount { get; set; }
    }
}
