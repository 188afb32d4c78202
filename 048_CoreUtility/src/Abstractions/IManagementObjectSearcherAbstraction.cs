/*
 * Declares a lookup of one process's command-line text by its numeric process id.
 */
using System.Management;
using Core.Utility.Abstractions;

namespace Core.Utility.Abstractions
{
    public interface IManagementObjectSearcherAbstraction
    {
        string GetProcessCommandLine(int processId);
    }
}
