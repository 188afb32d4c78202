using System;
using System.IO;
using DesktopServer.Core.Interface.Services;
using Shared.Branding.Infrastructure;
using SystemInterface.IO;
using SystemWrapper.IO;

namespace DesktopServer.Core.Infrastructure
{
    /// <summary>
    /// Where the programs that the desktop server starts, and its data, are
    /// </summary>
    public class ComponentPathHelper : IComponentPathHelper
    {
        private const string SecurityServerExecutable = "Security.Server.WorkerProcess.exe";
        private const string WallServerExecutable = "Server.Service.WorkerProcess.exe";
        private const string GlobalMediaFolder = "GlobalMedia";

        private readonly IBrandingBootstrapper brandingBootstrapper;

        public ComponentPathHelper(IBrandingBootstrapper brandingBootstrapper)
        {
            this.brandingBootstrapper = brandingBootstrapper;
        }

        public IFileInfo SecurityServerPath => new FileInfoWrap(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SecurityServerExecutable));

        public IFileInfo WallServerPath => new FileInfoWrap(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, WallServerExecutable));

        public IDirectoryInfo ProgramDataDirectory => new DirectoryInfoWrap(brandingBootstrapper.GetProgramNordeVia());

        public IDirectoryInfo GlobalMediaDirectory => new DirectoryInfoWrap(Path.Combine(brandingBootstrapper.GetProgramNordeVia(), GlobalMediaFolder));
    }
}
