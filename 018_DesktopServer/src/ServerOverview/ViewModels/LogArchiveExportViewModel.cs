/*
 * Drives a log export panel where the user keeps "all logs" or picks a time period, either from
 * presets or from custom dates, and then saves a zip file through a save-file dialog. Choosing a
 * preset sets the start and end dates through SetDateRangeBasedOnLogPeriodPreset, and choosing
 * Custom also shows the date pickers. On export, the chosen range goes to the log zip service
 * along with the chosen path. When ExportAllLogs is set, the widest DateTime range is sent
 * instead. The result is reported in a message box. A second command opens the branded logs folder
 * under the common application data folder.
 */
namespace DesktopServer.ServerOverview.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using Microsoft.WindowsAPICodePack.Dialogs;
    using NLog;
    using Shared.Branding.Infrastructure;
    using DesktopServer.Models;
    using DesktopServer.Services;
    using global::Core.Utility.Interfaces;

    public class LogArchiveExportViewModel : ViewModelBase, ILogArchiveExportViewModel
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly IBrandingBootstrapper brandingBootstrapper;
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private readonly ILogZipService logZipService;
        private LogPeriodPresetEntry selectedLogPeriodPresetEntry;
        private DateTime logArchiveStartDateTime;
        private DateTime logArchiveEndDateTime;

        public LogArchiveExportViewModel(
            IBrandingBootstrapper brandingBootstrapper,
            ILogZipService logZipService,
            IMessageBoxWrapper messageBoxWrapper)
        {
            this.brandingBootstrapper = brandingBootstrapper;
            this.logZipService = logZipService;
            this.messageBoxWrapper = messageBoxWrapper;

            // The end date is midnight at the start of tomorrow, so all of today falls inside the
            // range. For example, at 15:30 the end is 00:00 of the next day. The preset assignment
            // below sets it again to the same value.
            LogArchiveEndDateTime = DateTime.Now.AddDays(1).Date;

            // Exporting everything is the default, and the dates only matter when this is false.
            // It is a plain auto-property, so changing it raises no change notification.
            ExportAllLogs = true;

            AvailableLogPeriodPresets = new List<LogPeriodPresetEntry>
                                    {
                                        new LogPeriodPresetEntry(LogPeriodPreset.LastHour, "Last Hour"),
                                        new LogPeriodPresetEntry(LogPeriodPreset.LastDay, "Last Day"),
                                        new LogPeriodPresetEntry(LogPeriodPreset.LastWeek, "Last Week"),
                                        new LogPeriodPresetEntry(LogPeriodPreset.LastMonth, "Last Month"),
                                        new LogPeriodPresetEntry(LogPeriodPreset.Custom, "Custom"),
                                    };

            // This assigns through the property rather than the field, so the setter runs
            // SetDateRangeBasedOnLogPeriodPreset. The start date is therefore one hour before now
            // from construction onward.
            SelectedLogPeriodPresetEntry = AvailableLogPeriodPresets
                .FirstOrDefault(s => s.LogPeriodPreset == LogPeriodPreset.LastHour);

            CreateLogsZipFileCommand = new RelayCommand(OnCreateLogsZipFileCommand);
            OpenLogsDirectoryCommand = new RelayCommand(OnOpenLogsDirectoryCommand);
        }

        public RelayCommand OpenLogsDirectoryCommand { get; }

        public RelayCommand CreateLogsZipFileCommand { get; }

        public DateTime LogArchiveStartDateTime
        {
            get => logArchiveStartDateTime;
            set
            {
                // Setting the same value returns early, so no change notification is raised.
                if (logArchiveStartDateTime == value)
                {
                    return;
                }

                logArchiveStartDateTime = value;
                RaisePropertyChanged(nameof(LogArchiveStartDateTime));
            }
        }

        public DateTime LogArchiveEndDateTime
        {
            get => logArchiveEndDateTime;
            set
            {
                if (logArchiveEndDateTime == value)
                {
                    return;
                }

                logArchiveEndDateTime = value;
                RaisePropertyChanged(nameof(LogArchiveEndDateTime));
            }
        }

        public bool ExportAllLogs { get; set; }

        public List<LogPeriodPresetEntry> AvailableLogPeriodPresets { get; }

        public LogPeriodPresetEntry SelectedLogPeriodPresetEntry
        {
            get => selectedLogPeriodPresetEntry;
            set
            {
                // Selecting the entry that is already held returns here, so the dates are not
                // reset.
                if (selectedLogPeriodPresetEntry == value)
                {
                    return;
                }

                selectedLogPeriodPresetEntry = value;
                // Every selection overwrites both dates, Custom included. Switching to Custom
                // starts the range one day back, and the user can then edit it in the pickers.
                SetDateRangeBasedOnLogPeriodPreset();

                RaisePropertyChanged(nameof(SelectedLogPeriodPresetEntry));
                // ShowLogPeriodDatePickers is computed from the selection, so it has no setter of
                // its own. It needs this explicit notification whenever the selection changes.
                RaisePropertyChanged(nameof(ShowLogPeriodDatePickers));
            }
        }

        /// <summary>
        /// This reads the selected entry directly, so it needs a non-null selection.
        /// </summary>
        public bool ShowLogPeriodDatePickers => SelectedLogPeriodPresetEntry.LogPeriodPreset == LogPeriodPreset.Custom;

        private void SetDateRangeBasedOnLogPeriodPreset()
        {
            // The map is rebuilt on each call, so every offset is taken from the current clock.
            // For example, picking Last Week at 10:00 gives a start of 10:00 seven days earlier,
            // and picking Last Month uses calendar months rather than a fixed day count.
            var logPeriodPresetDateRangeDictionary = new Dictionary<LogPeriodPreset, DateTime>
            {
                { LogPeriodPreset.LastHour, DateTime.Now.AddHours(-1) },
                { LogPeriodPreset.LastDay, DateTime.Now.AddDays(-1) },
                { LogPeriodPreset.LastWeek, DateTime.Now.AddDays(-7) },
                { LogPeriodPreset.LastMonth, DateTime.Now.AddMonths(-1) },
                { LogPeriodPreset.Custom, DateTime.Now.AddDays(-1) },
            };

            LogArchiveStartDateTime = logPeriodPresetDateRangeDictionary[SelectedLogPeriodPresetEntry.LogPeriodPreset];
            // Whatever preset is chosen, the end is reset to midnight at the start of tomorrow.
            LogArchiveEndDateTime = DateTime.Now.AddDays(1).Date;
        }

        private void OnOpenLogsDirectoryCommand()
        {
            // The OEM_APPLICATION_TAG branding string names the folder under common application
            // data. Process.Start is given the folder path, so the shell opens it.
            var oemApplicationTag = brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];

            System.Diagnostics.Process.Start(System.IO.Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                oemApplicationTag,
                "logs"));
        }

        private void OnCreateLogsZipFileCommand()
        {
            // The tag is read before the dialog because it appears in the default file name and in
            // both message box titles.
            var oemApplicationTag = brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];

            string archiveFilePath;

            using (var dialog = new CommonSaveFileDialog("Save Log Archive"))
            {
                dialog.DefaultExtension = "zip";
                // The default name carries the local time to the second. The time part uses
                // underscores because colons are not valid in Windows file names.
                dialog.DefaultFileName = $"{oemApplicationTag}_LogArchive_{DateTime.Now:yyyy-MM-dd_HH_mm_ss}.zip";

                dialog.EnsurePathExists = true;
                dialog.Filters.Add(new CommonFileDialogFilter("Zip Archives", ".zip"));

                // Cancelling or closing the dialog ends the command with no export and no message.
                if (dialog.ShowDialog() != CommonFileDialogResult.Ok)
                {
                    return;
                }

                // The chosen path is copied out before the using block disposes the dialog.
                archiveFilePath = dialog.FileName;
            }

            try
            {
                DateTime logArchiveStartDateTime, logArchiveEndDateTime;

                // When exporting everything, the range is DateTime.MinValue to DateTime.MaxValue,
                // which covers every representable time, so the custom or preset dates are
                // ignored.
                if (ExportAllLogs)
                {
                    logArchiveStartDateTime = DateTime.MinValue;
                    logArchiveEndDateTime = DateTime.MaxValue;
                }
                else
                {
                    logArchiveStartDateTime = LogArchiveStartDateTime;
                    logArchiveEndDateTime = LogArchiveEndDateTime;
                }

                // Any exception thrown while building or writing the archive is caught below. It
                // is logged and then shown to the user with its message.
                logZipService.GetZipArchiveForDateRange(logArchiveStartDateTime, logArchiveEndDateTime, archiveFilePath);
            }
            catch (Exception exception)
            {
                Logger.Error(exception);

                messageBoxWrapper.Show(
                    $"An error occurred saving the log archive: {exception.Message}",
                    $"{oemApplicationTag} Server",
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);

                // This return skips the success message after an error has been reported.
                return;
            }

            // This is reached only when the zip call returned without throwing.
            messageBoxWrapper.Show(
                "Log archive successfully saved",
                $"{oemApplicationTag} Server",
                MessageBoxButton.OK,
                MessageBoxImage.Asterisk);
        }
    }
}
