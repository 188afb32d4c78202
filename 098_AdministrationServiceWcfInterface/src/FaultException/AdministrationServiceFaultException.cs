namespace Administration.Service.Wcf.Interface.FaultException
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The detail of a fault raised by the administration service
    /// </summary>
    [DataContract]
    public class AdministrationServiceFaultException
    {
        public AdministrationServiceFaultException(string message)
        {
            this.Message = message;
        }

        [DataMember]
        public string Message { get; set; }
    }
}
