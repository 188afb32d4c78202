/*
 * Reads and writes layout XML files through a layout file service and works out where layout files
 * live. The open dialog starts in the folder of the last file successfully written or read.
 * Without one, it falls back to a per-brand Layouts folder under My Documents, which is created on
 * demand. Branding strings and a translated folder name make up that default path, and the file
 * system wrapper handles existence checks and directory creation.
 */
using System;
using System.IO;
using System.IO.Abstractions;
using System.Windows.Data;
using Client.WallController.Layouts.Interfaces;
using IDirectoryInfo = SystemInterface.IO.IDirectoryInfo;
using Core.Language.Interface.Language;
using Core.Utility;
using Core.Utility.Interfaces;
using Diagnostics.Logging;
using Shared.Branding.Infrastructure;
using SystemInterface.IO;
using SystemWrapper.IO;

namespace Client.WallController.Layouts.Services
{
    public class LocalLayoutFileReaderWriter : ILocalLayoutReader, ILocalLayoutWriter, ILayoutFileLocationProvider
    {
        private const string LegacyFileExt = "dpl";
        private const string FileExt = "dplx";
        private static readonly string OemNameTag = "OEM_NAME";
        private static readonly string OemApplicationTag = "OEM_APPLICATION_TAG";

        private readonly IFileMenuProvider fileMenuProvider;
        private readonly ITranslate translate;
        private readonly ILocalLayoutFileService layoutFileService;
        private readonly IBrandingBootstrapper branding;
        private readonly IFileSystem fileSystem;
        private readonly IEnvironmentWrapper environmentWrapper;
        /// <summary>
        /// Set only after a write or read whose file exists; DefaultLocation prefers it over the My
        /// Documents folder for the rest of this object's life.
        /// </summary>
        private IDirectoryInfo lastAccessedFolderLocation;

        public LocalLayoutFileReaderWriter(IFileMenuProvider fileMenuProvider,
            ITranslate translate,
            ILocalLayoutFileService layoutFileService,
            IBrandingBootstrapper branding,
            IFileSystem fileSystem,
            IEnvironmentWrapper environmentWrapper)
        {
            this.fileMenuProvider = fileMenuProvider;
            this.translate = translate;
            this.layoutFileService = layoutFileService;
            this.branding = branding;
            this.fileSystem = fileSystem;
            this.environmentWrapper = environmentWrapper;
        }

        public bool WriteToKnownDirectory(string xml, string saveLocation)
        {
            // Null, empty or blank locations return false without writing; any other location
            // returns true whether or not the file exists afterwards.
            if (string.IsNullOrWhiteSpace(saveLocation))
            {
                return false;
            }

            layoutFileService.WriteLayoutToFile(saveLocation, xml);

            if (fileSystem.File.Exists(saveLocation))
            {
                lastAccessedFolderLocation = new DirectoryInfoWrap(fileSystem.Path.GetDirectoryName(saveLocation));
            }

            return true;
        }

        public void UpdateExistingLocalLayout(ServiceReference.WebAPI.WallServer.LocalLayoutDto layout)
        {
            // A layout with no path or null XML is skipped silently; empty but non-null XML is
            // still written.
            if (string.IsNullOrWhiteSpace(layout.Filepath) || layout.Xml == null)
            {
                return;
            }

            layoutFileService.WriteLayoutToFile(layout.Filepath, layout.Xml);
        }

        public string ReadXmlFromPath(string filePath)
        {
            ValueGuard.ThrowIfNull(filePath, nameof(filePath));

            return layoutFileService.ReadLayoutFromFile(filePath);
        }

        public string ReadWithDialog(string filenameDefault, out string filePath)
        {
            // The translated label is followed by a dialog filter pattern, e.g. "Layout Files
            // (*.dplx;*.dpl)|*.dplx;*.dpl", listing both extensions.
            string filter = translate.Element("FileDialogs", "0001", "Layout Files") + " (*.dplx;*.dpl)|*.dplx;*.dpl";
            string defaultExt = "."+FileExt;
            IDirectoryInfo initialDirectory = DefaultLocation();

            // When neither a remembered nor a default folder is available, an empty string is
            // passed as the starting folder.
            var ret = fileMenuProvider.ShowOpenFile(initialDirectory?.FullName ?? string.Empty, filenameDefault, filter, defaultExt, false);
            // With no chosen file the path falls back to an empty string, which is still passed on
            // to ReadXmlFromPath.
            filePath = ret.GetValueOrDefault(string.Empty);

            string result = ReadXmlFromPath(filePath);

            if (fileSystem.File.Exists(filePath))
            {
                lastAccessedFolderLocation = new DirectoryInfoWrap(fileSystem.Path.GetDirectoryName(filePath));
            }

            return result;
        }

        public IDirectoryInfo GetMyDocumentsDefaultLayoutFolderLocation()
        {
            //My Documents\OEM_NAME\OEM_APPLICATION_TAG\Layouts
            var myDocumentsLocation = environmentWrapper.GetFolderPath(Environment.SpecialFolder.Personal);

            // Both branding strings are required; a missing one throws instead of returning null,
            // unlike a failed directory creation.
            if (!branding.OEMStrings.TryGetValue(OemNameTag, out string oemName))
            {
                throw new ValueUnavailableException("GetMyDocumentsDefaultLayoutFolderLocation");
            }

            if (!branding.OEMStrings.TryGetValue(OemApplicationTag, out string oemApplicationName))
            {
                throw new ValueUnavailableException("GetMyDocumentsDefaultLayoutFolderLocation");
            }

            string layoutsString = translate.Element("TabHeader", "0004",
                "Layouts");

            // Gives e.g. <Documents>\<OEM name>\<application tag>\Layouts, with the last segment
            // taken from the translation so it can differ by language.
            var layoutFolderLocation = fileSystem.Path.Combine(myDocumentsLocation, oemName, oemApplicationName, layoutsString);

            if (!TryCreateDirectoryIfNotPresent(layoutFolderLocation))
            {
                // Callers get null when the folder cannot be created; the watcher service then
                // skips watching and scanning it.
                return null;
            }

            return new DirectoryInfoWrap(layoutFolderLocation);
        }

        private IDirectoryInfo DefaultLocation()
        {
            if (lastAccessedFolderLocation != null)
            {
                return lastAccessedFolderLocation;
            }

            return GetMyDocumentsDefaultLayoutFolderLocation();
        }

        private bool TryCreateDirectoryIfNotPresent(string location)
        {
            if (fileSystem.Directory.Exists(location))
            {
                return true;
            }

            try
            {
                // Only IO and access failures are caught and turned into false; any other
                // exception propagates to the caller.
                fileSystem.Directory.CreateDirectory(location);
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException)
            {
                NativeDiagnostics.Log($"TryCreateDirectoryIfNotPresent failed with exception '{exception.Message}'");
                return false;
            }

            return true;
        }
    }
}
