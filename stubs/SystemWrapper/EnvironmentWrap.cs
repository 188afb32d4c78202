// Stand-in for the SystemInterface/SystemWrapper package (not served here): only the members this project calls.
using System;
using SystemInterface;

namespace SystemWrapper
{
    /// <summary>Passes <see cref="IEnvironment"/> through to System.Environment.</summary>
    public class EnvironmentWrap : IEnvironment
    {
        public string ExpandEnvironmentVariables(string name)
        {
            return Environment.ExpandEnvironmentVariables(name);
        }

        public string GetFolderPath(Environment.SpecialFolder folder)
        {
            return Environment.GetFolderPath(folder);
        }
    }
}
