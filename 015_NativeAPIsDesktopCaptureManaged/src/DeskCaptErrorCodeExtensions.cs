using System;
using NativeAPIs.DesktopCaptureManaged;

namespace NativeAPIs.DesktopCaptureManaged
{
    /// <summary>
    /// Provide Extension method to throw an exception
    /// based on the error value that you pass
    /// </summary>
    /// 
    public static class DeskCaptErrorCodeExtensions
    {
        /// <summary>
        /// Extension method to throw an exception if the value you send is
        /// not valid. This is supposed to be used on the object without
        /// declaring an instance of it.
        /// </summary>
        /// <param name="value">Error value to be evaluated</param>
        /// <param name="sender">Sender of the Error value</param>
        public static void ThrowIfError(this DeskCaptErrorCode value, string sender)
        {
            if ( IsError(value) )
            {
                throw new DeskCaptComponentException((int)value, sender, value.ToString());
            }
        }
        
        /// <summary>
        /// This is the exact copy of ThrowIfError, but with the uint parameter type
        /// that handles the call for the retcode that is uint type.
        /// </summary>
        /// <param name="value">The RetCode to validate</param>
        /// <param name="sender">Raised by</param>
        public static void ThrowIfError(this uint value, string sender)
        {
            string svalue = value.ToString();
            object val = Enum.Parse(typeof(DeskCaptErrorCode), svalue);
            
            if (val != null && value != (uint)DeskCaptErrorCode.DESKCAPTERROR_NO_ERROR)
            {
                throw new DeskCaptComponentException((int)val, sender, value.ToString());
            }
        }
            public static void ThrowIfError(this NativeAPIs.DesktopCaptureManaged.DeskCaptErrorCode value, string sender, string message = "")
        {
            if ( IsError(value) )
            {
                throw new NativeAPIs.DesktopCaptureManaged.DeskCaptComponentException((int)value, sender, message);
            }
        }
        
        /// <summary>
        /// Checks if error code is not 0
        /// </summary>
        public static bool IsError(this NativeAPIs.DesktopCaptureManaged.DeskCaptErrorCode value)
        {
            if (value != DeskCaptErrorCode.DESKCAPTERROR_NO_ERROR)
                return true;
            
            return false;
        }
        
        /// <summary>
        /// Returns an equivalent DeskCaptErrorCode from an error uint
        /// </summary>
        /// <param name="error">uint error</param>
        /// <returns>DeskCaptErrorCode</returns>
        public static DeskCaptErrorCode ConvertToSolletroErrorCode(this UInt32 error)
        {
            
            DeskCaptErrorCode returnRetCode;
            bool converted = Enum.TryParse(error.ToString(), out returnRetCode) && Enum.IsDefined(typeof(DeskCaptErrorCode), returnRetCode);

            if (!converted)
                returnRetCode = DeskCaptErrorCode.DESKCAPT_ERROR_BASE;
            
            return returnRetCode;
        }
    }
}
