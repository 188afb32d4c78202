/*
 * Holds an OEM name from discovery and reports whether a non-empty one was found.
 */
namespace Client.Core.Interface.Models
{
    public class OemDiscoveryInformation
    {
        public bool ValidOemNameDetected
        {
            get
            {
                return !string.IsNullOrEmpty(this.OemName);
            }
        }

        public string OemName { get; set; }
    }
}
