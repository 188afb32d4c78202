using System;
using System.Diagnostics.Contracts;
using NativeAPIs.Shared.Rgb.Enums;

namespace NativeAPIs.RgbManaged
{
    public static class RgbErrorCodeExtensions
    {
        /// <summary>
        /// Throws an exception if error is derived from the underlying SDK
        /// </summary>
        /// <param name="value">the return value of a native call</param>
        /// <param name="sender">the sender in the exception</param>
        public static void ThrowIfError(this RgbErrorCode value, string sender)
        {
            if (IsError(value))
            {
                throw new RgbComponentException((int)value, sender, value.ToString());
            }
        }
        
        /// <summary>
        /// Throws an exception if error is derived from the underlying SDK
        /// </summary>
        /// <param name="value">the return value of a native call</param>
        /// <param name="sender">the sender in the exception</param>
        public static void ThrowIfError(this uint value, string sender)
        {
            var stringCode = value.ToString();
            var objErrorCode = Enum.Parse(typeof(RgbErrorCode), stringCode);
            if (objErrorCode != null && value != 0)
            {
                throw new RgbComponentException((int)objErrorCode, sender, value.ToString());
            }
        }

        /// <summary>
        /// Throws an exception if error is derived from the underlying SDK
        /// </summary>
        /// <param name="value">the return value of a native call</param>
        /// <param name="sender">the sender in the exception</param>
        /// <param name="message">a custom error message to use as a message of the exception thrown</param>
        public static void ThrowIfError(this RgbErrorCode value, string sender, string message = "")
        {
            if (IsError(value))
            {
                throw new RgbComponentException((int)value, sender, message);
            }
        }

        /// <summary>
        /// Determine if the Capture Error code is indicative of an error.
        /// </summary>
        public static bool IsError(this RgbErrorCode value)
        {
            Contract.Assume(Enum.IsDefined(typeof(RgbErrorCode), value));

            if (value != RgbErrorCode.RGB_ERROR_NONE)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converts the RGB specific error code to a RgbErrorCode enum
        /// </summary>
        public static RgbErrorCode ConvertToErrorCode(this uint error)
        {
            RgbErrorCode code;
            // if the convert fails, sets code to start with error codes. 
            if (!Enum.TryParse(error.ToString(), out code) || !Enum.IsDefined(typeof(RgbErrorCode), code))
            {
                code = RgbErrorCode.RGB_ERROR_BASE;
            }
            return code;
        }
    }
}
