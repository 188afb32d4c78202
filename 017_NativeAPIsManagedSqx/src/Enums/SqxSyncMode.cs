/*
 * Names the synchronisation modes. Each mode carries a Description attribute with its display
 * text.
 */
using System.ComponentModel;

namespace NativeAPIs.ManagedSqx.Enums
{
    public enum SqxSyncMode
    {
        [Description("Auto")]
        Auto = -1,
        [Description("Disabled")]
        Disabled = 0,
        [Description("Enabled")]
        Enabled = 1,
        [Description("Low Latency")]
        LowLatency = 3,
        /// <summary>
        /// Implicit values continue from LowLatency, so Invalid is 4, Chain is 5 and SampleOrigSize
        /// is 6. No member has the value 2.
        /// </summary>
        [Description("Invalid")]
        Invalid,
        [Description("Chain")]
        Chain,
        [Description("Sample Orig Size")]
        SampleOrigSize
    }
}
