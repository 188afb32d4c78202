/*
 * Exception that carries a desktop-capture error code and the name of the component that raised
 * it. The error-code extensions throw it when a native call returns a non-zero code. The
 * serialization constructor and GetObjectData use the same two keys, so both values come back
 * after a serialization round trip.
 */
using System;
using System.Runtime.Serialization;

namespace NativeAPIs.DesktopCaptureManaged
{
    [Serializable]
    public class DeskCaptComponentException : NativeAPIs.Shared.ComponentException, ISerializable
    {
        /// <summary>
        /// Initializes a new instance of the ComponentException
        /// </summary>
        /// <param name="errorCode">Error Code</param>
        /// <param name="raisedBy">Raised by</param>
        /// <param name="message">Error message</param>
        public DeskCaptComponentException(int errorCode, string raisedBy, string message = "") : base(errorCode, raisedBy, message)
        {
            this.ErrorCode = errorCode;
            this.RaisedBy = raisedBy;
        }
        
        public DeskCaptComponentException(string message, Exception innerException)
            : base(message, innerException)
        {

        }

        protected DeskCaptComponentException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // These keys must match those written in GetObjectData, since GetInt32 or GetString on
            // a missing key throws during deserialization.
            this.ErrorCode = info.GetInt32("DeskCaptErrorCode");
            this.RaisedBy = info.GetString("RaisedBy");
        }
        
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // We want the errorcode in our serialized data
            info.AddValue( "DeskCaptErrorCode", this.ErrorCode);
            info.AddValue( "RaisedBy", this.RaisedBy );

            base.GetObjectData(info, context);
        }
    }
}
