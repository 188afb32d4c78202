using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Core.Language.Interface.Language;
using DesktopServer.Core.Interface.Enums;
using DesktopServer.Core.Interface.Models;
using DesktopServer.Core.Interface.Services;
using DesktopServer.Models;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using NativeAPIs.Shared.Rgb.Enums;
using Server.Domain.Enums;
using Server.Domain.Models.Defaults.DefaultModel;
using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Defaults.PropertyModel;
using Shared.Licensing.Interface;
using Shared.Sources.Enums;
using Xceed.Wpf.Toolkit;

namespace DesktopServer.ServerOverview.ViewModels
{
    public class DefaultsViewModel : ViewModelBase, INotifyPropertyChanged, IDefaultsViewModel
    {
        private readonly IColourPickerHelper    colourPickerHelper;
        private readonly ITranslate             translate;
        private readonly IUserConfigurableSettingsService userConfigurableSettingsService;
        private readonly ILicensing             licensing;
        private          UserConfigurableSettings    settings;

        private List<EnumContainer> rotationEnumList;
        private List<EnumContainer> pixelFormatEnumList;
        private List<EnumContainer> sqxAudioSyncEnumList;
        private List<EnumContainer> interlaceEnumList;
        private List<EnumContainer> pdfScaleFormatEnumList;
        
        public DefaultsViewModel(IColourPickerHelper colourPickerHelper, ILicensing licensing, ITranslate translate, IUserConfigurableSettingsService userConfigurableSettingsService)
        {
            this.colourPickerHelper = colourPickerHelper;
            this.translate = translate;
            this.userConfigurableSettingsService = userConfigurableSettingsService;
            this.licensing = licensing;

            ResetRgbDefaultsCommand = new RelayCommand(() => ResetDefault(ProviderType.RgbProvider), false);
            ResetAccDefaultsCommand = new RelayCommand(() => ResetDefault(ProviderType.AccProvider), false);
            ResetSqxDefaultsCommand = new RelayCommand(() => ResetDefault(ProviderType.SqxProvider), false);
            ResetWebDefaultsCommand = new RelayCommand(() => ResetDefault(ProviderType.WebProvider), false);
            ResetPdfDefaultsCommand = new RelayCommand(() => ResetDefault(ProviderType.PdfProvider), false);

            ColourPickerFocusCommand = new RelayCommand(ColourPickerFocus, false);
        }

        public new event PropertyChangedEventHandler PropertyChanged;

        public RelayCommand ResetRgbDefaultsCommand { get; }
        public RelayCommand ResetAccDefaultsCommand { get; }
        public RelayCommand ResetSqxDefaultsCommand { get; }
        public RelayCommand ResetWebDefaultsCommand { get; }
        public RelayCommand ResetPdfDefaultsCommand { get; }

        #region Binding Properties

        public bool DisplayColouredBorderOptions => licensing.GetDongleType() != DongleType.W10;

        public List<EnumContainer> RotationEnumList => rotationEnumList ?? new List<EnumContainer>();
        public EnumContainer Rotation
        {
            get { return rotationEnumList.FirstOrDefault(x => x.Value == GetEnumPropertyDefault(ProviderType.RgbProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.Rotation).DefaultValue); }
            set
            {
                if(GetEnumPropertyDefault(ProviderType.RgbProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.Rotation).DefaultValue == value.Value) return;

                settings.ProviderDefaultSettings[ProviderType.RgbProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.Rotation] = new EnumPropertyDefault((RotationAngle)value.Value);
                SaveSettings();
            }
        }

        public List<EnumContainer> PixelFormatEnumList => pixelFormatEnumList ?? new List<EnumContainer>();
        public EnumContainer PixelFormat
        {
            get { return pixelFormatEnumList.FirstOrDefault(x => x.Value == GetEnumPropertyDefault(ProviderType.RgbProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.PixelFormat).DefaultValue); }
            set
            {
                if(GetEnumPropertyDefault(ProviderType.RgbProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.PixelFormat).DefaultValue == value.Value) return;

                settings.ProviderDefaultSettings[ProviderType.RgbProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.PixelFormat] = new EnumPropertyDefault((RgbPixelFormatUserFacing)value.Value);
                SaveSettings();
            }
        }

