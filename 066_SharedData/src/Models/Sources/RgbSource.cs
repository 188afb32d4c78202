/*
 * Source for an RGB input, addressed by input number, card type, chassis, slot and identifier
 * values, with optional remote connection and streaming settings.
 */
namespace Shared.Data.Models.Sources
{
    public class RgbSource : SourceBase
    {
        public int InputNumber { get; set; }
        public string CardType { get; set; }
        /// <summary>
        /// An array, so it is null until assigned.
        /// </summary>
        public ulong[] Identifier { get; set; }
        public byte IdentifierIndex { get; set; }
        public byte Slot { get; set; }
        public byte SlotIndex { get; set; }
        public byte Chassis { get; set; }
        public string RemoteConnectionAddress { get; set; }
        public ushort RemoteConnectionPort { get; set; }
        public bool IsStreaming { get; set; }
        public string StreamUri { get; set; }
        public bool AutoReconnect { get; set; }
    }
}
