/*
 * Banner definition whose Lifetime setter raises change notification through the ViewModelBase
 * base class only when the value actually differs; BannerId and Name are plain auto-properties and
 * notify nothing.
 */
using Client.Domain.Enums;
using Client.Mvvm;
using System;

namespace Client.Domain.Asset
{
    /// <summary>
    /// A <see cref="IBannerDefinition" /> with a backing <see cref="ViewModelBase" />
    /// </summary>
    public class BannerDefinition : ViewModelBase, IBannerDefinition
    {
        private SourceDefinitionLifetime lifetime;

        public Guid BannerId { get; set; }

        public string Name { get; set; }

        public SourceDefinitionLifetime Lifetime
        {
            get => lifetime;
            set
            {
                if (value == lifetime)
                {
                    return;
                }
                lifetime = value;
                OnPropertyChanged();
            }
        }
    }
}
