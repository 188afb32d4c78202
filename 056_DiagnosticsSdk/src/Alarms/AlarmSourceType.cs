/*
 * Kinds of element an alarm can come from. AlarmSource.Parse matches these names
 * case-insensitively, and AlarmSource.ToString prints them lowercased.
 */
using System.Runtime.Serialization;

namespace Diagnostics.Sdk.Alarms
{
    [DataContract]
    public enum AlarmSourceType
    {
        [EnumMember]
        System = 0,
        [EnumMember]
        Chassis,
        [EnumMember]
        CaptureCard,
        [EnumMember]
        CaptureCardInput,
        [EnumMember]
        CaptureCardInputChannel,
        [EnumMember]
        GraphicsCard,
        [EnumMember]
        GraphicsCardOutput,
        [EnumMember]
        SqxCard
    }
}
