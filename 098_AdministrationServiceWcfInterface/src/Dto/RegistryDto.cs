namespace Administration.Service.Wcf.Interface.Dto
{
    using System.Runtime.Serialization;
    using Microsoft.Win32;

    /// <summary>
    /// A registry key, or a value within it, to create, write or remove
    /// </summary>
    [DataContract]
    public class RegistryDto
    {
        [DataContract]
        public enum RegistryLocations
        {
            [EnumMember]
            Local,
        }

        [DataMember]
        public RegistryLocations Location { get; set; }

        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public string ValueName { get; set; }

        [DataMember]
        public RegistryValueKind ValueKind { get; set; }

        [DataMember]
        public string Value { get; set; }
    }
}
