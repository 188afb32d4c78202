/*
 * Looks up a process's command line through a WMI query on Win32_Process. It returns only the
 * arguments that follow a quoted executable, or null when the process is not found or no argument
 * part can be isolated.
 */
using System;
using System.Management;
using System.Text.RegularExpressions;
namespace Core.Utility.Abstractions
{
	public class ManagementObjectSearcherAbstraction : IManagementObjectSearcherAbstraction
	{
		private static readonly string CommandLineWmiQueryFormat = "select CommandLine from Win32_Process where ProcessId='{0}'";

		public string GetProcessCommandLine(int processId)
		{
			ValueGuard.ThrowIfNull(processId, nameof(processId));
			using (var managementObjectSearcher = new ManagementObjectSearcher(string.Format(CommandLineWmiQueryFormat, processId)))
			{
				using (var results = managementObjectSearcher.Get())
				{
					if (results.Count <= 0)
					{
						return null;
					}

					foreach (var process in results)
					{
						string commandLine;
						using (process)
						{
							commandLine = process["CommandLine"]?.ToString();
						}
						if (commandLine != null)
						{
							// The pattern is unanchored: it captures everything after the first
							// quoted segment and its following space, so "app.exe" -a 1 yields -a
							// 1, while an unquoted command line does not match.
							Match match = Regex.Match(commandLine, @"""[^""]+"" (.*)");
							if (match.Success)
							{
								return match.Groups[1].Value;
							}
						}
					}

					return null;
				}
			}
		}
	}
}