        public List<EnumContainer> InterlaceEnumList => interlaceEnumList ?? new List<EnumContainer>();
        public EnumContainer Interlace
        {
            get { return interlaceEnumList.FirstOrDefault(x => x.Value == GetEnumPropertyDefault(ProviderType.RgbProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.Interlace).DefaultValue); }
            set
            {
                if(GetEnumPropertyDefault(ProviderType.RgbProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.Interlace).DefaultValue == value.Value) return;

                settings.ProviderDefaultSettings[ProviderType.RgbProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.Interlace] = new EnumPropertyDefault((Interlacing)value.Value);
                SaveSettings();
            }
        }

        public List<EnumContainer> SqxAudioSyncEnumList => sqxAudioSyncEnumList ?? new List<EnumContainer>();
        public EnumContainer SqxAudioSync
        {
            get { return sqxAudioSyncEnumList.FirstOrDefault(x => x.Value == GetEnumPropertyDefault(ProviderType.SqxProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.AudioSyncMode).DefaultValue); }
            set
            {
                if(GetEnumPropertyDefault(ProviderType.SqxProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.AudioSyncMode).DefaultValue == value.Value) return;

                settings.ProviderDefaultSettings[ProviderType.SqxProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.AudioSyncMode] = new EnumPropertyDefault((SqxSyncModeUserFacing)value.Value);
                SaveSettings();
            }
        }

        public bool SqxAspectRatio
        {
            get { return GetBoolPropertyDefault(ProviderType.SqxProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.AspectRatio).DefaultValue; }
            set
            {
                if(GetBoolPropertyDefault(ProviderType.SqxProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.AspectRatio).DefaultValue == value) return;

                settings.ProviderDefaultSettings[ProviderType.SqxProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.AspectRatio] = new BoolPropertyDefault(value);
                SaveSettings();
            }
        }

        public bool RgbAspectRatio
        {
            get { return GetBoolPropertyDefault(ProviderType.RgbProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.AspectRatio).DefaultValue; }
            set
            {
                if(GetBoolPropertyDefault(ProviderType.RgbProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.AspectRatio).DefaultValue == value) return;

                settings.ProviderDefaultSettings[ProviderType.RgbProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.AspectRatio] = new BoolPropertyDefault(value);
                SaveSettings();
            }
        }

        public bool AccAspectRatio
        {
            get { return GetBoolPropertyDefault(ProviderType.AccProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.AspectRatio).DefaultValue; }
            set
            {
                if(GetBoolPropertyDefault(ProviderType.AccProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.AspectRatio).DefaultValue == value) return;

                settings.ProviderDefaultSettings[ProviderType.AccProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.AspectRatio] = new BoolPropertyDefault(value);
                SaveSettings();
            }
        }

        public int Jitter
        {
            get { return GetIntPropertyDefault(ProviderType.SqxProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.Jitter).DefaultValue; }
            set
            {
                if(GetIntPropertyDefault(ProviderType.SqxProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.Jitter).DefaultValue == value) return;

                settings.ProviderDefaultSettings[ProviderType.SqxProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.Jitter] = new IntPropertyDefault(value);
                OnPropertyChanged("Jitter");
                SaveSettings();
            }
        }

        public int Caching
        {
            get { return GetIntPropertyDefault(ProviderType.SqxProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.Caching).DefaultValue; }
            set
            {
                if(GetIntPropertyDefault(ProviderType.SqxProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.Caching).DefaultValue == value) return;

                settings.ProviderDefaultSettings[ProviderType.SqxProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.Caching] = new IntPropertyDefault(value);
                OnPropertyChanged("Caching");
                SaveSettings();
            }
        }

