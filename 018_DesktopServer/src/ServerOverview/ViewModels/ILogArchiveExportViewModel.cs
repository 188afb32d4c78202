/*
 * Contract for exporting logs to a zip: commands to open the log folder and create the zip, a
 * start and end time or an export-all switch, a period preset, and whether the date pickers are
 * shown.
 */
using System;
using System.Collections.Generic;
using DesktopServer.Models;
using GalaSoft.MvvmLight.Command;

namespace DesktopServer.ServerOverview.ViewModels
{
    public interface ILogArchiveExportViewModel
    {
        RelayCommand OpenLogsDirectoryCommand { get; }
        RelayCommand CreateLogsZipFileCommand { get; }
        DateTime LogArchiveStartDateTime { get; set; }
        DateTime LogArchiveEndDateTime { get; set; }
        bool ExportAllLogs { get; set; }
        List<LogPeriodPresetEntry> AvailableLogPeriodPresets { get; }
        LogPeriodPresetEntry SelectedLogPeriodPresetEntry { get; set; }
        bool ShowLogPeriodDatePickers { get; }
    }
}
