namespace Administration.Service.Wcf.Interface.Interface
{
    using System.ServiceModel;
    using Administration.Service.Wcf.Interface.Dto;
    using Administration.Service.Wcf.Interface.FaultException;

    /// <summary>
    /// The administration service's WCF contract: the tasks which require elevated permissions
    /// </summary>
    [ServiceContract]
    public interface IWallControlAdministrationService
    {
        [OperationContract]
        void Connect();

        [OperationContract]
        [FaultContract(typeof(AdministrationServiceFaultException))]
        bool FirewallOpenPort(FirewallDto fireWall);

        [OperationContract]
        [FaultContract(typeof(AdministrationServiceFaultException))]
        bool FirewallClosePort(FirewallDto fireWall);

        [OperationContract]
        [FaultContract(typeof(AdministrationServiceFaultException))]
        void HttpUrlAclAdd(ushort port);

        [OperationContract]
        [FaultContract(typeof(AdministrationServiceFaultException))]
        void HttpUrlAclDelete(ushort port);

        [OperationContract]
        [FaultContract(typeof(AdministrationServiceFaultException))]
        bool RegistryCreateKey(RegistryDto registry);

        [OperationContract]
        [FaultContract(typeof(AdministrationServiceFaultException))]
        bool RegistryDeleteKey(RegistryDto registry);

        [OperationContract]
        [FaultContract(typeof(AdministrationServiceFaultException))]
        void RegistryRemoveValue(RegistryDto registry);

        [OperationContract]
        [FaultContract(typeof(AdministrationServiceFaultException))]
        void RegistrySetValue(RegistryDto registry);

        [OperationContract]
        [FaultContract(typeof(AdministrationServiceFaultException))]
        bool StartDatabaseService();

        [OperationContract]
        [FaultContract(typeof(AdministrationServiceFaultException))]
        bool StopDatabaseService();

        [OperationContract]
        [FaultContract(typeof(AdministrationServiceFaultException))]
        void ResetDatabaseFilePermission();
    }
}