        public int WebZoom
        {
            get { return GetIntPropertyDefault(ProviderType.WebProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.Zoom).DefaultValue; }
            set
            {
                if(GetIntPropertyDefault(ProviderType.WebProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.Zoom).DefaultValue == value) return;

                settings.ProviderDefaultSettings[ProviderType.WebProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.Zoom] = new IntPropertyDefault(value);
                OnPropertyChanged("WebZoom");
                SaveSettings();
            }
        }

        public int WebHorizontalScroll
        {
            get { return GetIntPropertyDefault(ProviderType.WebProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.HorzontalScroll).DefaultValue; }
            set
            {
                if(GetIntPropertyDefault(ProviderType.WebProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.HorzontalScroll).DefaultValue == value) return;

                settings.ProviderDefaultSettings[ProviderType.WebProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.HorzontalScroll] = new IntPropertyDefault(value);
                OnPropertyChanged("WebHorizontalScroll");
                SaveSettings();
            }
        }

        public int WebVerticalScroll
        {
            get { return GetIntPropertyDefault(ProviderType.WebProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.VerticalScroll).DefaultValue; }
            set
            {
                if(GetIntPropertyDefault(ProviderType.WebProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.VerticalScroll).DefaultValue == value) return;

                settings.ProviderDefaultSettings[ProviderType.WebProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.VerticalScroll] = new IntPropertyDefault(value);
                OnPropertyChanged("WebVerticalScroll");
                SaveSettings();
            }
        }

        public int WebRefresh
        {
            get { return GetIntPropertyDefault(ProviderType.WebProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.Refresh).DefaultValue; }
            set
            {
                if(GetIntPropertyDefault(ProviderType.WebProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.Refresh).DefaultValue == value) return;

                settings.ProviderDefaultSettings[ProviderType.WebProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.Refresh] = new IntPropertyDefault(value);
                OnPropertyChanged("WebRefresh");
                SaveSettings();
            }
        }

        public int PdfZoom
        {
            get { return GetIntPropertyDefault(ProviderType.PdfProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.Zoom).DefaultValue; }
            set
            {
                if(GetIntPropertyDefault(ProviderType.PdfProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.Zoom).DefaultValue == value) return;

                settings.ProviderDefaultSettings[ProviderType.PdfProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.Zoom] = new IntPropertyDefault(value);
                OnPropertyChanged("PdfZoom");
                SaveSettings();
            }
        }

        public int PdfHorizontalScroll
        {
            get { return GetIntPropertyDefault(ProviderType.PdfProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.HorzontalScroll).DefaultValue; }
            set
            {
                if(GetIntPropertyDefault(ProviderType.PdfProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.HorzontalScroll).DefaultValue == value) return;

                settings.ProviderDefaultSettings[ProviderType.PdfProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.HorzontalScroll] = new IntPropertyDefault(value);
                OnPropertyChanged("PdfHorizontalScroll");
                SaveSettings();
            }
        }

        public int PdfVerticalScroll
        {
            get { return GetIntPropertyDefault(ProviderType.PdfProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.VerticalScroll).DefaultValue; }
            set
            {
                if(GetIntPropertyDefault(ProviderType.PdfProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.VerticalScroll).DefaultValue == value) return;

                settings.ProviderDefaultSettings[ProviderType.PdfProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.VerticalScroll] = new IntPropertyDefault(value);
                OnPropertyChanged("PdfVerticalScroll");
                SaveSettings();
            }
        }

        public int PageNumber
        {
            get { return GetIntPropertyDefault(ProviderType.PdfProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.PageNumber).DefaultValue; }
            set
            {
                if(GetIntPropertyDefault(ProviderType.PdfProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.PageNumber).DefaultValue == value) return;

                settings.ProviderDefaultSettings[ProviderType.PdfProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.PageNumber] = new IntPropertyDefault(value);
                OnPropertyChanged("PageNumber");
                SaveSettings();
            }
        }

