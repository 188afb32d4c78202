/*
 * A toggle, add and remove hooks for operation-context callbacks, plus a database-update
 * notification.
 */
namespace Security.Service.InternalServices
{
    public interface IOperationContextCallbacks
    {
        bool EnableCallbacks { get; set; }

        void AddOperationContextCallbacks();

        void RemoveOperationContextCallbacks();

        void DatabaseUpdateCallback();
    }
}
