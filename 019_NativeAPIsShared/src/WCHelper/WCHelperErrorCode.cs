namespace NativeAPIs.Shared.WCHelper
{
  public enum WCHelperErrorCode
  {
    WCHELPER_ERROR_BASE = 0x01390000,       // Base for all WC helper errors

    WCHELPER_ERROR_NOERROR = 0,           // Success
    WCHELPER_ERROR_MODULE_NOTLOADED = (WCHELPER_ERROR_BASE + 0x00001),      // The WC Helper is not loaded
    WCHELPER_ERROR_HOOKNOTIFICATION_FAILED = (WCHELPER_ERROR_BASE + 0x00002),       // The user has denied the access to the hook notification API
  }
}
