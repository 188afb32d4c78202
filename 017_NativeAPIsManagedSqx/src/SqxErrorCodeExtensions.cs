namespace NativeAPIs.ManagedSqx
{
    public static class SqxErrorCodeExtensions
    {
        /// <summary>
        /// Throws an exception if error is derived from the underlying SDK
        /// </summary>
        /// <param name="value">the return value of a native call</param>
        /// <param name="sender">the sender in the exception</param>
        public static void ThrowIfError(this SqxErrorCode value, string sender)
        {
            if (value != SqxErrorCode.SQXERROR_NO_ERROR)
            {
                throw new SqxComponentException((int)value, sender, value.ToString());
            }
        }
    }
}
