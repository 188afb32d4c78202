/*
 * Declares the contract for a time entry view model split into hours and minutes, each with a
 * count list and a selected value, plus a reset from a TimeSpan and a total in minutes.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Client.WallController.ViewModels
{
    public interface ITimeNumberBoxViewModel
    {
        event PropertyChangedEventHandler PropertyChanged;
        List<int> MinutesCount { get; }
        int Minutes { get; set; }
        int MinutesSelected { get; set; }
        List<int> HoursCount { get; }
        int Hours { get; set; }
        int HoursSelected { get; set; }
        bool IsDirty { get; set; }
        void ResetControl(System.TimeSpan startingTimeSpan);
        int GetTimeInTotalMinutes();
    }
}
