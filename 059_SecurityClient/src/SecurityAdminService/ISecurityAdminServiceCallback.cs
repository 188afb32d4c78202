namespace Security.Client.SecurityAdminService {
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ISecurityAdminServiceCallback {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ISecurityAdminService/DatabaseUpdateCallback")]
        void DatabaseUpdateCallback();
    }
}
