using System;
using System.Runtime.Serialization;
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

        protected VfxComponentException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
