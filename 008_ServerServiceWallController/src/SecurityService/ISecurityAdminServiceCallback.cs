using System.CodeDom.Compiler;
using System.ServiceModel;

namespace Server.Service.WallController.SecurityService
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface ISecurityAdminServiceCallback
    {
        [OperationContract(IsOneWay = true, Action = "http://tempuri.org/ISecurityAdminService/DatabaseUpdateCallback")]
        void DatabaseUpdateCallback();
    }
}
