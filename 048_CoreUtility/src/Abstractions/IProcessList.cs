/*
 * Lists processes as ProcessInformation entries and tests a main-module name against a blacklist.
 */
using System.Collections.Generic;
using System.Management;
using Core.Utility.Services;
using Diagnostics.Logging;

namespace Core.Utility.Abstractions
{
    public interface IProcessList
    {
        /// <summary>
        /// The filepath filter is optional and defaults to null.
        /// </summary>
        List<ProcessInformation> GetProcesses(string filepath = null);

        bool IsProcessOnBlackList(string mainModuleName);
    }
}
