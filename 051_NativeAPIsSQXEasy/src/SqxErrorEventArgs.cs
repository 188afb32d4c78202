/*
 * Carries an SqxErrorCode to event handlers, and the code stays settable after construction.
 */
using System;
using NativeAPIs.ManagedSqx;

namespace NativeAPIs.SQXEasy
{
    public class SqxErrorEventArgs : EventArgs
    {
        public SqxErrorEventArgs(SqxErrorCode errorCode)
        {
            this.ErrorCode = errorCode;
        }

        public SqxErrorCode ErrorCode { get; set; }
    }
}
