/*
 * Converts layouts saved in older XML formats into the current Layout model, and moves layout
 * files from the server's wall storage into the layout repository. TryDeserialiseLegacyLayout
 * first tries the older 1.0 shape, whose Topology values are lifted into a 1.6 object. It then
 * falls back to the 1.6 shape. Both paths end in ConvertLegacyLayout16, which builds the template,
 * windows, regions and sources through the Get helpers. MigrateServerLayouts reads each .dpl file,
 * runs it through that path, adds the result to the repository and then moves the handled files
 * into a sibling _MigratedLayoutFiles directory, logging failures instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Linq;
using System.Threading.Tasks;
using Core.Utility;
using Core.Utility.Interfaces;
using Diagnostics.Logging;
using Server.Core.Interface.Services;
using Server.Domain.Models.Layouts;
using Server.Domain.Models.Layouts.Legacy;
using Server.Domain.Models.Layouts.Legacy.Dependencies;
using Server.Domain.Models.Layouts.Legacy.Dependencies.Interfaces;
using Server.Service.WallController.Operations.Layouts.Interfaces;

namespace Server.Service.WallController.Operations.Layouts {
    public class LegacyLayoutService : ILegacyLayoutService {
        private readonly IGuidGenerator guidGenerator;
        private readonly IFileSystem fileSystem;
        private readonly ILayoutRepository layoutRepository;
        private readonly IServerIdentityService serverIdentityService;
        private readonly IContractSerialization contractSerializer;

        public LegacyLayoutService(IGuidGenerator guidGenerator, IFileSystem fileSystem,
            ILayoutRepository layoutRepository, IServerIdentityService serverIdentityService, IContractSerialization contractSerializer)
        {
            this.guidGenerator = guidGenerator;
            this.fileSystem = fileSystem;
            this.layoutRepository = layoutRepository;
            this.serverIdentityService = serverIdentityService;
            this.contractSerializer = contractSerializer;
        }


        /// <summary>
        /// Returns null when neither format yields a usable object. A 1.0 parse with no Topology
        /// falls through to the 1.6 attempt. An exception thrown while converting a 1.0 result is
        /// caught by the same handler, so it also leads to the 1.6 attempt. The layoutName argument
        /// is used only when the file's own Filename is blank.
        /// </summary>
        public Layout TryDeserialiseLegacyLayout(string xml, string layoutName) {
            // Attempt to deserialise as raw 1.0 Legacy layout
            try {
                var rawLegacyLayout = contractSerializer.Deserialize<LegacyLayout10>(
                    xml, new LegacyContractResourceResolver());

                // Success, check it IS a valid layout of this type
                if (rawLegacyLayout?.Topology != null) {
                    var legacyLayout = ConvertLegacyLayout10(rawLegacyLayout);
                    return ConvertLegacyLayout16(legacyLayout, layoutName);
                }
            }
            catch (Exception e) {
                NativeDiagnostics.Log($"Failed to deserialise as legacy layout 1.0 - {e.Message}");
            }

            // Attempt to deserialise as raw 1.6 Legacy layout with no Topology information
            try {
                var rawLegacyLayout = contractSerializer.Deserialize<LegacyLayout16>(
                    xml, new LegacyContractResourceResolver());

                // Success, check it IS a valid layout of this type
                if (rawLegacyLayout != null) {
                    // The only check on this path is for null, so any 1.6 object that deserialises
                    // is accepted and converted.
                    return ConvertLegacyLayout16(rawLegacyLayout, layoutName);
                }
            }
            catch (Exception e) {
                NativeDiagnostics.Log($"Failed to deserialise as legacy layout 1.6 - {e.Message}");
            }

            // Failed to deserialise layout, represent this in the return value
            return null;
        }


        /// <summary>
        /// Looks in the "Layout Files" folder under the wall storage directory; if that folder is
        /// absent the method returns without doing anything.
        /// </summary>
        public async Task MigrateServerLayouts() {
            var dplDirectoryPath = fileSystem.Path.Combine(
                serverIdentityService.ServerIdentity.WallStorageDirectory, "Layout Files");

            // Check the directory exists before continuing
            if (!fileSystem.Directory.Exists(dplDirectoryPath)) {
                return;
            }

            // Holds the paths whose read, conversion or repository add threw; these files are left
            // in place. A file that neither format can parse returns null without throwing, so it
            // is not listed here and is moved along with the migrated files.
            var failedFiles = new List<string>();

            // Process the old dpl files and save them as the new layout type, in our new database
            foreach (var dplFilePath in fileSystem.Directory.GetFiles(dplDirectoryPath, "*.dpl")) {
                try {
                    var rawLegacyLayout = fileSystem.File.ReadAllText(dplFilePath);
                    var layout = TryDeserialiseLegacyLayout(rawLegacyLayout, fileSystem.Path.GetFileNameWithoutExtension(dplFilePath));

                    if (layout != null) {
                        await layoutRepository.AddLayoutAsync(layout, false);
                    }
                }
                catch (Exception e) {
                    // skip, and keep the file in place so it is retried on the next run
                    NativeDiagnostics.Exception(e, nameof(MigrateServerLayouts));
                    failedFiles.Add(dplFilePath);
                    continue;
                }
            }

            // Once loaded into the database, move the dpl files into a separate directory called _MigratedLayoutFiles
            var newLayoutsDirectoryPath = fileSystem.Path.Combine(
                fileSystem.DirectoryInfo.FromDirectoryName(dplDirectoryPath).Parent.FullName,
                "_MigratedLayoutFiles");

            // If the new directory doesn't exist, rename the old directory and you're done
            if (!failedFiles.Any() && !fileSystem.Directory.Exists(newLayoutsDirectoryPath)) {
                try {
                    fileSystem.Directory.Move(dplDirectoryPath, newLayoutsDirectoryPath);
                }
                catch (Exception e) {
                    NativeDiagnostics.Exception(e, nameof(MigrateServerLayouts));
                }

                return;
            }

            // Otherwise we want to move each migrated file
            // individually and move the contents over with a new name
            foreach (var dplFilePath in fileSystem.Directory.GetFiles(dplDirectoryPath, "*.dpl")) {
                if (failedFiles.Contains(dplFilePath)) {
                    continue;
                }
                try {
                    fileSystem.Directory.CreateDirectory(newLayoutsDirectoryPath);
                    var dplFile = fileSystem.Path.GetFileName(dplFilePath);
                    var newDplFilePath = fileSystem.Path.Combine(newLayoutsDirectoryPath, dplFile);
                    // On a name clash a GUID is put before the extension, so "Main.dpl" becomes
                    // "Main_<guid>.dpl" and the earlier copy is not overwritten.
                    if (fileSystem.File.Exists(newDplFilePath)) {
                        newDplFilePath = fileSystem.Path.Combine(newLayoutsDirectoryPath,
                            $"{fileSystem.Path.GetFileNameWithoutExtension(dplFile)}_{guidGenerator.GetGuid()}{fileSystem.Path.GetExtension(dplFile)}");
                    }
                    fileSystem.File.Move(dplFilePath, newDplFilePath);
                } catch (Exception e) {
                    NativeDiagnostics.Exception(e, nameof(MigrateServerLayouts));
                    continue;
                }
            }

            // Once they've all moved, delete the old (now empty) directory
            try {
                // Deleting without the recursive option fails while files remain, for example
                // failed ones. The exception is logged and the folder stays in place for a later
                // run.
                fileSystem.Directory.Delete(dplDirectoryPath);
            }
            catch (Exception e) {
                NativeDiagnostics.Exception(e, nameof(MigrateServerLayouts));
            }
        }

        /// <summary>
        /// Converts an old "Topology" type layout into the latest format of layout, which means
        /// the properties can just be unpacked from the Topology object into the families of the latest model
        /// </summary>
        private LegacyLayout16 ConvertLegacyLayout10(LegacyLayout10 legacyLayout10) {
            // WallName and Port are the only values taken from Topology. The caller has already
            // checked that Topology is not null.
            var layout16 = new LegacyLayout16 {
                AllowFileOverwrite = legacyLayout10.AllowFileOverwrite,
                Applications = legacyLayout10.Applications,
                ExtensionData = legacyLayout10.ExtensionData,
                Filename = legacyLayout10.Filename,
                Host = legacyLayout10.Host,
                Id = legacyLayout10.Id,
                WallName = legacyLayout10.Topology.WallName,
                Port = legacyLayout10.Topology.PortNumbers,
                WallTemplate = legacyLayout10.WallTemplate,
                Windows = legacyLayout10.Windows
            };
            return layout16;
        }

        private Layout ConvertLegacyLayout16(LegacyLayout16 legacyLayout16, string layoutName) {
            // Prefers the name stored in the file. For example, a Filename of "" with layoutName
            // "Lobby" gives "Lobby".
            var convertedLayoutName = string.IsNullOrWhiteSpace(legacyLayout16.Filename)
                ? layoutName
                : legacyLayout16.Filename;

            // LayoutId is a fresh GUID on every conversion, so converting the same XML twice gives
            // two different ids.
            return new Layout {
                Name = convertedLayoutName,
                AllowOverwrite = legacyLayout16.AllowFileOverwrite,
                Origin = GetLayoutOrigin(legacyLayout16),
                Applications = GetLayoutApplications(legacyLayout16),
                Template = GetLayoutTemplate(legacyLayout16.WallTemplate),
                Windows = GetLayoutWindows(legacyLayout16.Windows),
                LayoutId = guidGenerator.GetGuid()
            };
        }

        private LayoutOrigin GetLayoutOrigin(LegacyLayout16 legacyLayout16) {
            return new LayoutOrigin {
                Host = legacyLayout16.Host,
                WallName = legacyLayout16.WallName,
                Port = legacyLayout16.Port
            };
        }

        /// <summary>
        /// Serves both the layout-wide template and each window's own template. It copies the grid
        /// size, the name, and each cell's position and span.
        /// </summary>
        private LayoutTemplate GetLayoutTemplate(TemplateBlueprintLegacy legacyTemplate) {
            var layoutTemplate = new LayoutTemplate {
                Columns = legacyTemplate.TotalColumns,
                Rows = legacyTemplate.TotalRows,
                TemplateName = legacyTemplate.InternalName,
                Cells = new List<LayoutTemplateCell>()
            };

            foreach (var cell in legacyTemplate.Cells) {
                layoutTemplate.Cells.Add(new LayoutTemplateCell {
                    Column = cell.Column,
                    Row = cell.Row,
                    ColumnSpan = cell.ColumnSpan,
                    RowSpan = cell.RowSpan
                });
            }

            return layoutTemplate;
        }

        private List<LayoutApplication> GetLayoutApplications(LegacyLayout16 legacyLayout16) {
            var legacyLayoutApplications = legacyLayout16.Applications;
            // A missing application list stays null rather than becoming empty; otherwise each id
            // becomes one LayoutApplication.
            if (legacyLayoutApplications == null) {
                return null;
            }

            return legacyLayoutApplications.Select(x => new LayoutApplication {ApplicationId = x}).ToList();
        }

        private List<LayoutWindow> GetLayoutWindows(List<IDisplayRegionLegacy> legacyWindows) {
            var windows = new List<LayoutWindow>();
            foreach (var legacyWindow in legacyWindows) {
                // Convert.ToInt32 rounds fractional rectangle values to the nearest integer, with
                // halves going to the even neighbour (10.5 gives 10, 11.5 gives 12). Any
                // WindowStyle other than None counts as having borders.
                var window = new LayoutWindow {
                    Height = Convert.ToInt32(legacyWindow.WindowRect.Height),
                    Width = Convert.ToInt32(legacyWindow.WindowRect.Width),
                    X = Convert.ToInt32(legacyWindow.WindowRect.X),
                    Y = Convert.ToInt32(legacyWindow.WindowRect.Y),
                    WindowNumber = legacyWindow.WindowProperties.CommandLineWindowId,
                    TemplateRow = legacyWindow.Row,
                    TemplateColumn = legacyWindow.Column,
                    IsMaximised = legacyWindow.IsMaximised,
                    Regions = GetLayoutRegions(legacyWindow),
                    Template = GetLayoutTemplate(legacyWindow.TemplateBlueprint),
                    HasBorders = legacyWindow.WindowStyle != System.Windows.WindowStyle.None
                };

                windows.Add(window);
            }

            return windows;
        }

        private List<LayoutRegion> GetLayoutRegions(IDisplayRegionLegacy legacyLayoutWindow) {
            var window = new List<IDisplayRegionLegacy>();
            // A window with no sub-regions is treated as a single region of itself, so every
            // window yields at least one region.
            if (legacyLayoutWindow.Regions?.Any() == true) {
                window.AddRange(legacyLayoutWindow.Regions);
            } else {
                window.Add(legacyLayoutWindow);
            }

            var regions = new List<LayoutRegion>();
            foreach (var legacyRegion in window) {
                var region = new LayoutRegion {
                    TemplateColumn = legacyRegion.Column,
                    TemplateRow = legacyRegion.Row,
                    IsCarouselActive = legacyRegion.IsCarouselActive,
                    Sources = GetLayoutSources(legacyRegion)
                };
                regions.Add(region);
            }

            return regions;
        }

        private List<LayoutSource> GetLayoutSources(IDisplayRegionLegacy legacyDisplayRegion) {
            var sources = new List<LayoutSource>();
            foreach (var legacySource in legacyDisplayRegion.Sources) {
                // Duration and StartTimeOffset are stored as their default string forms. Both
                // property lists start empty and the crop starts with default values.
                var source = new LayoutSource {
                    ProviderName = legacySource.ProviderName,
                    Name = legacySource.Alias,
                    Identity = legacySource.Input,
                    Duration = legacySource.Duration.ToString(),
                    Buffer = legacySource.StartTimeOffset.ToString(),
                    InstanceProperties = new List<LayoutProperty>(),
                    DefinitionProperties = new List<LayoutProperty>(),
                    Crop = new LayoutSourceCrop()
                };

                // Sources from "AccProvider" get an AudioEnabled instance property set to "True";
                // other providers get none.
                if (source.ProviderName == "AccProvider") {
                    source.InstanceProperties.Add(new LayoutProperty {
                        Name = "AudioEnabled",
                        Type = "SourcePropertyBoolInfo",
                        Value = "True"
                    });
                }

                sources.Add(source);
            }

            return sources;
        }
    }
}
