/*
 * Pushes server-side change events to the SignalR clients of CallbackHub. Each public method turns
 * a domain object or id into a DTO, using an injected translator or factory where one is used, and
 * passes a send delegate to ClientsSafe. ClientsSafe runs that delegate against a hub context held
 * in a static field shared by every instance. SetHubContext must fill that field before any event
 * can reach a client; until then every send completes without doing anything. Most events go to
 * all connections, but layout-added, source-definition and template-added events go only to
 * connection ids chosen by the authorisation service, with one awaited send per id.
 * WindowCallbacksEnabled and LayoutCallbacksEnabled are read by a few methods to drop events
 * before they are sent.
 */
namespace Server.WebAPI.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Microsoft.AspNetCore.SignalR;

    using global::Core.Utility;

    using Server.Domain.Models;
    using Server.Domain.Models.Asset;
    using Server.Domain.Models.Frame;
    using Server.Domain.Models.Layouts;
    using Server.Domain.Models.Sources.Definitions;
    using Server.Domain.Models.Templates;
    using Server.Domain.Models.Windows;
    using Server.WebAPI.Authorisation;
    using Server.WebAPI.Interface.Models;
    using Server.WebAPI.Interface.Models.Asset;
    using Server.WebAPI.Interface.Models.Dto;
    using Server.WebAPI.Interface.Models.Enums;
    using Server.WebAPI.Interface.Models.Osd;
    using Server.WebAPI.Interface.Models.Primitives;
    using Server.WebAPI.Interface.Models.SignalR;
    using Server.WebAPI.InternalInterface.Hubs;
    using Server.WebAPI.InternalInterface.Services;
    using Server.WebAPI.Translators;

    using SystemNotificationInfoDto = Server.WebAPI.Interface.Models.SignalR.SystemNotificationInfoDto;

    /// <summary>
    /// The SignalR callback hub service.
    /// </summary>
    public class CallbackHubService : ICallbackHubService
    {
        /// <summary>
        /// Holds the HubContext from the asp.net middleware.
        /// </summary>
        private static IHubContext<CallbackHub> callbackHubContext;

        /// <summary>
        /// Decides which connection ids may receive layout-added, source-definition and
        /// template-added events, and filters the definition list for each connection in bulk
        /// source-definition updates.
        /// </summary>
        private readonly ICallbackAuthorisationService callbackAuthorisationService;

        /// <summary>
        /// Supplies the ConnectedClients map whose keys are the connection ids that
        /// BulkSourceDefinitionUpdateAsync walks one by one.
        /// </summary>
        private readonly ICallbackHubConnectedClientService callbackHubConnectedClientService;

        /// <summary>
        /// Turns IDisplayRegion objects into DisplayRegionDto for both the single and the bulk
        /// display-region events.
        /// </summary>
        private readonly IDisplayRegionTranslator displayRegionTranslator;
        
        /// <summary>
        /// Builds the LayoutInformationDto sent by LayoutAddedAsync and LayoutUpdatedAsync;
        /// LayoutOpenedAsync instead receives its DTO already built by the caller.
        /// </summary>
        private readonly Service.WallController.Operations.Layouts.Interfaces.ILayoutDtoFactory layoutDtoFactory;

        /// <summary>
        /// Converts source definitions to SourceDefinitionDto for the added, updated and bulk
        /// source-definition events.
        /// </summary>
        private readonly ISourceDefinitionTranslator sourceDefinitionTranslator;

        /// <summary>
        /// Converts templates to TemplateDto for the wall desktop template change and for the
        /// template added, deleted and updated events.
        /// </summary>
        private readonly ITemplateTranslator templateTranslator;

        /// <summary>
        /// Converts IWallTopology into the WallTopologyDto broadcast by WallTopologyChangedAsync.
        /// </summary>
        private readonly Server.Data.Translators.IWallTopologyTranslator wallTopologyTranslator;

        /// <inheritdoc />
        public bool ApplicationCallbacksEnabled {get; set;} = true;

        /// <inheritdoc />
        public bool WindowCallbacksEnabled { get; set; } = true;
        
        /// <inheritdoc />
        public bool LayoutCallbacksEnabled { get; set; } = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="CallbackHubService" /> class.
        /// </summary>
        public CallbackHubService(ICallbackAuthorisationService callbackAuthorisationService,
                                  ICallbackHubConnectedClientService callbackHubConnectedClientService,
                                  IDisplayRegionTranslator displayRegionTranslator,
                                  Service.WallController.Operations.Layouts.Interfaces.ILayoutDtoFactory layoutDtoFactory,
                                  ISourceDefinitionTranslator sourceDefinitionTranslator,
                                  ITemplateTranslator templateTranslator,
                                  Server.Data.Translators.IWallTopologyTranslator wallTopologyTranslator)

        {
            // Only stores the collaborators. The hub context is not injected here but set
            // statically through SetHubContext, so a newly constructed instance cannot reach any
            // client until that call has been made.
            this.callbackAuthorisationService = callbackAuthorisationService;
            this.callbackHubConnectedClientService = callbackHubConnectedClientService;
            this.displayRegionTranslator = displayRegionTranslator;
            this.layoutDtoFactory = layoutDtoFactory;
            this.sourceDefinitionTranslator = sourceDefinitionTranslator;
            this.templateTranslator = templateTranslator;
            this.wallTopologyTranslator = wallTopologyTranslator;
        }

        /// <summary>
        /// Sets the hub context.
        /// </summary>
        /// <param name="newCallbackHubContext">The new callback hub context.</param>
        internal static void SetHubContext(IHubContext<CallbackHub> newCallbackHubContext)
        {
            // The field is static, so this replaces the context for every instance at once;
            // passing null turns all later sends into no-ops.
            callbackHubContext = newCallbackHubContext;
        }

        /// <inheritdoc />
        public async Task AlarmRaisedAsync(string host, ushort port)
        {
            // The host and port are broadcast to every connection with no authorisation filtering
            // and no flag check.
            AlarmRaisedDto alarmRaisedDto = new AlarmRaisedDto
            {
                Host = host,
                Port = port
            };

            // The DTO is captured by the lambda, and ClientsSafe decides whether the lambda runs
            // at all.
            await ClientsSafe(async clients => { 
            
                await clients.All.SendAsync("AlarmRaised", alarmRaisedDto);

            });
        }

        /// <inheritdoc />
        public async Task AllWindowsClosedAsync()
        {
            await ClientsSafe(async clients => {

                // No payload is sent; clients receive only the event name.
                await clients.All.SendAsync("AllWindowsClosed");

            });

        }
        
        /// <inheritdoc />
        public async Task BulkDisplayRegionUpdateAsync(IEnumerable<IDisplayRegion> displayRegions)
        {
            // The sequence is materialised once so it is enumerated a single time. The null check
            // on the original argument runs first, so a null input never reaches Any(). Empty
            // input, or WindowCallbacksEnabled set to false, returns before anything is translated
            // or sent.
            List<IDisplayRegion> displayRegionList = displayRegions?.ToList();
            if (displayRegions == null || !displayRegionList.Any() || !WindowCallbacksEnabled)
            {
                return;
            }

            List<DisplayRegionUpdateDto> displayRegionUpdateDtos = new List<DisplayRegionUpdateDto>();
            foreach (IDisplayRegion displayRegion in displayRegionList)
            {
                // Regions without a window handle are skipped. For example, three regions where
                // one has an empty handle produce two update DTOs. If every region lacks a handle,
                // the bulk event is still broadcast with an empty list.
                if (displayRegion.WindowHandle.IsNullOrEmpty())
                {
                    continue;
                }
                else
                {
                    DisplayRegionUpdateDto displayRegionUpdateDto = new DisplayRegionUpdateDto
                    {
                        UpdatedDisplayRegion = displayRegionTranslator.ToDto(displayRegion)
                    };

                    displayRegionUpdateDtos.Add(displayRegionUpdateDto);
                }
            }

            BulkDisplayRegionUpdateDto bulkDisplayRegionUpdateDto = new BulkDisplayRegionUpdateDto
            {
                DisplayRegionUpdates = displayRegionUpdateDtos
            };

            // All connections receive the same bulk payload; unlike source definitions, display
            // regions are not filtered per connection.
            await ClientsSafe(async clients => {
            
                await clients.All.SendAsync("BulkDisplayRegionUpdate", bulkDisplayRegionUpdateDto);

            });
        }

        /// <inheritdoc />
        public async Task BulkSourceDefinitionUpdateAsync(IEnumerable<ISourceDefinition> sourceDefinitions)
        {
            // Each connected client receives only the definitions that the authorisation service
            // lets it see, so two connections can receive different bulk payloads. A connection
            // whose filtered list is empty receives no event.
            foreach (string connectionId in this.callbackHubConnectedClientService.ConnectedClients.Keys)
            {
                // ToList is called again on sourceDefinitions for each connection. A null argument
                // therefore throws once any client is connected; with no connected clients, the
                // argument is never evaluated.
                List<ISourceDefinition> filteredSourceDefinitions =
                    this.callbackAuthorisationService.GetFilteredSourceDefinitionsForCallback(
                        connectionId,
                        sourceDefinitions.ToList());

                if (filteredSourceDefinitions.Any())
                {
                    // Each filtered definition becomes its own SourceDefinitionUpdatedDto, in the
                    // same order as the filtered list.
                    List<SourceDefinitionUpdatedDto> sourceDefinitionUpdatedDtos =
                        filteredSourceDefinitions.Select(s => new SourceDefinitionUpdatedDto
                                              {
                                                  UpdatedSourceDefinition =
                                                      this.sourceDefinitionTranslator
                                                          .TranslateSourceDefinitionToSourceDefinitionDto(
                                                              s)
                                              }).ToList();

                    BulkSourceDefinitionUpdateDto bulkSourceDefinitionUpdate = new BulkSourceDefinitionUpdateDto
                    {
                        SourceDefinitionUpdates = sourceDefinitionUpdatedDtos
                    };

                    // connectionId is the foreach variable, which C# creates fresh on each
                    // iteration, so each lambda targets its own connection. The sends are awaited
                    // one after another rather than in parallel.
                    await ClientsSafe(async clients => { await clients.Client(connectionId)
                                                                      .SendAsync(
                                                                          "BulkSourceDefinitionUpdate",
                                                                          bulkSourceDefinitionUpdate);
                    });
                }
            }
        }

        /// <inheritdoc />
        public async Task DisplayRegionUpdatedAsync(IDisplayRegion displayRegion)
        {
            // A null region, or window callbacks being disabled, drops the event without an error.
            if (displayRegion == null || !WindowCallbacksEnabled)
            {
                return;
            }

            DisplayRegionDto displayRegionDto = this.displayRegionTranslator.ToDto(displayRegion);

            DisplayRegionUpdateDto windowUpdatedDto = new DisplayRegionUpdateDto
            {
                UpdatedDisplayRegion = displayRegionDto
            };

            // The single update is broadcast to every connection under its own event name,
            // separate from BulkDisplayRegionUpdate.
            await ClientsSafe(async clients => { await clients.All.SendAsync("DisplayRegionUpdated", windowUpdatedDto); });
        }

        /// <inheritdoc />
        public async Task LayoutAddedAsync(Layout layout)
        {
            // Throws before any DTO is built. The same layout object is later passed to the
            // authorisation service to pick the recipients.
            ValueGuard.ThrowIfNull(layout, "Layout");

            LayoutInformationDto layoutInformationDto = this.layoutDtoFactory.CreateLayoutInformationDto(layout);

            LayoutAddedDto layoutAddedCallbackDto = new LayoutAddedDto
            {
                AddedLayout = layoutInformationDto
            };

            // Only connections authorised for this layout receive LayoutAdded, and an empty list
            // sends nothing. If one send throws, the loop ends and the remaining connections are
            // not sent to.
            List<string> connectionIds = this.callbackAuthorisationService.GetAuthorisedConnectionsForLayoutCallback(layout);
            foreach (string connectionId in connectionIds)
            {
                await ClientsSafe(async clients => { await clients.Client(connectionId).SendAsync("LayoutAdded", layoutAddedCallbackDto); });
            }
        }

        /// <inheritdoc />
        public async Task LayoutOpenedAsync(LayoutInformationDto layoutInformationDto)
        {
            ValueGuard.ThrowIfNull(layoutInformationDto, "Layout");

            // The flag is checked after the null guard, so a null DTO still throws even when
            // layout callbacks are switched off.
            if (this.LayoutCallbacksEnabled)
            {
                LayoutOpenedDto layoutOpenedCallbackDto = new LayoutOpenedDto
                {
                    OpenedLayout = layoutInformationDto
                };

                await ClientsSafe(async clients => { await clients.All.SendAsync("LayoutOpened", layoutOpenedCallbackDto); });
            }
        }

        /// <inheritdoc />
        public async Task LayoutUpdatedAsync(Layout layout)
        {
            ValueGuard.ThrowIfNull(layout, "Layout");

            // Unlike LayoutAddedAsync, the update goes to all connections with no authorisation
            // check and without reading LayoutCallbacksEnabled.
            LayoutInformationDto layoutInformationDto = this.layoutDtoFactory.CreateLayoutInformationDto(layout);

            LayoutUpdatedDto layoutUpdatedCallbackDto = new LayoutUpdatedDto
            {
                UpdatedLayout = layoutInformationDto
            };

            await ClientsSafe(async clients => { await clients.All.SendAsync("LayoutUpdated", layoutUpdatedCallbackDto); });
        }

        /// <inheritdoc />
        public async Task LayoutDeletedAsync(Guid layoutId)
        {
            // Only the id is sent, so clients must match it against the layouts they already hold.
            LayoutDeletedDto layoutDeletedCallbackDto = new LayoutDeletedDto
            {
                DeletedLayoutId = layoutId
            };

            await ClientsSafe(async clients => { await clients.All.SendAsync("LayoutDeleted", layoutDeletedCallbackDto); });
        }

        /// <inheritdoc />
        public async Task SnapshotComplete(
            CroppingSnapshotModel croppingSnapshotModel,
            Guid snapShotRequestGuid,
            Service.WallController.Interface.Exceptions.SnapshotException exception = null)
        {
            // Starts from a no-error result carrying the request id, which lets the client pair
            // this broadcast with the snapshot request it made.
            SnapshotCompleteDto snapShotCompleteDto = new SnapshotCompleteDto
            {
                SourceSnapshotDto =
                    new SourceSnapshotDto
                    {
                        SnapshotRequestId = snapShotRequestGuid,
                        SourceSnapshotError = SourceSnapshotError.None
                    }
            };

            // A null model leaves Snapshot and SourceSize unset. The two branches are independent,
            // so a model and an exception passed together produce a snapshot that also carries an
            // error code.
            if (croppingSnapshotModel != null)
            {
                snapShotCompleteDto.SourceSnapshotDto.Snapshot = croppingSnapshotModel.Snapshot;
                snapShotCompleteDto.SourceSnapshotDto.SourceSize =
                    new SizeDto(croppingSnapshotModel.SourceSize);
            }

            // The exception's error code replaces None; the exception object itself is not sent to
            // clients.
            if (exception != null)
            {
                snapShotCompleteDto.SourceSnapshotDto.SourceSnapshotError =
                    exception.SourceSnapshotError;
            }

            await ClientsSafe(async clients =>
                              {
                                  await clients.All.SendAsync(
                                      "SnapshotComplete",
                                      snapShotCompleteDto);
                              });
        }

        /// <inheritdoc />
        public async Task SourceDefinitionAddedAsync(ISourceDefinition sourceDefinition)
        {
            // Throws before translation; the same definition is then used to choose the
            // recipients.
            ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));

            SourceDefinitionDto definitionWhichHasBeenAdded =
                this.sourceDefinitionTranslator
                    .TranslateSourceDefinitionToSourceDefinitionDto(sourceDefinition);

            SourceDefinitionAddedDto sourceDefinitionAddedDto = new SourceDefinitionAddedDto
            {
                AddedSourceDefinition = definitionWhichHasBeenAdded
            };

            // Recipients are chosen per definition by the authorisation service, whereas
            // SourceDefinitionDeletedAsync broadcasts to everyone.
            List<string> connectionIds =
                this.callbackAuthorisationService.GetAuthorisedConnectionsForSourceDefinitionCallback(
                    sourceDefinition);
            foreach (string connectionId in connectionIds)
            {
                // Each authorised connection gets its own send, awaited in turn, with all of them
                // sharing the same DTO instance.
                await ClientsSafe(async clients => { 
                
                    await clients.Client(connectionId).SendAsync("SourceDefinitionAdded", sourceDefinitionAddedDto);
                
                });
            }
        }

        /// <inheritdoc />
        public async Task SourceDefinitionDeletedAsync(Guid sourceDefinitionId)
        {
            // The deletion carries only the id and goes to all connections, including ones that
            // were never sent this definition.
            SourceDefinitionDeletedDto sourceDefinitionDeletedDto = new SourceDefinitionDeletedDto
            {
                DeletedSourceDefinitionId = sourceDefinitionId
            };

            await ClientsSafe(async clients => { await clients.All.SendAsync("SourceDefinitionDeleted", sourceDefinitionDeletedDto); });
        }

        /// <inheritdoc />
        public async Task SourceDefinitionUpdatedAsync(ISourceDefinition sourceDefinition)
        {
            ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));

            SourceDefinitionDto definitionWhichHasBeenUpdated =
                this.sourceDefinitionTranslator
                    .TranslateSourceDefinitionToSourceDefinitionDto(sourceDefinition);

            SourceDefinitionUpdatedDto sourceDefinitionUpdatedDto = new SourceDefinitionUpdatedDto
            {
                UpdatedSourceDefinition = definitionWhichHasBeenUpdated
            };

            // Uses the same recipient rule as SourceDefinitionAddedAsync, so only connections
            // authorised for this definition see the update.
            List<string> connectionIds =
                this.callbackAuthorisationService.GetAuthorisedConnectionsForSourceDefinitionCallback(
                    sourceDefinition);
            foreach (string connectionId in connectionIds)
            {
                await ClientsSafe(async clients =>
                                  {
                                      await clients.Client(connectionId).SendAsync(
                                          "SourceDefinitionUpdated",
                                          sourceDefinitionUpdatedDto);
                                  });
            }
        }

        /// <inheritdoc />
        public async Task SystemNotificationAsync(
            SystemNotificationInfoDto systemNotificationInfoDto,
            string connectionId = null)
        {
            // A null or empty connectionId broadcasts the notification; any other value targets
            // that single connection. For example, passing one client's id sends the notification
            // only to that client. The id is not checked against the connected-clients map.
            if (!string.IsNullOrEmpty(connectionId))
            {
                await ClientsSafe(async clients =>
                {
                    await clients.Client(connectionId).SendAsync("SystemNotification", systemNotificationInfoDto);
                });
            }
            else
            {
                await ClientsSafe(async clients =>
                {
                    await clients.All.SendAsync("SystemNotification", systemNotificationInfoDto);
                });
            }
        }

        /// <inheritdoc />
        public async Task WallDesktopTemplateChangedAsync(Template template)
        {
            // The translated template is wrapped and broadcast to all connections.
            TemplateDto templateDto =
                this.templateTranslator.TranslateTemplateToTemplateDto(template);

            WallDesktopTemplateChangedDto wallDesktopTemplateChangedDto =
                new WallDesktopTemplateChangedDto
                {
                    WallTemplate = templateDto
                };

            await ClientsSafe(
                async clients =>
                {
                    // The event name comes from WallDesktopTemplateChangedDto.Description, so
                    // clients must subscribe to whatever that constant holds.
                    await clients.All.SendAsync(WallDesktopTemplateChangedDto.Description, wallDesktopTemplateChangedDto);
                });
        }

        /// <inheritdoc />
        public async Task WallTopologyChangedAsync(IWallTopology wallTopology)
        {
            // The translated topology is broadcast to all connections with no flag check.
            WallTopologyDto wallTopologyDto =
                this.wallTopologyTranslator.Translate(wallTopology);

            WallTopologyChangedDto wallTopologyChangedDto =
                new WallTopologyChangedDto
                {
                    WallTopology = wallTopologyDto
                };

            await ClientsSafe(
                async clients =>
                {
                    await clients.All.SendAsync("WallTopologyChanged", wallTopologyChangedDto);
                });
        }

        /// <inheritdoc />
        public async Task WallFrameChangedAsync(WallFrameModel frameModel)
        {
            // This DTO is built inline rather than by a translator. Only the R, G and B channels
            // of the colour are copied, together with Thickness and FramesEnabled.
            WallFrameModelDto frameDto = new WallFrameModelDto 
            { 
                Thickness = frameModel.Thickness, 
                WallFrameColour = new ColourDto {
                    R = frameModel.WallFrameColour.R,
                    G = frameModel.WallFrameColour.G,
                    B = frameModel.WallFrameColour.B,
                },
                FramesEnabled = frameModel.FramesEnabled 
            };
            await ClientsSafe(
                async clients =>
                {
                    await clients.All.SendAsync("WallFrameChanged", frameDto);
                });
        }

        /// <inheritdoc />
        public async Task WindowClosedAsync(string windowHandle)
        {
            // Rejects null, empty or whitespace handles before anything is built or sent.
            ValueGuard.ThrowIfNullEmptyOrWhitespace(windowHandle, nameof(windowHandle));

            WindowClosedDto windowClosedDto = new WindowClosedDto {WindowHandle = windowHandle};

            await ClientsSafe(async clients => { await clients.All.SendAsync("WindowClosed", windowClosedDto); });
        }

        /// <inheritdoc />
        public async Task TemplateAddedAsync(Template template)
        {
            // Only the template-added event is filtered by the authorisation service; deleted and
            // updated templates are broadcast to all connections.
            ValueGuard.ThrowIfNull(template, "Layout");

            TemplateDto templateDto = templateTranslator.TranslateTemplateToTemplateDto(template);

            WallTemplateAddedDto templateAddedDto = new WallTemplateAddedDto
                                                     {
                                                         AddedTemplate = templateDto
                                                     };

            // Each authorised connection is sent to in turn; an empty list means nothing is sent.
            List<string> connectionIds = this.callbackAuthorisationService.GetAuthorisedConnectionsForTemplateCallback(template);
            foreach (string connectionId in connectionIds)
            {
                await ClientsSafe(
                    async clients =>
                    {
                        await clients.Client(connectionId)
                                     .SendAsync(
                                                WallTemplateAddedDto.Description,
                                                templateAddedDto);
                    });
            }
        }

        /// <inheritdoc />
        public async Task TemplateDeletedAsync(Template template)
        {
            ValueGuard.ThrowIfNull(template, "Layout");

            // The full translated template is sent, not just an id as with the layout and
            // source-definition deletions.
            TemplateDto templateDto = templateTranslator.TranslateTemplateToTemplateDto(template);

            WallTemplateDeletedDto templateDeletedDto = new WallTemplateDeletedDto
            {
                DeletedTemplate = templateDto
            };
            
            await ClientsSafe(
                async clients =>
                {
                    await clients.All.SendAsync(WallTemplateDeletedDto.Description, templateDeletedDto);
                });
        }

        /// <inheritdoc />
        public async Task TemplateUpdatedAsync(Template template)
        {
            ValueGuard.ThrowIfNull(template, "Layout");

            TemplateDto templateDto = templateTranslator.TranslateTemplateToTemplateDto(template);

            WallTemplateUpdatedDto templateUpdatedDto = new WallTemplateUpdatedDto
            {
                UpdatedTemplate = templateDto
            };

            // The event name comes from WallTemplateUpdatedDto.Description, the same pattern used
            // by the added and deleted template events.
            await ClientsSafe(
                async clients =>
                {
                    await clients.All.SendAsync(WallTemplateUpdatedDto.Description, templateUpdatedDto);
                });
        }

        /// <summary>
        /// The banner methods take ids or ready-made DTOs and broadcast them without authorisation
        /// filtering. Most of them name the event from each DTO's Description constant.
        /// </summary>
        public async Task BannerRegionClosedAsync(Guid bannerId)
        {
            BannerRegionClosedDto dto = new BannerRegionClosedDto()
                                        {
                                            BannerRegionId = bannerId
                                        };
            await ClientsSafe(
                async clients =>
                {
                    await clients.All.SendAsync(BannerRegionClosedDto.Description, dto);
                });
        }

        public async Task BannerRegionOpenedAsync(BannerRegionDto bannerRegionDto)
        {
            // The given DTO is wrapped as received, with no null guard or translation.
            BannerRegionOpenedDto dto = new BannerRegionOpenedDto()
                                        {
                                            BannerRegionDto = bannerRegionDto
                                        };
            await ClientsSafe(
                async clients =>
                {
                    await clients.All.SendAsync(BannerRegionOpenedDto.Description, dto);
                });
        }

        /// <summary>
        /// No payload is sent; only the event name reaches clients.
        /// </summary>
        public async Task AllBannersClosedAsync()
        {
            await ClientsSafe(
                async clients =>
                {
                    await clients.All.SendAsync("AllBannersClosed");
                });
        }

        public async Task BannerRegionUpdatedAsync(BannerRegionDto bannerRegionDto)
        {
            BannerRegionUpdatedDto dto = new BannerRegionUpdatedDto()
                                         {
                                             BannerRegionDto = bannerRegionDto
                                         };
            await ClientsSafe(
                async clients =>
                {
                    await clients.All.SendAsync(BannerRegionUpdatedDto.Description, dto);
                });
        }

        public async Task BannerRegionsClosedAsync(List<Guid> bannersId)
        {
            // The list is sent as given, so a null or empty list is still broadcast.
            BannerRegionsClosedDto dto = new BannerRegionsClosedDto()
                                         {
                                             BannerRegionsId = bannersId
                                         };
            await ClientsSafe(
                async clients =>
                {
                    await clients.All.SendAsync(BannerRegionsClosedDto.Description, dto);
                });
        }

        public async Task BannerDefinitionAddedAsync(IBannerDefinition bannerDefinition)
        {
            ValueGuard.ThrowIfNull(bannerDefinition, nameof(bannerDefinition));
            // Lifetime is cast from the banner's type to SourceDefinitionLifetime by its numeric
            // value, so the two enums' numeric values must line up.
            BannerDefinitionAddedDto dto = new BannerDefinitionAddedDto
                                           {
                                               AddedBannerDefinition = 
                                                   new BannerDefinitionDto
                                                   {
                                                       BannerDefinitionId = bannerDefinition.BannerDefinitionId,
                                                       Name = bannerDefinition.BannerName,
                                                       Lifetime = (SourceDefinitionLifetime)bannerDefinition.Lifetime,    
                                                   }      
                                           };

            await ClientsSafe(
                async clients =>
                {
                    await clients.All.SendAsync(BannerDefinitionAddedDto.Description, dto);
                });
        }

        public async Task BannerDefinitionUpdatedAsync(IBannerDefinition bannerDefinition)
        {
            ValueGuard.ThrowIfNull(bannerDefinition, nameof(bannerDefinition));
            // Sends the bare BannerDefinitionDto under a literal event name, without the wrapper
            // DTO used by BannerDefinitionAddedAsync.
            BannerDefinitionDto definition = 
                new BannerDefinitionDto
                {
                    BannerDefinitionId = bannerDefinition.BannerDefinitionId,
                    Name = bannerDefinition.BannerName,
                    Lifetime = (SourceDefinitionLifetime)bannerDefinition.Lifetime,
                };
            await ClientsSafe(
                async clients =>
                {
                    await clients.All.SendAsync("UpdateBannerDefinition", definition);
                });
        }

        public async Task BannerDefinitionRemovedAsync(Guid bannerDefinitionId)
        {
            await ClientsSafe(
                async clients =>
                {
                    // The Guid itself is the payload, not wrapped in a DTO.
                    await clients.All.SendAsync("RemovedBannerDefinition", bannerDefinitionId);
                });
        }

        public async Task FavouriteDefinitionAddedAsync(IFavouriteDefinition favouriteDefinition)
        {
            ValueGuard.ThrowIfNull(favouriteDefinition, nameof(favouriteDefinition));
            // Only the id and the name are copied into the DTO sent to clients.
            FavouriteDefinitionAddedDto dto = new FavouriteDefinitionAddedDto()
                                              {
                                                  AddedFavouriteDefinitionDto = 
                                                      new FavouriteDefinitionDto
                                                      {
                                                          Id = favouriteDefinition.DefinitionId,
                                                          Name = favouriteDefinition.Name,
                                                      }
                                              };

            await ClientsSafe(
                              async clients =>
                              {
                                  await clients.All.SendAsync(FavouriteDefinitionAddedDto.Description, dto);
                              });
        }

        public async Task FavouriteDefinitionRemovedAsync(Guid definitionId)
        {
            await ClientsSafe(
                async clients =>
                {
                    // As in BannerDefinitionRemovedAsync, the raw Guid is the payload under a
                    // literal event name.
                    await clients.All.SendAsync("RemovedFavouriteDefinition", definitionId);
                });
        }

        /// <summary>
        /// Safely sends to <see cref="IHubContext{THub}"/> clients.
        /// </summary>
        /// <param name="clients">The clients.</param>
        private static Task ClientsSafe(Func<IHubClients, Task> clients)
        {
            // Only send to the clients if the hub context is not null
            if (callbackHubContext == null)
            {
                // Returns an already-completed task, so awaiting callers continue at once. The
                // event is dropped, not queued, so nothing sent before SetHubContext is delivered
                // later.
                return Task.FromResult(true);
            }

            // The delegate's own task is returned, so any exception from SendAsync surfaces to the
            // public method that awaits it.
            return clients(callbackHubContext.Clients);
        }
    }
}
