/*
 * Backs an hours-and-minutes picker that holds each value twice: as a number (Hours, Minutes) and
 * as an index into a descending list (HoursSelected, MinutesSelected). Each setter updates its
 * partner, so either side can drive the other. Stepping Minutes past 59 or below 0 rolls into the
 * hour. Any change sets IsDirty, ResetControl loads a TimeSpan and clears the flag, and
 * GetTimeInTotalMinutes reads the result back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Timers;
using Client.Mvvm;

namespace Client.WallController.ViewModels
{
    public class TimeNumberBoxViewModel : ViewModelBase, ITimeNumberBoxViewModel
    {
        private int minutesSelected;
        private int minutes;
        private int hoursSelected;
        private int hours;
        private bool isDirty;

        public TimeNumberBoxViewModel()
        {
            // The lists run from 59 down to 0, so the index of minute v is 59 - v; for example,
            // minute 15 sits at index 44.
            MinutesCount = new List<int>();
            for (int i = 59; i >= 0; i--)
            {
                MinutesCount.Add(i);
            }

            // Index 59 holds minute 0, which the field already holds, so the Minutes setter
            // returns early. The selection setter still sets IsDirty, so a new instance starts
            // dirty until ResetControl is called.
            MinutesSelected = 59;

            HoursCount = new List<int>();
            for (int i = 23; i >= 0; i--)
            {
                HoursCount.Add(i);
            }

            HoursSelected = 23;
        }

        public List<int> MinutesCount { get; }

        public int Minutes
        {
            get => minutes;
            set
            {
                if (minutes == value)
                {
                    return;
                }

                // 60 and -1 are one step past either end. At hour 23 a step up stays at 59;
                // otherwise it gives minute 0 of the next hour, so 9:59 becomes 10:00.
                if (value == 60)
                {
                    if (Hours == 23)
                    {
                        value = 59;
                    }
                    else
                    {
                        value = 0;
                        Hours += 1;
                    }
                }
                // A step down clamps at 0:00 in hour 0; otherwise it borrows an hour, so 10:00
                // becomes 9:59.
                if (value == -1)
                {
                    if (Hours == 00)
                    {
                        value = 0;
                    }
                    else
                    {
                        value = 59;
                        Hours -= 1;
                    }
                }

                // The field is written before MinutesSelected is set. When that setter writes the
                // same value back into Minutes, the equality check ends the recursion. A value
                // outside 0 to 59 maps to index -1.
                minutes = value;

                MinutesSelected = MinutesCount.Any(x => x == value) ? MinutesCount.IndexOf(value) : -1;
                
                OnPropertyChanged(nameof(MinutesSelected));
                OnPropertyChanged(nameof(Minutes));

                IsDirty = true;
            }
        }

        public int MinutesSelected
        {
            get => minutesSelected;
            set
            {
                if (minutesSelected == value)
                {
                    return;
                }

                minutesSelected = value;
                // A negative index clears the selection and leaves the numeric value unchanged.
                if (value >= 0)
                {
                    Minutes = MinutesCount[value];
                }

                OnPropertyChanged(nameof(MinutesSelected));

                IsDirty = true;
            }
        }

        public List<int> HoursCount { get; }

        public int Hours
        {
            get => hours;
            set
            {
                if (hours == value)
                {
                    return;
                }

                hours = value;

                HoursSelected = HoursCount.Any(x => x == value) ? HoursCount.IndexOf(value) : -1;

                OnPropertyChanged(nameof(HoursSelected));
                OnPropertyChanged(nameof(Hours));

                IsDirty = true;
            }
        }

        public int HoursSelected
        {
            get => hoursSelected;
            set
            {
                if (hoursSelected == value)
                {
                    return;
                }
                hoursSelected = value;
                if (value >= 0)
                {
                    Hours = HoursCount[value];
                }
                OnPropertyChanged(nameof(HoursSelected));
                IsDirty = true;
            }
        }

        public bool IsDirty
        {
            get => isDirty;
            set
            {
                if (isDirty == value)
                {
                    return;
                }

                isDirty = value;
                OnPropertyChanged(nameof(IsDirty));
            }
        }

        public void ResetControl(System.TimeSpan startingTimeSpan)
        {
            // Minutes is assigned before Hours, and IsDirty is cleared last because both setters
            // set it.
            Minutes = startingTimeSpan.Minutes;
            Hours = startingTimeSpan.Hours;
            IsDirty = false;
        }

        public int GetTimeInTotalMinutes()
        {
            // For example, 2:30 gives 150.
            return Hours * 60 + Minutes;
        }
    }
}
