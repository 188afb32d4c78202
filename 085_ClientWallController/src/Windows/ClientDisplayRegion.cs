/*
 * Wraps one display region and forwards nearly every property to it, so reads and writes land on
 * the wrapped region, and its PropertyChanged events are raised again with this wrapper as the
 * sender. Operator actions such as maximise, z-order, audio, window properties, favourites and
 * templates become requests on the service proxy. Carousel work, source changes, moving and
 * closing are handed to the carousel and window operation objects, each given the same service and
 * region. Before closing or applying a template, it sends flyout-close messages through the
 * default MVVM Light messenger. Server updates come in through UpdateRegionCallback, which copies
 * a fresh region's state onto the wrapped one and replaces its sources.
 */
using Client.Common;
using Client.Core.Interface.Services;
using Client.Core.Repositories;
using Client.Domain;
using Client.Domain.Asset;
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.Domain.Sources.Interfaces;
using Client.ServiceReference;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController.Carousel;
using Client.WallController.Messages;
using Core.Utility;
using Diagnostics.Logging;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using WindowStyle = System.Windows.WindowStyle;

namespace Client.WallController.Windows
{
    public class ClientDisplayRegion : IClientDisplayRegion, IDisplayRegion, IClientTemplateCell
    {
        /// <summary>
        /// The wrapped region holds all shared state. The wrapper itself keeps only
        /// CallbacksEnabled and CarouselCursor, so two wrappers around the same region share
        /// everything else.
        /// </summary>
        private readonly IDisplayRegion internalRegion;
        private readonly IServiceProxy service;
        private readonly IWindowOperations windowOperations;
        private readonly ICarouselOperations carouselOperations;
        private readonly ILocalNotificationService localNotificationService;
        private readonly ISourceDefinitionRepository sourceDefinitionRepository;
        private readonly IWindowTemplateCellCheckOperation windowTemplateCellCheckOperation;

        /// <summary>
        /// Starts as true. In this class only ApplyTemplateAsync reads it, and it returns early
        /// when the flag is false. DisableCallbacks and EnableCallbacks are simple setters for it.
        /// </summary>
        public bool CallbacksEnabled { get; set; } = true;

