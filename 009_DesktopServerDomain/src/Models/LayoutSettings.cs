/*
 * Stores which layout a wall opens at startup, together with two layout ids.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DesktopServer.Domain.Annotations;
using Shared.Data.Enums;

namespace DesktopServer.Domain.Models
{
    public class LayoutSettings : INotifyPropertyChanged, ILayoutSettingsConfig
    {
        private LayoutOnStartup openLayoutOnStartup;

        public event PropertyChangedEventHandler PropertyChanged;

        public LayoutOnStartup OpenLayoutOnStartup
        {
            get => openLayoutOnStartup;
            set
            {
                // Only a change of OpenLayoutOnStartup raises PropertyChanged; assigning the same
                // value is ignored.
                if (value == openLayoutOnStartup)
                {
                    return;
                }
                openLayoutOnStartup = value;
                OnPropertyChanged(nameof(OpenLayoutOnStartup));
            }
        }

        /// <summary>
        /// LastLayoutId and SpecifiedLayoutId are plain auto-properties, so changing either raises
        /// no notification.
        /// </summary>
        public Guid LastLayoutId { get; set; }

        public Guid SpecifiedLayoutId { get; set; }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
