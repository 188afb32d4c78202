namespace NativeAPIs.VfxManaged.Common
{
    public static class VfxErrorCodeExtensions
    {
        public static void ThrowIfError(this VfxErrorCode value, string sender)
        {
            if (value != VfxErrorCode.OSDERROR_NO_ERROR)
            {
                throw new VfxComponentException((int)value, sender, value.ToString());
            }
        }
    }
}