        /// <summary>
        /// Only region, service and wall are null-checked. The operation objects, notification
        /// service, repository and template-cell check are stored as given and only used when the
        /// matching method runs.
        /// </summary>
        public ClientDisplayRegion(IDisplayRegion region, IServiceProxy service, IWall wall, IWindowOperations windowOperations, ICarouselOperations carouselOperations,
                                   ILocalNotificationService localNotificationService, ISourceDefinitionRepository sourceDefinitionRepository, IWindowTemplateCellCheckOperation windowTemplateCellCheckOperation)
        {
            NativeDiagnostics.TraceEnter();
            ValueGuard.ThrowIfNull(region, nameof(region));
            ValueGuard.ThrowIfNull(service, nameof(service));
            ValueGuard.ThrowIfNull(wall, nameof(wall));

            this.internalRegion = region;
            this.service = service;
            this.Wall = wall;
            this.windowOperations = windowOperations;
            this.carouselOperations = carouselOperations;
            this.localNotificationService = localNotificationService;
            this.sourceDefinitionRepository = sourceDefinitionRepository;
            this.windowTemplateCellCheckOperation = windowTemplateCellCheckOperation;

            // Re-raises the wrapped region's changes to this wrapper's listeners. The region keeps
            // a reference to this handler, and so to the wrapper, for as long as the subscription
            // stands.
            internalRegion.PropertyChanged += this.InternalRegion_PropertyChanged;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<RegionMovedEventArgs> RegionMoved;

        public IWall Wall { get; }

        public IDisplayRegion Region => this.internalRegion;

        /// <summary>
        /// Stored on the wrapper rather than the region, so each newly built wrapper, including one
        /// from GetTemplateCellAsClientDisplayRegion, starts at 0.
        /// </summary>
        public int CarouselCursor { get; set; }

        public string WindowHandle { get => internalRegion.WindowHandle; set => internalRegion.WindowHandle = value; }

        public bool HasOsdConfigured { get => internalRegion.HasOsdConfigured; set => internalRegion.HasOsdConfigured = value; }

        public bool HasColouredBorderConfigured { get => internalRegion.HasColouredBorderConfigured; set => internalRegion.HasColouredBorderConfigured = value; }

        /// <summary>
        /// True when any source's definition supports OSD. It is false for an empty source list,
        /// and SupportsColouredBorders works the same way.
        /// </summary>
        public bool SupportsOsd => this.internalRegion.Sources.Any(x => x.Definition.SupportsOsd);

        public bool SupportsColouredBorders => this.internalRegion.Sources.Any(x => x.Definition.SupportsColouredBorders);

        public WindowStyle WindowStyle { get => internalRegion.WindowStyle; set => internalRegion.WindowStyle = value; }

        public bool IsTransparent { get => internalRegion.IsTransparent; set => internalRegion.IsTransparent = value; }

        public IDisplayRegionWindowProperties WindowProperties { get => internalRegion.WindowProperties; set => internalRegion.WindowProperties = value; }

        public WindowFrameModel WindowFrame { get => internalRegion.WindowFrame; set => internalRegion.WindowFrame = value; }

        public string TemplateCellName { get => internalRegion.TemplateCellName; set => internalRegion.TemplateCellName = value; }

        /// <summary>
        /// The setter copies height, width, X and Y into the region's existing rect instead of
        /// replacing it, so code holding that rect object sees the new values. The getter returns
        /// the region's own instance.
        /// </summary>
        public NordeviaRect WindowRect { get => internalRegion.WindowRect; set
            {
                internalRegion.WindowRect.Height = value.Height;
                internalRegion.WindowRect.Width = value.Width;
                internalRegion.WindowRect.X = value.X;
                internalRegion.WindowRect.Y = value.Y;
            }
        }

        public ClientTemplate Template { get => internalRegion.Template; set => internalRegion.Template = value; }

        public bool IsAnchored { get => internalRegion.IsAnchored; set => internalRegion.IsAnchored = value; }

        public Guid DisplayRegionId { get => internalRegion.DisplayRegionId; set => internalRegion.DisplayRegionId = value; }

        public IDisplayRegion Parent { get => internalRegion.Parent; set => internalRegion.Parent = value; }

        public bool IsCarousel { get => internalRegion.IsCarousel; set => internalRegion.IsCarousel = value; }

        public bool IsCarouselActive { get => internalRegion.IsCarouselActive; set => internalRegion.IsCarouselActive = value; }

        public bool SkipVisionNoSignalCarousel { get => internalRegion.SkipVisionNoSignalCarousel; set => internalRegion.SkipVisionNoSignalCarousel = value; }

        public bool IsAudioEnabled { get => internalRegion.IsAudioEnabled; set => internalRegion.IsAudioEnabled = value; }

        public bool IsAudioSupportedOnCurrentSource { get => internalRegion.IsAudioSupportedOnCurrentSource; set => internalRegion.IsAudioSupportedOnCurrentSource = value; }

        public System.Collections.ObjectModel.ObservableCollection<ISourceSchedule> Sources => internalRegion.Sources;

        public List<IDisplayRegion> Regions { get => internalRegion.Regions; set => internalRegion.Regions = value; }

        public bool IsMaximised
        {
            get => internalRegion.IsMaximised; set => internalRegion.IsMaximised = value;
        }

        /// <summary>
        /// Column, Row, Name, RowSpan and ColumnSpan cast the wrapped region to
        /// IClientTemplateCell. A region that does not implement it throws InvalidCastException on
        /// access.
        /// </summary>
        public int Column { get => ((IClientTemplateCell)internalRegion).Column; set => ((IClientTemplateCell)internalRegion).Column = value; }

        public int Row { get => ((IClientTemplateCell)internalRegion).Row; set => ((IClientTemplateCell)internalRegion).Row = value; }

        public string Title { get => internalRegion.Title; set => internalRegion.Title = value; }

        public string Name => ((IClientTemplateCell)internalRegion).Name;

        public int RowSpan { get => ((IClientTemplateCell)internalRegion).RowSpan; set => ((IClientTemplateCell)internalRegion).RowSpan = value; }

        public int ColumnSpan { get => ((IClientTemplateCell)internalRegion).ColumnSpan; set => ((IClientTemplateCell)internalRegion).ColumnSpan = value; }

        public void DisableCallbacks()
        {
            CallbacksEnabled = false;
        }

        public void EnableCallbacks()
        {
            CallbacksEnabled = true;
        }

        public IDisplayRegion GetTopLevelParentRegion()
        {
            NativeDiagnostics.TraceEnter();
            return internalRegion.GetTopLevelParentRegion();
        }

        public IDisplayRegion GetTemplateCellDisplayRegion(string templateCellName)
        {
            NativeDiagnostics.TraceEnter();
            return internalRegion.GetTemplateCellDisplayRegion(templateCellName);
        }

        /// <summary>
        /// Builds a new wrapper around the named cell's region on every call, sharing this
        /// wrapper's service, wall and dependencies. The result has its own CallbacksEnabled (true)
        /// and CarouselCursor (0), and it adds another PropertyChanged handler to that region.
        /// </summary>
        public ClientDisplayRegion GetTemplateCellAsClientDisplayRegion(string templateCellName)
        {
            NativeDiagnostics.TraceEnter();
            return new ClientDisplayRegion(internalRegion.GetTemplateCellDisplayRegion(templateCellName), service, this.Wall, windowOperations, carouselOperations, localNotificationService, sourceDefinitionRepository, windowTemplateCellCheckOperation);
        }

        /// <summary>
        /// Only sends the request for the window handle. IsMaximised is not set locally here; local
        /// state changes only through the setters or UpdateRegionCallback. RestoreAsync is the same
        /// with false.
        /// </summary>
        public async Task MaximizeAsync()
        {
            await this.service.ChangeWindowStateAsync(WindowHandle, new ChangeWindowStateRequest
            {
                IsMaximised = true
            });
        }

        public async Task RestoreAsync()
        {
            await this.service.ChangeWindowStateAsync(WindowHandle, new ChangeWindowStateRequest
            {
                IsMaximised = false
            });
        }

        /// <summary>
        /// Uses the region's window handle with a Front position. SendToBackAsync differs only in
        /// sending Back.
        /// </summary>
        public async Task BringToFrontAsync()
        {
            await this.service.ChangeWindowZOrderAsync(internalRegion.WindowHandle, new ChangeWindowZOrderRequest
            {
                OrderPosition = WindowZOrderPosition.FrontMost
            });
        }

        public async Task SendToBackAsync()
        {
            await this.service.ChangeWindowZOrderAsync(internalRegion.WindowHandle, new ChangeWindowZOrderRequest
            {
                OrderPosition = WindowZOrderPosition.BackMost
            });
        }

        /// <summary>
        /// Checks buffers around the cycle: each source's buffer must not exceed the previous
        /// source's duration minus one second, and the first source is compared with the last. For
        /// example, with durations 10s and 5s and buffers 3s and 9.5s, the second fails because 9.5
        /// &gt; 10 − 1 = 9, while the first passes because 3 ≤ 5 − 1 = 4. A single source is
        /// compared with itself. An empty list skips the loop.
        /// </summary>
        public async Task<bool> UpdateCarouselAsync(List<CarouselEditSourceModel> sourceList, bool skipVisionNoSignalCarousel)
        {
            //buffer check
            var sourceInError = string.Empty;
            for (int x = 0; x < sourceList.Count; x++)
            {
                var indexBefore = x == 0 ? sourceList.Count - 1 : x - 1;
                var prvsItem = sourceList[indexBefore];
                var currentItem = sourceList[x];

                if(currentItem.Buffer > prvsItem.Duration.Subtract(TimeSpan.FromSeconds(1)))
                {
                    sourceInError += $"\n{prvsItem.Alias} ({prvsItem.Duration}), {currentItem.Alias} ({currentItem.Buffer})";
                }
            }

            // Every failing pair has been added to the text, so one notification lists them all.
            // The method then returns false before touching the region or the server.
            if(!string.IsNullOrEmpty(sourceInError))
            {
                this.PostCarouselTimingError(sourceInError);
                return false;
            }

            // Rebuilds schedules from the edit models. Definitions are looked up through the
            // wall's repository, not the injected sourceDefinitionRepository.
            var sourceListToUse = new List<ISourceSchedule>();
            foreach (var item in sourceList)
            {
                var sourceToAdd = new SourceSchedule()
                {
                    SourceDefinitionId = item.SourceDefinitionId,
                    SourceScheduleId = item.SourceScheduleId,
                    Definition = this.Wall.SourceDefinitionRepository.GetSourceDefinitionById(item.SourceDefinitionId),
                };

                sourceToAdd.Buffer = item.Buffer;
                sourceToAdd.Duration = item.Duration;

                sourceListToUse.Add(sourceToAdd);
            }

            // The local list is replaced first because the server call below reads this.Sources.
            // Swapping the two lines would send the old sources.
            this.internalRegion.UpdateSourceList(sourceListToUse);
            await this.windowOperations.UpdateRegionSourcesAsync(this.service, this.Sources.ToList(), WindowHandle, TemplateCellName, skipVisionNoSignalCarousel);

            return true;
        }

        public async Task CarouselOnAsync()
        {
            await this.carouselOperations.CarouselOnAsync(this.service, this.internalRegion);
        }

        public async Task CarouselOffAsync()
        {
            await this.carouselOperations.CarouselOffAsync(this.service, this.internalRegion);
        }

        /// <summary>
        /// With fewer than two sources it returns false and makes no request. True only means the
        /// start request was issued.
        /// </summary>
        public async Task<bool> StartCarouselAsync()
        {
            if (this.internalRegion.Sources.Count <= 1)
            {
                return false;
            }

            NativeDiagnostics.TraceEnter();
            await this.carouselOperations.StartCarouselAsync(this.service, this.internalRegion);

            return true;
        }

        public async Task StopCarouselAsync()
        {
            NativeDiagnostics.TraceEnter();
            await this.carouselOperations.StopCarouselAsync(this.service, this.internalRegion);
        }

        /// <summary>
        /// Looks up the target cell's region. If that region is already a carousel, the sources are
        /// added to it; otherwise they replace its current sources.
        /// </summary>
        public async Task UpdateRegionSourcesAsync(List<Guid> sourceDefinitionIds, string targetCell)
        {
            ValueGuard.ThrowIfNull(sourceDefinitionIds, nameof(sourceDefinitionIds));

            if (this.GetTemplateCellDisplayRegion(targetCell).IsCarousel)
            {
                //source can be added to an existing carousel
                await this.windowOperations.AddRegionSourcesAsync(this.service, sourceDefinitionIds, internalRegion.WindowHandle, targetCell);
            }
            else
            {
                await this.windowOperations.SwitchRegionSourcesAsync(this.service, sourceDefinitionIds, internalRegion.WindowHandle, targetCell);
            }
        }

        public async Task RegionSwitchToFavouriteAsync(IFavouriteDefinition definition)
        {
            ValueGuard.ThrowIfNull(definition, nameof(definition));

            // Uses the parent region's id when there is one, so a cell switches the favourite for
            // its containing window. A region with no parent uses its own id.
            var displayRegionId = this.Region.Parent?.DisplayRegionId ?? this.Region.DisplayRegionId;
            var request = new SwitchFavouriteRequest
            {
                DisplayRegionId = displayRegionId,
                FavouriteDefinitionId = definition.Id
            };

            await this.service.SwitchFavouriteDefinitionsAsync(request);
        }

        /// <summary>
        /// Closes this region's carousel, OSD and coloured-border flyouts and the banner before
        /// asking the window operations to close. MVVM Light's Send delivers to recipients before
        /// returning, so those flyouts are handled before the close request goes out.
        /// </summary>
        public async Task CloseWindowAsync()
        {
            Messenger.Default.Send(new CloseCarouselFlyoutMessage(internalRegion.DisplayRegionId, Guid.Empty));
            Messenger.Default.Send(new CloseOsdFlyoutMessage(internalRegion.DisplayRegionId, Guid.Empty));
            Messenger.Default.Send(new CloseColouredBorderFlyoutMessage(internalRegion.DisplayRegionId, Guid.Empty));
            Messenger.Default.Send(new CloseBannerFlyoutMessage
            {
                DisplayWarning = true
            });
            await this.windowOperations.CloseWindowAsync(internalRegion, this.service);
        }

        /// <summary>
        /// The desktop area name must be non-null and non-empty. The wall is passed along with the
        /// region.
        /// </summary>
        public async Task MoveToNewDesktopAreaAsync(string name)
        {
            ValueGuard.ThrowIfNullOrEmpty(name, nameof(name));

            await this.windowOperations.MoveWindowToNewDesktopAreaAsync(this.service, internalRegion, this.Wall, name);
        }

        /// <summary>
        /// Only the first source's definition is sent, and it is null when the region has no
        /// sources.
        /// </summary>
        public void OpenRemoteConnection()
        {
            Messenger.Default.Send(new OpenDranorixRemoteConnectionMessage
            {
                SourceDefinition = this.Sources.FirstOrDefault()?.Definition,
                Wall = this.Wall
            });
        }

        /// <summary>
        /// Equals defers to the wrapped region's own equality. InternalRegionEqualTo compares only
        /// DisplayRegionId values.
        /// </summary>
        public bool Equals(DisplayRegion other)
        {
            return internalRegion.Equals(other);
        }

        public bool InternalRegionEqualTo(IDisplayRegion region)
        {
            return internalRegion.DisplayRegionId == region.DisplayRegionId;
        }

        /// <summary>
        /// Renames in place every definition attached to this region's schedules whose id matches.
        /// No server request is made.
        /// </summary>
        public void RenameSource(Guid definitionId, string newName)
        {
            var sources = this.Sources.Where(item => item.Definition.SourceDefinitionId == definitionId);
            foreach (var source in sources)
            {
                source.Definition.Name = newName;
            }
        }

        /// <summary>
        /// Anchored windows are left alone; only floating windows have their position sent.
        /// </summary>
        public async Task MoveFloatingWindowAsync()
        {
            if (internalRegion.IsAnchored)
            {
                return;
            }

            await this.windowOperations.ChangeWindowPositionAsync(this.service, internalRegion);
        }

        /// <summary>
        /// Both gates come before any message, so a disabled or refused template closes no flyouts.
        /// The OSD and carousel close messages carry DisplayWarning, but the coloured-border one
        /// does not.
        /// </summary>
        public async Task ApplyTemplateAsync()
        {
            if (!CallbacksEnabled)
            {
                return;
            }

            if (!this.windowTemplateCellCheckOperation.ShouldTemplateBeApplied(internalRegion, internalRegion.Template))
            {
                return;
            }

            Messenger.Default.Send(new CloseOsdFlyoutMessage(this.DisplayRegionId, Guid.Empty)
            {
                DisplayWarning = true
            });
            Messenger.Default.Send(new CloseCarouselFlyoutMessage(this.DisplayRegionId, Guid.Empty)
            {
                DisplayWarning = true
            });
            Messenger.Default.Send(new CloseColouredBorderFlyoutMessage(internalRegion.DisplayRegionId, Guid.Empty));
            Messenger.Default.Send(new CloseBannerFlyoutMessage
            {
                DisplayWarning = true
            });

            await this.service.ApplyTemplateAsync(internalRegion, internalRegion.Template.TemplateId);
        }

        /// <summary>
        /// HasBorders is true only for ThreeDBorderWindow, and any other style sends false. The
        /// frame colour is copied channel by channel into the request.
        /// </summary>
        public async Task UpdateWindowPropertiesAsync()
        {
            await this.service.UpdateWindowPropertiesAsync(internalRegion.WindowHandle, new UpdateWindowPropertiesRequest
            {
                HasBorders = internalRegion.WindowStyle == WindowStyle.ThreeDBorderWindow,
                WindowFrame = new WindowFrameDto
                {
                    ColourFrameStyle = internalRegion.WindowFrame.ColourFrameStyle,
                    UserDefinedColour = new ColourDto
                    {
                        R = internalRegion.WindowFrame.UserDefinedColour.R,
                        G = internalRegion.WindowFrame.UserDefinedColour.G,
                        B = internalRegion.WindowFrame.UserDefinedColour.B,
                    }
                }
            });
        }

        /// <summary>
        /// Only sends the request. IsAudioEnabled is not set locally here; the local flag comes
        /// back through UpdateRegionCallback. StopAudioAsync is the same with false.
        /// </summary>
        public async Task PlayAudioAsync()
        {
            await this.service.ChangeAudioStateAsync(this.WindowHandle, new ChangeAudioStateRequest
            {
                AudioEnabled = true
            });
        }

        public async Task StopAudioAsync()
        {
            await this.service.ChangeAudioStateAsync(this.WindowHandle, new ChangeAudioStateRequest
            {
                AudioEnabled = false
            });
        }

        public void UpdateTemplateCellInfo(int column, int row)
        {
            internalRegion.UpdateTemplateCellInfo(column, row);
        }

        public void UpdateRectIfTemplatedCell()
        {
            internalRegion.UpdateRectIfTemplatedCell();
        }

        /// <summary>
        /// Forwards the original event arguments unchanged, so listeners see the wrapped region's
        /// property name.
        /// </summary>
        private void InternalRegion_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NativeDiagnostics.TraceEnter();
            this.PropertyChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Shows an error through the "SystemNotifications" channel, using header and body ids with
        /// fallback text. The list of failing pairs is passed as ExtraBody.
        /// </summary>
        private void PostCarouselTimingError(string sourceInError)
        {
            this.localNotificationService.Show("SystemNotifications", new SystemNotificationInfo
            {
                HeaderId = "0070",
                HeaderDefaultText = "Carousel Time Error.",
                BodyId = "0071",
                BodyDefaultText = "Can not start carousel, the buffer time must be less than the duration of the source before.\nThe following sources are in error {0}.",
                ExtraBody = new List<string>() { sourceInError },
                Type = SystemNotificationType.Error
            });
        }

        /// <summary>
        /// Goes through the region's own method rather than the IsAudioEnabled setter.
        /// UpdateRegionCallback uses it for the server-supplied value.
        /// </summary>
        public void SetInternalAudioEnabledFlag(bool audioEnabled)
        {
            internalRegion.SetInternalAudioEnabledFlag(audioEnabled);
        }

        /// <summary>
        /// Copies server state onto the wrapped region: template cell position first, then the
        /// audio flag, then each property, and the source list last. Only CommandLineWindowNumber
        /// is copied into the existing WindowProperties object. WindowRect is copied by value
        /// through its setter. DisplayRegionId is overwritten too.
        /// </summary>
        public void UpdateRegionCallback(IDisplayRegion displayRegion, List<ISourceSchedule> sources)
        {
            this.UpdateTemplateCellInfo(((IClientTemplateCell)displayRegion).Column, ((IClientTemplateCell)displayRegion).Row);
            this.SetInternalAudioEnabledFlag(displayRegion.IsAudioEnabled);

            this.WindowProperties.CommandLineWindowNumber = displayRegion.WindowProperties.CommandLineWindowNumber;
            this.WindowRect = displayRegion.WindowRect;
            this.DisplayRegionId = displayRegion.DisplayRegionId;
            this.IsMaximised = displayRegion.IsMaximised;
            this.Template = displayRegion.Template;
            this.IsAnchored = displayRegion.IsAnchored;
            this.WindowStyle = displayRegion.WindowStyle;
            this.IsAudioSupportedOnCurrentSource = displayRegion.IsAudioSupportedOnCurrentSource;
            this.IsCarousel = displayRegion.IsCarousel;
            this.IsCarouselActive = displayRegion.IsCarouselActive;
            this.SkipVisionNoSignalCarousel = displayRegion.SkipVisionNoSignalCarousel;
            this.HasOsdConfigured = displayRegion.HasOsdConfigured;
            this.HasColouredBorderConfigured = displayRegion.HasColouredBorderConfigured;
            this.WindowFrame = displayRegion.WindowFrame;

            this.UpdateSourceList(sources);
        }

        /// <summary>
        /// Clears and refills the existing observable collection instead of replacing it, so bound
        /// views keep the same collection. They see a reset followed by one add per item.
        /// </summary>
        public void UpdateSourceList(List<ISourceSchedule> sources)
        {
            this.Sources.Clear();
            foreach (var item in sources)
            {
                this.Sources.Add(item);
            }
        }

        public void TriggerWindowFrameUpdate()
        {
            internalRegion.TriggerWindowFrameUpdate();
        }

        /// <summary>
        /// Asks the server for a schedule id, duration and buffer through the wall's connection,
        /// not this.service. The given definition object is attached as is.
        /// </summary>
        public async Task<ISourceSchedule> GetSourceScheduleForSourceDefinition(ISourceDefinition source)
        {
            var dto = await this.Wall.Connection.ServiceInstance.ConvertToSourceSchedule(source.SourceDefinitionId);
            return new SourceSchedule
            {
                SourceDefinitionId = source.SourceDefinitionId,
                Definition = source,
                SourceScheduleId = dto.SourceScheduleId,
                Duration = dto.Duration,
                Buffer = dto.Buffer
            };
        }

        /// <summary>
        /// Sends only the definition id to the service.
        /// </summary>
        public async Task UpdateStreamingStatus(ISourceDefinition source)
        {
            await this.service.UpdateStreamingStatusAsync(source.SourceDefinitionId);
        }
    }
}
