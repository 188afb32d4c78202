/*
 * Shows and changes display settings for one wall: power on or standby, power level, memory slot,
 * brightness and contrast. These are read from and sent to the editor context's desktop server
 * client. Initialise binds a wall and an editor context and subscribes to their change events,
 * which feed server data through the SetUp methods via the UI thread service; Dispose detaches
 * them. A change request calls BeginTransitioning, whose shared isTransition flag disables every
 * control. EndTransitioning re-enables them when a SetUp method receives supported data or the
 * request fails. Selected-value setters only send requests; their fields change when data comes
 * back.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Client.Domain.Enums;
using Client.Mvvm.Commands;
using Client.WallManagement.Models;
using Client.ServiceReference;
using System.ComponentModel;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Client.Domain.Models;
using Client.ServiceReference.EventArgsModels;
using Client.ServiceReference.WebAPI.DesktopServer;
using Client.Mvvm;
using Core.Infrastructure.Internals;
using Core.Language.Interface.Language;
using Core.Utility.Interfaces;
using Diagnostics.Logging;
using Shared.Data.Enums;
using DisplayControlState = Shared.Data.Enums.DisplayControlState;


namespace Client.WallManagement.ViewModels
{
   /// <summary>
   /// Expects Initialise before any other member is used, since Wall and editorContext are only set
   /// there, and Dispose afterwards to detach the handlers Initialise adds.
   /// </summary>
   public class ScreenControlViewModel : ViewModelBase, IScreenControlViewModel
   {
      /// <summary>
      /// Initialise subscribes to this instance and Dispose unsubscribes from whatever instance it
      /// holds at that time, so both calls must see the same wall.
      /// </summary>
      public Client.Domain.Models.Wall Wall { get; set; }

      /// <summary>
      /// DisplayControlsKey is the section passed to translate.Element for every text this view
      /// model looks up; the two keys above it pick the power-up and power-down link messages.
      /// </summary>
      private const string PowerOnKey = "PowerUpOnStart";
      private const string PowerDownKey = "PowerDownOnStop";
      private const string DisplayControlsKey = "DisplayControls";

      private readonly IMessageBoxWrapper messageBoxWrapper;
      private readonly ITranslate translate;
      private readonly IWpfUiThreadService threadService;
      private string displayLinkFirstLine;
      private string displayLinkSecondLine;
      private string displaySettingWarning;
      private string noValidScreensWarning;
      private bool isDisplayPowerOnEnable;
      private bool isDisplayPowerOffEnable;
      private bool isDisplayPowerSupported;
      private bool isDisplayPowerLevelSupported;
      private bool isDisplayMemorySlotSupported;
      private bool isBrightnessSupported;
      private bool isContrastSupported;
      private DisplayPowerLevel selectedDisplayPowerLevel;
      private string selectedDisplayMemorySlot;
      private double selectedDisplayBrightness;
      private double selectedDisplayContrast;
      /// <summary>
      /// Set by Initialise; supplies the DesktopServerClient for every request, the warning texts
      /// and the change events.
      /// </summary>
      private IEditorContext editorContext;
      private bool powerLevelEnabled;
      private bool displayMemoryEnabled;
      private bool displayBrightnessEnabled;
      private bool displayContrastEnabled;
      /// <summary>
      /// True between BeginTransitioning and EndTransitioning; every enable getter ANDs its own
      /// stored flag with the negation of this one, so one flag disables all controls without
      /// changing their stored states.
      /// </summary>
      private bool isTransition;
      /// <summary>
      /// Set while a refresh or change request is pending; the power-state handler reads it so it
      /// does not restart a transition already under way.
      /// </summary>
      private bool displayControlSettingRefreshInProgress;

      public ScreenControlViewModel(IMessageBoxWrapper messageBoxWrapper, ITranslate translate, IWpfUiThreadService threadService) : base()
      {
         this.threadService = threadService;
         this.messageBoxWrapper = messageBoxWrapper;
         this.translate = translate;
         // The can-execute checks read the enable getters, so both commands turn unavailable
         // during a transition; the enable setters and both transition methods raise
         // CanExecuteChanged so bound buttons re-query.
         PowerDisplaysOnCommand = new RelayCommand
         (
            async () => await PowerDisplaysOnAsync(),
            () => IsDisplayPowerOnEnable
         );
         PowerDisplaysOffCommand = new RelayCommand
         (
            async () => await PowerDisplaysOffAsync(),
            () => IsDisplayPowerOffEnable
         );

         // Created once and afterwards only cleared and refilled, so bindings to these instances
         // stay valid across refreshes.
         PowerLevels = new ObservableCollection<DisplayPowerLevel>();
         DisplayMemorySlots = new ObservableCollection<string>();
      }

      public RelayCommand PowerDisplaysOnCommand { get; }

      public RelayCommand PowerDisplaysOffCommand { get; }

      public bool DisplayControlSettingRefreshInProgress
      {
         get => displayControlSettingRefreshInProgress;
         set
         {
            if (displayControlSettingRefreshInProgress == value)
            {
               return;
            }

            displayControlSettingRefreshInProgress = value;
            OnPropertyChanged(nameof(DisplayControlSettingRefreshInProgress));
         }
      }

      /// <summary>
      /// Built by GenerateWallDisplayLinkMessages from the wall's startup and shutdown settings;
      /// the second line stays empty unless both options are on.
      /// </summary>
      public string DisplayLinkFirstLine
      {
         get => displayLinkFirstLine;
         set
         {
            displayLinkFirstLine = value;
            OnPropertyChanged(nameof(DisplayLinkFirstLine));
         }
      }

      public string DisplayLinkSecondLine
      {
         get => displayLinkSecondLine;
         set
         {
            displayLinkSecondLine = value;
            OnPropertyChanged(nameof(DisplayLinkSecondLine));
         }
      }     

      /// <summary>
      /// True when at least one screen of the wall has a display control state other than None, and
      /// false for a wall with no screens; Wall must already be set, since it is read on every get.
      /// </summary>
      public bool DisplayScreenControls => Wall.WallScreens.Any(x => x.DisplayControlState != DisplayControlState.None);

      /// <summary>
      /// At most one of this and NoValidScreensWarning holds text, because this one is computed
      /// only when NoValidScreensWarning comes back as the empty string.
      /// </summary>
      public string DisplaySettingWarning
      {
         get => displaySettingWarning;
         set
         {
            displaySettingWarning = value;
            OnPropertyChanged(nameof(DisplaySettingWarning));
         }
      }

      public string NoValidScreensWarning
      {
         get => noValidScreensWarning;
         set
         {
            noValidScreensWarning = value;
            OnPropertyChanged(nameof(NoValidScreensWarning));
         }
      }

      /// <summary>
      /// Reads false during a transition even when the stored flag is true; the stored flag itself
      /// is set by SetUpPowerState from the current power state.
      /// </summary>
      public bool IsDisplayPowerOnEnable
      {
         get => isDisplayPowerOnEnable && !isTransition;
         set
         {
            if (isDisplayPowerOnEnable == value)
            {
               return;
            }

            isDisplayPowerOnEnable = value;
            OnPropertyChanged(nameof(IsDisplayPowerOnEnable));
            PowerDisplaysOnCommand.RaiseCanExecuteChangedEvent();
         }
      }

      public bool IsDisplayPowerOffEnable
      {
         get => isDisplayPowerOffEnable && !isTransition;
         set
         {
            if (isDisplayPowerOffEnable == value)
            {
               return;
            }

            isDisplayPowerOffEnable = value;
            OnPropertyChanged(nameof(IsDisplayPowerOffEnable));
            PowerDisplaysOffCommand.RaiseCanExecuteChangedEvent();
         }
      }

      /// <summary>
      /// Each support flag comes from the latest server data via its SetUp method, and all of them
      /// are set false when a refresh fails.
      /// </summary>
      public bool IsDisplayPowerSupported
      {
         get => isDisplayPowerSupported;
         set
         {
            if (isDisplayPowerSupported == value)
            {
               return;
            }
            isDisplayPowerSupported = value;
            OnPropertyChanged(nameof(IsDisplayPowerSupported));
         }
      }

      public bool IsDisplayPowerLevelSupported
      {
         get => isDisplayPowerLevelSupported;
         set
         {
            if (isDisplayPowerLevelSupported == value)
            {
               return;
            }
            isDisplayPowerLevelSupported = value;
            OnPropertyChanged(nameof(IsDisplayPowerLevelSupported));
         }
      }

      public bool IsBrightnessSupported
      {
         get => isBrightnessSupported;
         set
         {
            if (isBrightnessSupported == value)
            {
               return;
            }
            isBrightnessSupported = value;
            OnPropertyChanged(nameof(IsBrightnessSupported));
         }
      }

      public bool IsDisplayMemorySupported
      {
         get => isDisplayMemorySlotSupported;
         set
         {
            if (isDisplayMemorySlotSupported == value)
            {
               return;
            }
            isDisplayMemorySlotSupported = value;
            OnPropertyChanged(nameof(IsDisplayMemorySupported));
         }
      }

      public bool IsContrastSupported
      {
         get => isContrastSupported; 
         set
         {
            if (isContrastSupported == value)
            {
               return;
            }
            isContrastSupported = value;
            OnPropertyChanged(nameof(IsContrastSupported));
         }
      }

      public ObservableCollection<DisplayPowerLevel> PowerLevels { get; }

      /// <summary>
      /// The setter never stores the value: it starts SetPowerLevelAsync on a worker task and
      /// returns, and the field changes only when SetUpPowerLevel runs on later server data. Null
      /// and an unchanged value are ignored.
      /// </summary>
      public DisplayPowerLevel SelectedDisplayPowerLevel
      {
         get => selectedDisplayPowerLevel;
         set
         {
            if (selectedDisplayPowerLevel == value || value == null)
            {
               return;
            }
            Task.Run(async () => await SetPowerLevelAsync(value));            
         }
      }

      public ObservableCollection<string> DisplayMemorySlots { get; }

      /// <summary>
      /// Same non-storing pattern as SelectedDisplayPowerLevel; the field follows
      /// SetUpDisplayMemorySlot.
      /// </summary>
      public string SelectedDisplayMemorySlot
      {
         get => selectedDisplayMemorySlot;
         set
         {
            if (selectedDisplayMemorySlot == value || value == null)
            {
               return;
            }
            Task.Run(async () => await SetDisplayMemorySlotAsync(value));            
         }
      }

      /// <summary>
      /// Compared exactly with double.Equals, so any change, such as a slider moving from 50 to
      /// 50.5, starts its own SetDisplayBrightnessAsync call; the field is updated only by
      /// SetUpBrightness.
      /// </summary>
      public double SelectedDisplayBrightness
      {
         get => selectedDisplayBrightness;
         set
         {
            if (selectedDisplayBrightness.Equals(value))
            {
               return;
            }
            Task.Run(async () => await SetDisplayBrightnessAsync(value));            
         }
      }

      /// <summary>
      /// Same pattern as brightness; the field is updated only by SetUpContrast.
      /// </summary>
      public double SelectedDisplayContrast
      {
         get => selectedDisplayContrast;
         set
         {
            if (selectedDisplayContrast.Equals(value))
            {
               return;
            }
            Task.Run(async () => await SetDisplayContrastAsync(value));            
         }
      }

      /// <summary>
      /// Set true by SetUpPowerLevel when any level is supported; like the other enabled getters
      /// below, it reads false during a transition.
      /// </summary>
      public bool PowerLevelEnabled
      {
         get => powerLevelEnabled && !isTransition;
         set
         {
            if (powerLevelEnabled == value)
            {
               return;
            }

            powerLevelEnabled = value;
            OnPropertyChanged(nameof(PowerLevelEnabled));
         }
      }

      public bool DisplayMemoryEnabled
      {
         get => displayMemoryEnabled && !isTransition;
         set
         {
            if (displayMemoryEnabled == value)
            {
               return;
            }

            displayMemoryEnabled = value;
            OnPropertyChanged(nameof(DisplayMemoryEnabled));
         }
      }

      public bool DisplayBrightnessEnabled
      {
         get => displayBrightnessEnabled && !isTransition;
         set
         {
            if (displayBrightnessEnabled == value)
            {
               return;
            }

            displayBrightnessEnabled = value;
            OnPropertyChanged(nameof(DisplayBrightnessEnabled));
         }
      }

      public bool DisplayContrastEnabled
      {
         get => displayContrastEnabled && !isTransition;
         set
         {
            if (displayContrastEnabled == value)
            {
               return;
            }

            displayContrastEnabled = value;
            OnPropertyChanged(nameof(DisplayContrastEnabled));
         }
      }

      /// <summary>
      /// Subscribes to the editor context's six change events and to the wall's PropertyChanged,
      /// then builds the link texts and warnings once so the panel shows them before any event
      /// arrives. It makes no server request; display values appear only after
      /// RefreshDisplayControlsAsync or a change event.
      /// </summary>
      public void Initialise(Client.Domain.Models.Wall wall, IEditorContext editorContext)
      {
         this.editorContext = editorContext;

         editorContext.PowerStateChanged += EditorContextOnPowerStateChanged;
         editorContext.PowerLevelChanged += EditorContextOnPowerLevelChanged;
         editorContext.BrightnessChanged += EditorContextOnBrightnessChanged;
         editorContext.ContrastChanged += EditorContextOnContrastChanged;
         editorContext.DisplayMemoryChanged += EditorContextOnDisplayMemoryChanged;
         editorContext.ScreenChanged += EditorContextOnScreenChanged;

         Wall = wall;
         wall.PropertyChanged += WallOnPropertyChanged;
         GenerateWallDisplayLinkMessages();
         NoValidScreensWarning = editorContext.CalculateDisplaySettingWarningAllScreensFromWall(Wall);
         DisplaySettingWarning = string.Empty;
         if (NoValidScreensWarning == string.Empty)
         {
            DisplaySettingWarning = editorContext.CalculateDisplaySettingWarningFromWall(Wall);
         }

         // DisplayScreenControls has no setter, so its change is announced by hand wherever Wall
         // or its screens may have changed.
         OnPropertyChanged(nameof(DisplayScreenControls));
      }
      
      /// <summary>
      /// Removes every handler Initialise added; without a prior Initialise, editorContext is null
      /// and the first line throws a NullReferenceException.
      /// </summary>
      public void Dispose()
      {
         editorContext.PowerStateChanged -= EditorContextOnPowerStateChanged;
         editorContext.PowerLevelChanged -= EditorContextOnPowerLevelChanged;
         editorContext.BrightnessChanged -= EditorContextOnBrightnessChanged;
         editorContext.ContrastChanged -= EditorContextOnContrastChanged;
         editorContext.DisplayMemoryChanged -= EditorContextOnDisplayMemoryChanged;
         editorContext.ScreenChanged -= EditorContextOnScreenChanged;
         Wall.PropertyChanged -= WallOnPropertyChanged;
      }

      /// <summary>
      /// Reacts only to screens belonging to this wall; for those it re-announces
      /// DisplayScreenControls and, if any screen has display control, starts a refresh on a worker
      /// task without awaiting it.
      /// </summary>
      private void EditorContextOnScreenChanged(object sender, ScreenChangedEventArgs e)
      {
         var screen = e.Screen;
         if (Wall.WallScreens.All(x => x.Id != screen.Id))
         {
            return;
         }

         OnPropertyChanged(nameof(DisplayScreenControls));
         if (DisplayScreenControls)
         {
            Task.Run(async () => await RefreshDisplayControlsAsync());            
         }         
      }

      /// <summary>
      /// Recomputes the warnings, then fetches the five display values one after another. If any
      /// fetch throws, it logs, marks every feature unsupported and clears the progress flag,
      /// leaving earlier values in the properties. Otherwise it applies the results in a fixed
      /// order: brightness, contrast, power level, power state, memory slot, skipping null results.
      /// </summary>
      public async Task RefreshDisplayControlsAsync()
      {
         NoValidScreensWarning = editorContext.CalculateDisplaySettingWarningAllScreensFromWall(Wall);
         DisplaySettingWarning = string.Empty;
         if (NoValidScreensWarning == string.Empty)
         {
            DisplaySettingWarning = editorContext.CalculateDisplaySettingWarningFromWall(Wall);
         }

         OnPropertyChanged(nameof(DisplayScreenControls));
         // Set before the requests so the power-state handler does not start its own transition
         // while this refresh runs; it is cleared by EndTransitioning or by the catch block.
         DisplayControlSettingRefreshInProgress = true;

         var desktopServerClient = editorContext.DesktopServerClient;
         DisplayControlPowerState powerState;
         DisplayControlPowerLevel powerLevel;
         DisplayMemorySlot displayMemorySlot;
         DisplayBrightness brightness;
         DisplayContrast contrast;

         try
         {
            // A single failure abandons all five values, including any already fetched.
            powerState = await desktopServerClient.GetPowerStateAsync(Wall.WallId);
            powerLevel = await desktopServerClient.GetPowerLevelAsync(Wall.WallId);
            displayMemorySlot = await desktopServerClient.GetDisplayMemorySlotsAsync(Wall.WallId);
            brightness = await desktopServerClient.GetDisplayBrightnessAsync(Wall.WallId);
            contrast = await desktopServerClient.GetDisplayContrastAsync(Wall.WallId);
         }
         catch (Exception e)
         {
            NativeDiagnostics.Exception(e, nameof(RefreshDisplayControlsAsync));
            IsDisplayPowerSupported = false;
            IsDisplayPowerLevelSupported = false;
            IsBrightnessSupported = false;
            IsContrastSupported = false;
            IsDisplayMemorySupported = false;
            DisplayControlSettingRefreshInProgress = false;
            return;
         }

         // Results are applied through the thread service rather than on the task that awaited
         // them, since the SetUp methods change bound properties and the observable collections.
         threadService.RunOnUiThreadBlockingClient(
            () =>
            {
               if (brightness != null)
               {
                  SetUpBrightness(brightness);
               }

               if (contrast != null)
               {
                  SetUpContrast(contrast);
               }

               if (powerLevel != null)
               {
                  SetUpPowerLevel(powerLevel);
               }

               if (powerState != null)
               {
                  SetUpPowerState(powerState);
               }

               if (displayMemorySlot != null)
               {
                  SetUpDisplayMemorySlot(displayMemorySlot);
               }

               // Each SetUp method calls EndTransitioning only for a supported feature, so when
               // none is supported this call is what clears the progress flag and re-enables the
               // controls.
               if (!IsBrightnessSupported && !IsContrastSupported && !IsDisplayPowerLevelSupported && !IsDisplayPowerSupported && !IsDisplayMemorySupported)
               {
                  EndTransitioning();
               }
            });
      }

      /// <summary>
      /// Rebuilds the link texts when DisplayControlSettings changes. When WallScreens changes, it
      /// re-announces DisplayScreenControls and refreshes only if some screen has display control.
      /// Other property names are ignored.
      /// </summary>
      private void WallOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
      {
         if (propertyChangedEventArgs.PropertyName == nameof(Wall.DisplayControlSettings))
         {
            GenerateWallDisplayLinkMessages();            
         }

         if (propertyChangedEventArgs.PropertyName == nameof(Wall.WallScreens))
         {
            OnPropertyChanged(nameof(DisplayScreenControls));
            if (Wall.WallScreens.Any(x => x.DisplayControlState != DisplayControlState.None))
            {
               Task.Run(async () => await RefreshDisplayControlsAsync());               
            }
         }         
      }

      /// <summary>
      /// Disables all controls, then sends the value. On success the controls stay disabled until a
      /// brightness change event or refresh runs SetUpBrightness, which ends the transition; on
      /// failure it logs and re-enables them at once.
      /// </summary>
      internal async Task SetDisplayBrightnessAsync(double brightness)
      {
         var desktopServerClient = editorContext.DesktopServerClient;

         try
         {
            BeginTransitioning();
            await desktopServerClient.SetDisplayBrightnessAsync(Wall.WallId, brightness);
         }
         catch (Exception e)
         {
            NativeDiagnostics.Exception(e, nameof(SetDisplayBrightnessAsync));
            EndTransitioning();
         }
      }

      /// <summary>
      /// Same pattern as SetDisplayBrightnessAsync; after success, SetUpContrast ends the
      /// transition.
      /// </summary>
      internal async Task SetDisplayContrastAsync(double contrast)
      {
         var desktopServerClient = editorContext.DesktopServerClient;

         try
         {
            BeginTransitioning();
            await desktopServerClient.SetDisplayContrastAsync(Wall.WallId, contrast);
         }
         catch (Exception e)
         {
            NativeDiagnostics.Exception(e, nameof(SetDisplayContrastAsync));
            EndTransitioning();
         }
      }

      /// <summary>
      /// Same pattern; after success, SetUpDisplayMemorySlot ends the transition.
      /// </summary>
      internal async Task SetDisplayMemorySlotAsync(string memorySlot)
      {
         var desktopServerClient = editorContext.DesktopServerClient;

         try
         {
            BeginTransitioning();
            await desktopServerClient.SetDisplayMemorySlotAsync(Wall.WallId, memorySlot);
         }
         catch (Exception e)
         {
            NativeDiagnostics.Exception(e, nameof(SetDisplayMemorySlotAsync));
            EndTransitioning();
         }
      }

      /// <summary>
      /// Ignores the Mixed entry, whose level is UnknownDisplayPowerLevel. For a level some
      /// displays lack, it asks first; on No it refreshes so the selection is rebuilt from server
      /// data. Example: two displays, only one supports Eco; choosing Eco shows the Yes/No box, and
      /// Yes sends Eco for the wall.
      /// </summary>
      internal async Task SetPowerLevelAsync(DisplayPowerLevel value)
      {
         if (value.Level == DisplayPowerLevel.UnknownDisplayPowerLevel)
         {
            return;
         }

         // The question comes before BeginTransitioning, so the controls stay enabled while the
         // box is open.
         if (!value.IsFullSupported && messageBoxWrapper.Show
            (
               translate.Element(
                  DisplayControlsKey,
                  "0012",
                  "Some of the displays used by this wall cannot be configured to the selected Power Level.\nDo you still wish to set the displays that can?"),
               translate.Element(
                  DisplayControlsKey,
                  "0013",
                  "Setting Power Level"),
               System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.No
         )
         {
            await RefreshDisplayControlsAsync();
            return;
         }

         var desktopServerClient = editorContext.DesktopServerClient;

         try
         {
            BeginTransitioning();
            // The cast converts by underlying value, so each level value must mean the same in
            // PowerLevel.
            await desktopServerClient.SetPowerLevelAsync(Wall.WallId, (PowerLevel)value.Level);
         }
         catch (Exception e)
         {            
            NativeDiagnostics.Exception(e, nameof(SetPowerLevelAsync));
            EndTransitioning();
            // Re-announces the unchanged stored selection so the bound list drops the failed
            // choice and shows the stored one again.
            OnPropertyChanged(nameof(SelectedDisplayPowerLevel));
         }        
      }

      /// <summary>
      /// The on command sends PowerState.On and the off command sends Standby; SetUpPowerState
      /// later reads the resulting state to decide which button is enabled.
      /// </summary>
      private async Task PowerDisplaysOnAsync()
      {
         await SetPowerStateAsync(PowerState.On);
      }

      private async Task PowerDisplaysOffAsync()
      {
         await SetPowerStateAsync(PowerState.Standby);
      }

      /// <summary>
      /// Same begin-then-send pattern as the other setters; after success, a power-state change
      /// event ends the transition through SetUpPowerState.
      /// </summary>
      private async Task SetPowerStateAsync(PowerState state)
      {
         var desktopServerClient = editorContext.DesktopServerClient;
         try
         {
            BeginTransitioning();
            await desktopServerClient.SetPowerStateAsync(Wall.WallId, state);
         }
         catch (Exception e)
         {            
            NativeDiagnostics.Exception(e, nameof(SetPowerStateAsync));
            EndTransitioning();
         }
      }

      /// <summary>
      /// The enabled getters depend on isTransition, which raises no notification of its own, so
      /// each dependent property and both commands must be re-announced here for the view to
      /// notice.
      /// </summary>
      private void BeginTransitioning()
      {
         DisplayControlSettingRefreshInProgress = true;
         isTransition = true;
         OnPropertyChanged(nameof(IsDisplayPowerOnEnable));
         PowerDisplaysOnCommand.RaiseCanExecuteChangedEvent();
         OnPropertyChanged(nameof(IsDisplayPowerOffEnable));
         PowerDisplaysOffCommand.RaiseCanExecuteChangedEvent();
         OnPropertyChanged(nameof(PowerLevelEnabled));
         OnPropertyChanged(nameof(DisplayMemoryEnabled));
         OnPropertyChanged(nameof(DisplayBrightnessEnabled));
         OnPropertyChanged(nameof(DisplayContrastEnabled));         
      }

      /// <summary>
      /// Mirror of BeginTransitioning, called by each SetUp method on supported data and by each
      /// failed request. The stored enable flags are untouched, so controls return to their last
      /// set states.
      /// </summary>
      private void EndTransitioning()
      {
         DisplayControlSettingRefreshInProgress = false;
         isTransition = false;
         OnPropertyChanged(nameof(IsDisplayPowerOnEnable));
         PowerDisplaysOnCommand.RaiseCanExecuteChangedEvent();
         OnPropertyChanged(nameof(IsDisplayPowerOffEnable));
         PowerDisplaysOffCommand.RaiseCanExecuteChangedEvent();
         OnPropertyChanged(nameof(PowerLevelEnabled));
         OnPropertyChanged(nameof(DisplayMemoryEnabled));
         OnPropertyChanged(nameof(DisplayBrightnessEnabled));
         OnPropertyChanged(nameof(DisplayContrastEnabled));
      }

      /// <summary>
      /// Refills the slot list and selects the entry equal to the current slot, or null if it is
      /// absent. It writes the field rather than the property, since the property setter would send
      /// the slot back to the server. When memory is unsupported it returns early and leaves the
      /// previous list as it was.
      /// </summary>
      internal void SetUpDisplayMemorySlot(DisplayMemorySlot memorySlot)
      {
         IsDisplayMemorySupported = memorySlot.IsDisplayMemorySupported;
         if (!IsDisplayMemorySupported)
         {
            return;
         }

         DisplayMemoryEnabled = true;
         DisplayMemorySlots.Clear();
         foreach (var slot in memorySlot.MemorySlots)
         {
            DisplayMemorySlots.Add(slot);
         }

         selectedDisplayMemorySlot = DisplayMemorySlots.FirstOrDefault(x => x == memorySlot.CurrentMemorySlot);
         OnPropertyChanged(nameof(SelectedDisplayMemorySlot));
         EndTransitioning();
      }

      /// <summary>
      /// Like SetUpDisplayMemorySlot, writes the backing field directly so showing server data does
      /// not start a new brightness request.
      /// </summary>
      internal void SetUpBrightness(DisplayBrightness brightness)
      {
         IsBrightnessSupported = brightness.IsSupported;
         if (!IsBrightnessSupported)
         {
            return;
         }
         DisplayBrightnessEnabled = true;
         selectedDisplayBrightness = brightness.CurrentBrightness;
         OnPropertyChanged(nameof(SelectedDisplayBrightness));
         EndTransitioning();
      }

      /// <summary>
      /// Same as SetUpBrightness, for contrast.
      /// </summary>
      internal void SetUpContrast(DisplayContrast contrast)
      {
         IsContrastSupported = contrast.IsSupported;
         if (!IsContrastSupported)
         {
            return;
         }
         DisplayContrastEnabled = true;
         selectedDisplayContrast = contrast.CurrentContrast;
         OnPropertyChanged(nameof(SelectedDisplayContrast));
         EndTransitioning();
      }

      /// <summary>
      /// CurrentAndSupportedPowerLevels holds one entry per display. A level is listed when any
      /// display supports it, and flagged fully supported only when all do. Example: displays A
      /// (Normal, Eco) and B (Normal) give Normal as full and Eco as partial, so SetPowerLevelAsync
      /// warns before applying Eco. An empty list makes power level unsupported.
      /// </summary>
      internal void SetUpPowerLevel(DisplayControlPowerLevel powerLevel)
      {
         IsDisplayPowerLevelSupported = powerLevel.CurrentAndSupportedPowerLevels.Any(x => x.SupportsAdvancedEco ||
            x.SupportsBright || x.SupportsEco || x.SupportsNormal ||
            x.SupportsEnergySavingOff || x.SupportsEnergySavingMinimum || x.SupportsEnergySavingMedium || x.SupportsEnergySavingMaximum || x.SupportsEnergySavingAutomatic || x.SupportsEnergySavingScreenOff);
         if (!IsDisplayPowerLevelSupported)
         {
            return;
         }

         PowerLevelEnabled = true;
         // The order of the list is fixed by the checks below, not by the server data.
         PowerLevels.Clear();

         if (powerLevel.CurrentAndSupportedPowerLevels.Any(x => x.SupportsNormal))
         {
            PowerLevels.Add(new DisplayPowerLevel(
               ClientPowerLevel.Normal, translate.Element(
                  DisplayControlsKey,
                  "Normal",
                  "Normal"),
               powerLevel.CurrentAndSupportedPowerLevels.All(x =>x.SupportsNormal)));
         }

         if (powerLevel.CurrentAndSupportedPowerLevels.Any(x => x.SupportsEco))
         {
            PowerLevels.Add(new DisplayPowerLevel(
               ClientPowerLevel.Eco, translate.Element(
                  DisplayControlsKey,
                  "Eco",
                  "Eco"),
               powerLevel.CurrentAndSupportedPowerLevels.All(x =>x.SupportsEco)));
         }

         if (powerLevel.CurrentAndSupportedPowerLevels.Any(x => x.SupportsAdvancedEco))
         {
            PowerLevels.Add(new DisplayPowerLevel(ClientPowerLevel.AdvancedEco,
               translate.Element(
                  DisplayControlsKey,
                  "EcoAdvanced",
                  "Advanced Eco"),
               powerLevel.CurrentAndSupportedPowerLevels.All(x =>x.SupportsAdvancedEco)));
         }

         if (powerLevel.CurrentAndSupportedPowerLevels.Any(x => x.SupportsBright))
         {
            PowerLevels.Add(new DisplayPowerLevel(ClientPowerLevel.Bright, 
               translate.Element(
                  DisplayControlsKey,
                  "Bright",
                  "Bright"),
               powerLevel.CurrentAndSupportedPowerLevels.All(x =>x.SupportsBright)));
         }

         if (powerLevel.CurrentAndSupportedPowerLevels.Any(x => x.SupportsEnergySavingOff))
         {
            PowerLevels.Add(new DisplayPowerLevel(
               ClientPowerLevel.EnergySavingOff,
               translate.Element(
                  DisplayControlsKey,
                  "EnergySavingOffPowerLevel",
                  "Off"),
               powerLevel.CurrentAndSupportedPowerLevels.All(x =>x.SupportsEnergySavingOff)));
         }

         if (powerLevel.CurrentAndSupportedPowerLevels.Any(x => x.SupportsEnergySavingMinimum))
         {
            PowerLevels.Add(new DisplayPowerLevel(
               ClientPowerLevel.EnergySavingMinimum,
               translate.Element(
                  DisplayControlsKey,
                  "EnergySavingMinimumPowerLevel",
                  "Minimum"),
               powerLevel.CurrentAndSupportedPowerLevels.All(x =>x.SupportsEnergySavingMinimum)));
         }

         if (powerLevel.CurrentAndSupportedPowerLevels.Any(x => x.SupportsEnergySavingMedium))
         {
            PowerLevels.Add(new DisplayPowerLevel(
               ClientPowerLevel.EnergySavingMedium,
               translate.Element(
                  DisplayControlsKey,
                  "EnergySavingMediumPowerLevel",
                  "Medium"),
               powerLevel.CurrentAndSupportedPowerLevels.All(x =>x.SupportsEnergySavingMedium)));
         }

         if (powerLevel.CurrentAndSupportedPowerLevels.Any(x => x.SupportsEnergySavingMaximum))
         {
            PowerLevels.Add(new DisplayPowerLevel(
               ClientPowerLevel.EnergySavingMaximum,
               translate.Element(
                  DisplayControlsKey,
                  "EnergySavingMaximumPowerLevel",
                  "Maximum"),
               powerLevel.CurrentAndSupportedPowerLevels.All(x =>x.SupportsEnergySavingMaximum)));
         }

         if (powerLevel.CurrentAndSupportedPowerLevels.Any(x => x.SupportsEnergySavingAutomatic))
         {
            PowerLevels.Add(new DisplayPowerLevel(
               ClientPowerLevel.EnergySavingAutomatic,
               translate.Element(
                  DisplayControlsKey,
                  "EnergySavingAutomaticPowerLevel",
                  "Automatic"),
               powerLevel.CurrentAndSupportedPowerLevels.All(x =>x.SupportsEnergySavingAutomatic)));
         }

         if (powerLevel.CurrentAndSupportedPowerLevels.Any(x => x.SupportsEnergySavingScreenOff))
         {
            PowerLevels.Add(new DisplayPowerLevel(
               ClientPowerLevel.EnergySavingScreenOff,
               translate.Element(
                  DisplayControlsKey,
                  "EnergySavingScreenOffPowerLevel",
                  "Screen Off"),
               powerLevel.CurrentAndSupportedPowerLevels.All(x =>x.SupportsEnergySavingScreenOff)));
         }

         // When every display reports the same current level, that level is selected; the cast
         // converts by underlying value, and the selection becomes null if the level is not
         // listed.
         if (powerLevel.CurrentAndSupportedPowerLevels.All(x => x.CurrentPowerLevel == powerLevel.CurrentPowerLevel))
         {
            selectedDisplayPowerLevel = PowerLevels.FirstOrDefault(x => x.Level == (ClientPowerLevel)powerLevel.CurrentPowerLevel);
            OnPropertyChanged(nameof(SelectedDisplayPowerLevel));
            EndTransitioning();
         }
         else
         {
            // Displays disagree, for example A on Eco and B on Normal, so a Mixed entry is
            // appended and selected; it is marked fully supported, and SetPowerLevelAsync ignores
            // it if chosen.
            PowerLevels.Add(new DisplayPowerLevel(DisplayPowerLevel.UnknownDisplayPowerLevel,
               translate.Element(
                  DisplayControlsKey,
                  "MixedLevel",
                  "Mixed"),
            true));
            selectedDisplayPowerLevel = PowerLevels.FirstOrDefault(x => x.Level == DisplayPowerLevel.UnknownDisplayPowerLevel);
            OnPropertyChanged(nameof(SelectedDisplayPowerLevel));
            EndTransitioning();
         }
      }

      /// <summary>
      /// A state of NotSupported returns early with both buttons left as they were, and a
      /// transitioning state disables everything and returns. Otherwise Unknown enables both
      /// buttons, On enables only power-off, and any other state, such as Standby, enables only
      /// power-on.
      /// </summary>
      internal void SetUpPowerState(DisplayControlPowerState powerState)
      {
         IsDisplayPowerSupported = powerState.SupportedPowerState != PowerStateSupported.NotSupported;
         if (!IsDisplayPowerSupported) 
         {
            return; 
         }
         if (powerState.IsTransition)
         {
            BeginTransitioning();
            return;
         }


         if (powerState.CurrentPowerState == PowerState.Unknown)
         {
            IsDisplayPowerOnEnable = true;
            IsDisplayPowerOffEnable = true;
         }
         else if (powerState.CurrentPowerState == PowerState.On)
         {
            IsDisplayPowerOnEnable = false;
            IsDisplayPowerOffEnable = true;
         }
         else
         {
            IsDisplayPowerOnEnable = true;
            IsDisplayPowerOffEnable = false;
         }

         if (!powerState.IsTransition)
         {
            EndTransitioning();
         }        
      }

      /// <summary>
      /// Example: PowerOnAtStartup false and PowerOffAtShutdown true give the power-down text as
      /// the first line and an empty second line; with both true, the power-up text comes first and
      /// the power-down text second.
      /// </summary>
      private void GenerateWallDisplayLinkMessages()
      {
         var onStart = Wall.DisplayControlSettings.PowerOnAtStartup;
         var onStop = Wall.DisplayControlSettings.PowerOffAtShutdown;

         if (onStart && onStop)
         {
            DisplayLinkFirstLine = translate.Element(
               DisplayControlsKey,
               PowerOnKey,
               "Displays POWER UP when this wall starts.");
            DisplayLinkSecondLine = translate.Element(
               DisplayControlsKey,
               PowerDownKey,
               "Displays POWER DOWN to Standby when this wall stops.");
         }
         else if (onStop || onStart)
         {
            DisplayLinkSecondLine = string.Empty;
            DisplayLinkFirstLine = onStart ? translate.Element(
               DisplayControlsKey,
               PowerOnKey,
               "Displays POWER UP when this wall starts.") : translate.Element(
               DisplayControlsKey,
               PowerDownKey,
               "Displays POWER DOWN to Standby when this wall stops.");
         }
         else
         {            
            DisplayLinkSecondLine = string.Empty;
            DisplayLinkFirstLine = translate.Element(
               DisplayControlsKey,
               "NoPowerOptionSelected",
               "No option selected.");
         }
      }

      /// <summary>
      /// Takes the first entry for this wall; a null event or no matching entry does nothing.
      /// During a transition it only disables the controls, and only when the progress flag is not
      /// already set; a settled state goes through SetUpPowerState.
      /// </summary>
      private void EditorContextOnPowerStateChanged(object sender, PowerStateChangedEventArgs e)
      {
         var powerState = e?.PowerStates.FirstOrDefault(x => x.WallId == Wall.WallId);


         if (powerState != null) threadService.RunOnUiThreadBlockingClient(
            () =>
            {
               if (powerState.IsTransition)
               {
                  if (!DisplayControlSettingRefreshInProgress)
                  {
                     BeginTransitioning();
                  }

                  return;
               }

               SetUpPowerState(powerState);
            });
      }

      /// <summary>
      /// The handlers from here on share one shape: pick this wall's first entry from the event,
      /// then apply it through the matching SetUp method via the UI thread service.
      /// </summary>
      private void EditorContextOnPowerLevelChanged(object sender, PowerLevelChangedEventArgs e)
      {
         var powerLevel = e?.PowerLevels.FirstOrDefault(x => x.WallId == Wall.WallId);
         if (powerLevel != null) threadService.RunOnUiThreadBlockingClient(
            () =>
            {
               SetUpPowerLevel(powerLevel);
            });
      }

      /// <summary>
      /// A supported memory slot list ends any transition in progress.
      /// </summary>
      private void EditorContextOnDisplayMemoryChanged(object sender, DisplayMemoryChangedEventArgs e)
      {
         var memorySlot = e?.MemorySlots.FirstOrDefault(x => x.WallId == Wall.WallId);
         if (memorySlot != null) threadService.RunOnUiThreadBlockingClient(
            () =>
            {
               SetUpDisplayMemorySlot(memorySlot);
            });
      }

      /// <summary>
      /// A supported contrast ends any transition in progress.
      /// </summary>
      private void EditorContextOnContrastChanged(object sender, ContrastChangedEventArgs e)
      {
         var contrast = e?.ContrastLevels.FirstOrDefault(x => x.WallId == Wall.WallId);
         if (contrast != null) threadService.RunOnUiThreadBlockingClient(
            () =>
            {
               SetUpContrast(contrast);
            });
      }

      /// <summary>
      /// A supported brightness ends any transition in progress.
      /// </summary>
      private void EditorContextOnBrightnessChanged(object sender, BrightnessChangedEventArgs e)
      {
         var brightness = e?.BrightnessLevels.FirstOrDefault(x => x.WallId == Wall.WallId);
         if (brightness != null) threadService.RunOnUiThreadBlockingClient(
            () =>
            {
               SetUpBrightness(brightness);
            });
      }
   }
}