        public bool ToolbarEnabled
        {
            get { return GetBoolPropertyDefault(ProviderType.PdfProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.ToolbarEnabled).DefaultValue; }
            set
            {
                if(GetBoolPropertyDefault(ProviderType.PdfProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.ToolbarEnabled).DefaultValue == value) return;

                settings.ProviderDefaultSettings[ProviderType.PdfProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.ToolbarEnabled] = new BoolPropertyDefault(value);
                SaveSettings();
            }
        }

        public List<EnumContainer> PdfScaleFormatEnumList => pdfScaleFormatEnumList ?? new List<EnumContainer>();
        public EnumContainer PdfScaleFormat
        {
            get { return pdfScaleFormatEnumList.FirstOrDefault(x => x.Value == GetEnumPropertyDefault(ProviderType.PdfProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.PdfScaleMode).DefaultValue); }
            set
            {
                if(GetEnumPropertyDefault(ProviderType.PdfProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.PdfScaleMode).DefaultValue == value.Value) return;

                settings.ProviderDefaultSettings[ProviderType.PdfProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.PdfScaleMode] = new EnumPropertyDefault((PdfViewMode)value.Value);
                SaveSettings();
            }
        }
        
        public System.Windows.Media.Color SqxBorderColour
        {
            get => GetColourPropertyDefault(ProviderType.SqxProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.BorderColour).DefaultValue;
            set
            {
                if(GetColourPropertyDefault(ProviderType.SqxProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.BorderColour).DefaultValue == value) return;

                settings.ProviderDefaultSettings[ProviderType.SqxProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.BorderColour] = new ColourPropertyDefault(value);
                SaveSettings();
            }
        }

        public System.Windows.Media.Color SqxBorderFlashColour
        {
            get => GetColourPropertyDefault(ProviderType.SqxProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.BorderFlashColour).DefaultValue;
            set
            {
                if(GetColourPropertyDefault(ProviderType.SqxProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.BorderFlashColour).DefaultValue == value) return;

                settings.ProviderDefaultSettings[ProviderType.SqxProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.BorderFlashColour] = new ColourPropertyDefault(value);
                SaveSettings();
            }
        }

        public System.Windows.Media.Color RgbBorderColour
        {
            get => GetColourPropertyDefault(ProviderType.RgbProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.BorderColour).DefaultValue;
            set
            {
                if(GetColourPropertyDefault(ProviderType.RgbProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.BorderColour).DefaultValue == value) return;

                settings.ProviderDefaultSettings[ProviderType.RgbProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.BorderColour] = new ColourPropertyDefault(value);
                SaveSettings();
            }
        }

        public System.Windows.Media.Color RgbBorderFlashColour
        {
            get => GetColourPropertyDefault(ProviderType.RgbProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.BorderFlashColour).DefaultValue;
            set
            {
                if(GetColourPropertyDefault(ProviderType.RgbProvider, Server.Domain.Models.Defaults.Enum.DefaultTypes.BorderFlashColour).DefaultValue == value) return;

                settings.ProviderDefaultSettings[ProviderType.RgbProvider].Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.BorderFlashColour] = new ColourPropertyDefault(value);
                SaveSettings();
            }
        }

        public ObservableCollection<ColorItem> StandardColours    { get; private set; }
        public ObservableCollection<ColorItem> RecentColours      { get; private set; }

        public ICommand ColourPickerFocusCommand                  { get; }

        #endregion

