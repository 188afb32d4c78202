using System;
using NativeAPIs.Shared;

namespace NativeAPIs.VfxManaged.Common
{
    [Serializable]
    public class VfxComponentException : ComponentException
    {
        public VfxComponentException(int errorCode, string raisedBy, string message = "")
            : base(errorCode, raisedBy, message)
        {
        }
    }
}
