namespace Shared.Branding.Infrastructure
{
    /// <summary>
    /// Keys of the OEM strings that <see cref="IBrandingBootstrapper.OEMStrings"/> holds.
    /// </summary>
    public static class OemStringResources
    {
        public const string ApplicationTag = "OEM_APPLICATION_TAG";
    }
}