        public void Initialise()
        {
            // get the settings
            settings = userConfigurableSettingsService.GetUserConfigurableSettings();
            userConfigurableSettingsService.ProviderConfigSaved += UserConfigurableSettingsServiceOnProviderConfigSaved;

            // create the enum list of all the enum types that are used
            rotationEnumList = CreateEnumList(new RotationAngle());
            pixelFormatEnumList = CreateEnumList(new RgbPixelFormatUserFacing());
            interlaceEnumList = CreateEnumList(new Interlacing());
            sqxAudioSyncEnumList = CreateEnumList(new SqxSyncModeUserFacing());

            interlaceEnumList.RemoveAt(3);
            interlaceEnumList.RemoveAt(2);

            // pdf enums
            pdfScaleFormatEnumList = CreateEnumList(new PdfViewMode());

            // colour picker
            RecentColours = new ObservableCollection<ColorItem>();
            RecentColours.CollectionChanged += RecentColoursOnCollectionChanged;
            StandardColours = new ObservableCollection<ColorItem>(colourPickerHelper.GetStandardColours(128));

            RefreshUi();
        }

        private void RecentColoursOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("RgbBorderColour");
            OnPropertyChanged("SqxBorderColour");
            OnPropertyChanged("RgbBorderFlashColour");
            OnPropertyChanged("SqxBorderFlashColour");
        }

        private bool ColourNotInRecentColor(System.Windows.Media.Color colour)
        {
            return !RecentColours.Any(x => x.Color.HasValue && x.Color.Value.A == colour.A &&
                                           x.Color.Value.R == colour.R &&
                                           x.Color.Value.G == colour.G &&
                                           x.Color.Value.B == colour.B);
        }

        private void ColourPickerFocus()
        {
            // we dont need to do anything if all the recent colours are populated
            if(RecentColours.All(x => x.Color.HasValue)) return;

            var emptyItems = RecentColours.Where(x => !x.Color.HasValue).ToList();

            // add as many recent as we can
            if(emptyItems.Any() && ColourNotInRecentColor(RgbBorderColour))
                RecentColours.Add(new ColorItem(RgbBorderColour, RgbBorderColour.ToString()));

            if(emptyItems.Any() && ColourNotInRecentColor(SqxBorderColour))
                RecentColours.Add(new ColorItem(SqxBorderColour, SqxBorderColour.ToString()));

            if(emptyItems.Any() && ColourNotInRecentColor(RgbBorderFlashColour))
                RecentColours.Add(new ColorItem(RgbBorderFlashColour, RgbBorderFlashColour.ToString()));

            if(emptyItems.Any() && ColourNotInRecentColor(SqxBorderFlashColour))
                RecentColours.Add(new ColorItem(SqxBorderFlashColour, SqxBorderFlashColour.ToString()));

            // remove any empty items
            foreach (var item in emptyItems) {
                RecentColours.Remove(item);
            }
        }

        private void UserConfigurableSettingsServiceOnProviderConfigSaved(object sender, SaveProviderConfigEventArgs e)
        {
            // they wont have updated the defaults, so dont do anything
            if(e.TabType == SettingTabType.ConfigureApplicationView) return;

            settings = userConfigurableSettingsService.GetUserConfigurableSettings();
            RefreshUi();
        }
        
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public void RefreshUi()
        {
            OnPropertyChanged("SqxAspectRatio");
            OnPropertyChanged("SqxAudioSync");
            OnPropertyChanged("SqxAudioSyncEnumList");
            OnPropertyChanged("RgbAspectRatio");
            OnPropertyChanged("AccAspectRatio");

            OnPropertyChanged("Jitter");
            OnPropertyChanged("Caching");

            OnPropertyChanged("RotationEnumList");
            OnPropertyChanged("Rotation");
            OnPropertyChanged("PixelFormatEnumList");
            OnPropertyChanged("PixelFormat");
            OnPropertyChanged("InterlaceEnumList");
            OnPropertyChanged("Interlace");

            OnPropertyChanged("WebZoom");
            OnPropertyChanged("WebHorizontalScroll");
            OnPropertyChanged("WebVerticalScroll");
            OnPropertyChanged("WebRefresh");

            OnPropertyChanged("PdfZoom");
            OnPropertyChanged("PdfHorizontalScroll");
            OnPropertyChanged("PdfVerticalScroll");
            OnPropertyChanged("PageNumber");
            OnPropertyChanged("ToolbarEnabled");
            OnPropertyChanged("PdfScaleFormatEnumList");
            OnPropertyChanged("PdfScaleFormat");

            OnPropertyChanged("RgbBorderColour");
            OnPropertyChanged("SqxBorderColour");
            OnPropertyChanged("RgbBorderFlashColour");
            OnPropertyChanged("SqxBorderFlashColour");

            OnPropertyChanged("StandardColours");
            OnPropertyChanged("RecentColours");
        }

        private void SaveSettings()
        {
            Task.Run(async () => { await userConfigurableSettingsService.SaveUserConfigurableSettingsAsync(settings, SettingTabType.ConfigureApplicationView); });
        }
        
        #region Helpers
        
        private BoolPropertyDefault GetBoolPropertyDefault(ProviderType providerType, Server.Domain.Models.Defaults.Enum.DefaultTypes defaultTypes)
        {
            return (BoolPropertyDefault)settings.ProviderDefaultSettings[providerType].Defaults[defaultTypes];
        }

        private IntPropertyDefault GetIntPropertyDefault(ProviderType providerType, Server.Domain.Models.Defaults.Enum.DefaultTypes defaultTypes)
        {
            return (IntPropertyDefault)settings.ProviderDefaultSettings[providerType].Defaults[defaultTypes];
        }

        private EnumPropertyDefault GetEnumPropertyDefault(ProviderType providerType, Server.Domain.Models.Defaults.Enum.DefaultTypes defaultTypes)
        {
            return (EnumPropertyDefault)settings.ProviderDefaultSettings[providerType].Defaults[defaultTypes];
        }

        private ColourPropertyDefault GetColourPropertyDefault(ProviderType providerType, Server.Domain.Models.Defaults.Enum.DefaultTypes defaultTypes)
        {
            return (ColourPropertyDefault)settings.ProviderDefaultSettings[providerType].Defaults[defaultTypes];
        }

        private List<EnumContainer> CreateEnumList(Enum value)
        {                          
            return Enum.GetNames(value.GetType())                                                                   // get all the names
                       .Select(name => new {name, objValue = Enum.Parse(value.GetType(), name)})
                       .Select(a => new EnumContainer(GetEnumName((Enum)a.objValue), (int)a.objValue)).ToList();    // create the Enum Container
        }


        private string GetEnumName(Enum value)
        {
            var attribute = Attribute.GetCustomAttribute(value.GetType().GetField(Enum.GetName(value.GetType(), value)),
                                                         typeof(System.ComponentModel.DescriptionAttribute)) as System.ComponentModel.DescriptionAttribute;

            return attribute == null ? value.ToString() : attribute.Description;
        }

        #endregion

        private void ResetDefault(ProviderType type)
        {
            ISourceDefaults sourceDefault = null;

            switch(type)
            {
                case ProviderType.AccProvider:
                    sourceDefault = new AccSourceDefaults(true);
                    break;
                case ProviderType.SqxProvider:
                    sourceDefault = new SqxSourceDefaults(true);
                    break;
                case ProviderType.RgbProvider:
                    sourceDefault = new RgbSourceDefaults(true);
                    break;
                case ProviderType.WebProvider:
                    sourceDefault = new WebSourceDefaults(true);
                    break;
                case ProviderType.PdfProvider:
                    sourceDefault = new PdfSourceDefaults(true);
                    break;
            }

            if(sourceDefault == null || !settings.ProviderDefaultSettings.ContainsKey(type)) return;

            settings.ProviderDefaultSettings[type] = sourceDefault;

            SaveSettings();
            RefreshUi();
        }
    }
}
