/*
 * Lists running windowed processes with the file path, command line, window title and icon of
 * each. A process is kept only if its main module name is non-empty, the name is not on a
 * blacklist, and it has a window title. The blacklist is static and the constructor adds
 * executable names built from branding strings to it, so all instances share one list.
 */
using Core.Utility.Abstractions;
using Core.Utility.Services;
using Server.Service.WallController.Operations.Applications;
using Shared.Branding.Infrastructure;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Server.Service.WallController.Operations.Applications
{
	public class ProcessList : IProcessList
	{
		public ProcessList(IProcessService processService, IManagementObjectSearcherAbstraction managementObjectSearcher, IIconAbstraction iconAbstraction, IBrandingBootstrapper brandingBootstrapper)
		{
			var applicationName = brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];
			var agentName = brandingBootstrapper.OEMStrings["OEM_AGENTNAME_TAG"];
			var monitorName = brandingBootstrapper.OEMStrings["OEM_MONITORNAME"];

			// If applicationName is "Foo", this blocks "Foo.exe", and the lines below block names
			// such as "Foo Server.exe".
			ProcessBlackList.Add($"{applicationName}.exe");
			ProcessBlackList.Add($"{applicationName} Security Client.exe");
			ProcessBlackList.Add($"{applicationName} Security.exe");
			ProcessBlackList.Add($"{applicationName} Wall.exe");
			ProcessBlackList.Add($"{applicationName} Server.exe");
			ProcessBlackList.Add($"{applicationName} Telnet Server.exe");
			ProcessBlackList.Add($"{agentName}.exe");
			ProcessBlackList.Add($"{monitorName}.exe");

			this.processService = processService;
			this.managementObjectSearcher = managementObjectSearcher;
			this.iconAbstraction = iconAbstraction;
		}

		/// <summary>
		/// filepath goes straight to the process service, which decides what its default of null
		/// means.
		/// </summary>
		public List<ProcessInformation> GetProcesses(string filepath = null)
		{
			var processes = processService.GetProcesses(filepath);

			var processInformationList = new List<ProcessInformation>();

			foreach (var process in processes)
			{
				// Filtering runs first, so the module and command line of excluded processes are
				// never read.
				if (!ShouldProcessBeIncluded(process))
					continue;

				var module = process.MainModule;
				if (module.IsUnknown)
					continue;

				var processInformation = new ProcessInformation
				{
					Process = process,
					Filepath = module.FilePath,
					CommandLineArguments = GetCommandLineArguments(process),
					ApplicationIconBase64 = process.MainModule.ModuleName == "unknown" ? string.Empty : GetIconBase64(process.MainModule),
					WindowTitle = process.MainWindowTitle,
				};

				processInformationList.Add(processInformation);
			}

			return processInformationList;
		}

		/// <summary>
		/// Ignores case under the current culture, so "CMD.EXE" matches "cmd.exe". The whole module
		/// name must match; a prefix does not.
		/// </summary>
		public bool IsProcessOnBlackList(string mainModuleName)
		{
			foreach (var processString in ProcessBlackList)
			{
				if (mainModuleName.Equals(processString, StringComparison.CurrentCultureIgnoreCase))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the icon as the base64 of its saved .ico bytes. If extraction throws, the
		/// generic icon file at GenericApplicationIcon is loaded instead. If saving throws, the
		/// result is an empty string rather than an exception.
		/// </summary>
		private string GetIconBase64(IModuleAbstraction mainModule)
		{
			Icon icon;

			try
			{
				icon = iconAbstraction.ExtractAssociatedIcon(mainModule.FilePath);
			}
			catch (Exception)
			{
				icon = new Icon(GenericApplicationIcon);
			}

			// Disposes both the extracted or fallback icon and the stream once the bytes have been
			// taken.
			using (icon)
			using (var memoryStream = new MemoryStream())
			{
				try
				{
					icon.Save(memoryStream);

					return Convert.ToBase64String(memoryStream.ToArray());
				}
				catch (Exception)
				{
					return string.Empty;
				}
			}
		}

		private string GetCommandLineArguments(IProcessAbstraction process)
		{
			return managementObjectSearcher.GetProcessCommandLine(process.Id);
		}

		private bool ShouldProcessBeIncluded(IProcessAbstraction process)
		{
			// The null-conditional makes a process without a main module fail the validity check
			// below instead of throwing.
			var mainModuleName = process.MainModule?.ModuleName;
			if (!IsProcessMainModuleValid(mainModuleName))
				return false;

			return !IsProcessOnBlackList(mainModuleName) && IsProcessTitleValid(process);
		}

		private bool IsProcessTitleValid(IProcessAbstraction process)
		{
			return !string.IsNullOrEmpty(process.MainWindowTitle);
		}

		private bool IsProcessMainModuleValid(string mainModuleName)
		{
			return !string.IsNullOrEmpty(mainModuleName);
		}

		private readonly IProcessService processService;

		private readonly IManagementObjectSearcherAbstraction managementObjectSearcher;

		private readonly IIconAbstraction iconAbstraction;

		private static readonly List<string> ProcessBlackList = new List<string>
		{
			"CefSharp.BrowserSubprocess.exe",
			"cmd.exe",
			"Quant.exe",
			"taskmgr.exe",
			"ShellExperienceHost.exe",
			"SystemSettings.exe",
			"powershell.exe"
		};

		private static readonly string GenericApplicationIcon = @"EmbeddedResources\Generic_Application.ico";
	}
}
