/*
 * Duplex WCF contract. A client calls Register, KeepAlive and GetActiveAlarms on the service, and
 * the service pushes alarm starts and ends back through one-way callbacks that return no reply.
 */
using System.ServiceModel;

namespace Diagnostics.Sdk.Alarms
{
    public interface IAlarmServiceCallback
    {
        [OperationContract(IsOneWay = true)]
        void OnAlarm(Alarm alarm);

        [OperationContract(IsOneWay = true)]
        void OnAlarmEnd(Alarm alarm);
    }

    [ServiceContract(CallbackContract = typeof(IAlarmServiceCallback))]
    public interface IRemoteAlarmService
    {
        [OperationContract]
        void Register();

        [OperationContract]
        void KeepAlive();

        [OperationContract]
        Alarm[] GetActiveAlarms();
    }
}
