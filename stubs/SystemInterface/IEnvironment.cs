// Stand-in for the SystemInterface/SystemWrapper package (not served here): only the members this project calls.
using System;

namespace SystemInterface
{
    /// <summary>The process environment, as System.Environment.</summary>
    public interface IEnvironment
    {
        string ExpandEnvironmentVariables(string name);

        string GetFolderPath(Environment.SpecialFolder folder);
    }
}
