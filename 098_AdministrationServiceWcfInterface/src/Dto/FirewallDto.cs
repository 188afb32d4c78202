namespace Administration.Service.Wcf.Interface.Dto
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A firewall port rule to open or close
    /// </summary>
    [DataContract]
    public class FirewallDto
    {
        [DataMember]
        public int Port { get; set; }

        [DataMember]
        public string PortType { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Path { get; set; }

        [DataMember]
        public bool IsUdp { get; set; }

        [DataMember]
        public bool IsOutbound { get; set; }
    }
}
