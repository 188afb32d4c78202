/*
 * WCF callback contract; its one-way call returns without waiting for a reply from the client.
 */
using System.ServiceModel;
namespace SecurityInfrastructure.Service
{
    [ServiceContract]
    public interface ISecurityServiceCallbacks
    {
        [OperationContract(IsOneWay = true)]
        void DatabaseUpdateCallback();
    }
}
