/*
 * An RGB-specific exception that carries a numeric error code and the name of whoever raised it,
 * and keeps both through serialization.
 */
using System;
using System.Runtime.Serialization;
using NativeAPIs.Shared;


namespace NativeAPIs.RgbManaged
{
    [Serializable]
    public class RgbComponentException : ComponentException, ISerializable
    {
        public RgbComponentException()
        {
        }

        public RgbComponentException(int errorCode, string raisedBy, string message = "")
            : base(errorCode, raisedBy, message)
        {
            ErrorCode = errorCode;
            RaisedBy = raisedBy;
        }

        /// <summary>
        /// Stores ErrorCode and RaisedBy under fixed keys before the base data; the protected
        /// constructor reads the same keys back, so renaming one side breaks deserialization.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ErrorCode", ErrorCode);
            info.AddValue("RaisedBy", RaisedBy);
            base.GetObjectData(info, context);
        }

        public RgbComponentException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        protected RgbComponentException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            ErrorCode = info.GetInt32("ErrorCode");
            RaisedBy = info.GetString("RaisedBy");
        }
    }
}
