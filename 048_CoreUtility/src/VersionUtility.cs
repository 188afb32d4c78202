namespace Core.Utility
{
    using System.Reflection;

    public static class VersionUtility
    {
        public static string GetApplicationVersion()
        {
            var assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return assembly.GetName().Version.ToString();
        }
    }
}
