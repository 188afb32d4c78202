using Core.Utility;
using NativeAPIs.Shared;

namespace NativeAPIs.ManagedSqx
{
    public class SqxSafeHandle : SdkSafeHandle
    {
        public SqxSafeHandle(SqxManaged sqxApi)
        {
            managedSqxApi = sqxApi;
        }

        protected override void Dispose(bool disposing)
        {
            ValueGuard.ThrowIfNull(managedSqxApi, "managedSqxApi");
            try
            {
                managedSqxApi.Close(this);
            }
            catch { }
            base.Dispose(disposing);
            ReleaseHandle();
        }

        #region Fields

        private readonly SqxManaged managedSqxApi;

        #endregion
    }
}
