/*
 * Builds the -openwindows report: every window returned by the window resolution service becomes a
 * block of padded label/value lines followed by a blank line. A window with no source of its own
 * but with child regions is printed as a template grid, with one entry per cell giving that cell's
 * source details. Any other window is printed with its single source, plus carousel details when
 * it is a carousel. Source names, identities and provider names come from per-source lookups and
 * the provider-name translation service, awaited one at a time.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Factory;
using Client.Cli.Services;
using Client.Cli.WebAPI.WallServer;

namespace Client.Cli.Definitions.Get
{
    public class GetOpenWindowsDefinition : RequestDefinition
    {
        private readonly IProviderNameTranslationService providerNameTranslationService;
        /// <summary>
        /// Holds the same ISourceDefinitionService instance that is also passed to the base
        /// constructor.
        /// </summary>
        private readonly ISourceDefinitionService sourceDefinitionService;
        private readonly IWindowResolutionService windowResolutionService;

        public GetOpenWindowsDefinition(IDtoRequestFactory requestFactory, IProviderNameTranslationService providerNameTranslationService, ISourceDefinitionService sourceDefinitionService, IWindowResolutionService windowResolutionService)
            : base(requestFactory, sourceDefinitionService)
        {
            this.providerNameTranslationService = providerNameTranslationService;
            this.sourceDefinitionService = sourceDefinitionService;
            this.windowResolutionService = windowResolutionService;
            ProcessingOrder = 1;
            Target = UsageTarget.RemoteQuery;
            Category = Category.Get;
        }

        [CliOption("-ow",
                   "-openwindows",
                   "Displays a list of all open windows",
                   @"
Displays a list of all the windows that are currently open on the wall

Target:
Wcmd.exe -machine=demo-machine:8081 -openwindows")]
        public string GetWindows { get; set; }

        public override async Task<string> ExecuteAsync()
        {
            var windowString = new StringBuilder();
            var displayRegions = await windowResolutionService.AllWindowsAsync();

            foreach (var displayRegion in displayRegions)
            {
                windowString.AppendLine($"Window                  :{displayRegion.WindowPropertiesDto.CommandLineWindowNumber}");
                windowString.AppendLine($"Window Unique Id        :{displayRegion.DisplayRegionId}");

                // Guid.Empty as the window's own source id marks a window that shows no single
                // source, and it is treated as a grid only when it also has child regions. A
                // window with an empty id and no children falls to the else branch, where the
                // lookup is still made with the empty id.
                if ((displayRegion.CurrentSource.SourceDefinitionId == Guid.Empty) && (displayRegion.Regions.Count > 0))
                {
                    // For a grid, the window-level source lines are printed with no values,
                    // because its sources belong to the cells.
                    windowString.AppendLine("Source Alias            :");
                    windowString.AppendLine("Source Provider         :");
                    windowString.AppendLine("Source Input            :");
                    windowString.AppendLine("Template                :");
                    windowString.AppendLine($"Template Rows           :{displayRegion.Template.TotalRows}");
                    windowString.AppendLine($"Template Cols           :{displayRegion.Template.TotalColumns}");

                    foreach (var childRegion in displayRegion.Regions)
                    {
                        var sourceAlias = string.Empty;
                        var sourceProvider = string.Empty;
                        var sourceIdentity = string.Empty;

                        // A cell with no source, or whose source lookup returns null, keeps empty
                        // alias, provider and input strings, so every cell still prints all three
                        // lines.
                        if (childRegion.CurrentSource.SourceDefinitionId != Guid.Empty)
                        {
                            var sourceDefinitionDto = await sourceDefinitionService.GetSourceDefinitionAsync(childRegion.CurrentSource.SourceDefinitionId);

                            if (sourceDefinitionDto != null)
                            {
                                sourceAlias = sourceDefinitionDto.Name;
                                sourceIdentity = sourceDefinitionDto.Identity;
                                sourceProvider = providerNameTranslationService.ConvertDefinitionTypeToString(sourceDefinitionDto.SourceDefinitionType);
                            }
                        }

                        windowString.AppendLine($"Cell Reference          :Row:{childRegion.Row} Col:{childRegion.Column}");
                        windowString.AppendLine(" - Source Alias            :" + sourceAlias);
                        windowString.AppendLine(" - Source Provider         :" + sourceProvider);
                        windowString.AppendLine(" - Source Input            :" + sourceIdentity);
                    }

                    // Top and Left are taken from the rectangle's Y and X, in that order.
                    windowString.AppendLine($"Top                     :{displayRegion.WindowRect.Y}");
                    windowString.AppendLine($"Left                    :{displayRegion.WindowRect.X}");
                    windowString.AppendLine($"Height                  :{displayRegion.WindowRect.Height}");
                    windowString.AppendLine($"Width                   :{displayRegion.WindowRect.Width}");
                }
                else
                {
                    // The returned definition may be null here; the null-conditional reads below
                    // then print the labels with no value instead of throwing.
                    var sourceDefinitionDto = await sourceDefinitionService.GetSourceDefinitionAsync(displayRegion.CurrentSource.SourceDefinitionId);

                    // IsCarousel is compared with true, so only a true value adds the carousel
                    // lines and any other value skips them.
                    if (displayRegion.IsCarousel == true)
                    {
                        windowString.AppendLine($"Carousel Active         :{displayRegion.IsCarouselActive}");
                        windowString.AppendLine($"Carousel Sources Count  :{displayRegion.Sources.Count}");
                    }

                    windowString.AppendLine("Source Alias            :" + sourceDefinitionDto?.Name);
                    windowString.AppendLine("Source Provider         :" + (sourceDefinitionDto == null ? string.Empty : providerNameTranslationService.ConvertDefinitionTypeToString(sourceDefinitionDto.SourceDefinitionType)));
                    windowString.AppendLine("Source Identity         :" + sourceDefinitionDto?.Identity);

                    if (displayRegion.IsCarousel == true)
                    {
                        // The start and end times of the current carousel source are printed in
                        // their default string form.
                        windowString.AppendLine($"Source Start Time       :{displayRegion.CurrentSource?.StartTime}");
                        windowString.AppendLine($"Source End Time         :{displayRegion.CurrentSource?.EndTime}");
                    }

                    windowString.AppendLine($"Top                     :{displayRegion.WindowRect.Y}");
                    windowString.AppendLine($"Left                    :{displayRegion.WindowRect.X}");
                    windowString.AppendLine($"Height                  :{displayRegion.WindowRect.Height}");
                    windowString.AppendLine($"Width                   :{displayRegion.WindowRect.Width}");
                }

                // A blank line separates one window's block from the next.
                windowString.AppendLine(string.Empty);
            }

            Logger.Debug($"Executing: {GetType()}");
            return windowString.ToString();
        }


        public override void ValidateContent()
        {
            // Valid only when GetWindows holds a non-empty string.
            AllCriteriaSatisfied = !string.IsNullOrEmpty(GetWindows);
        }
    }
}
