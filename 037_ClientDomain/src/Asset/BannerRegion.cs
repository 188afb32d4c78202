/*
 * Banner region whose BannerArea changes are reported through both RegionMoved, which carries the
 * new rectangle, and PropertyChanged; its other properties are plain auto-properties that raise
 * nothing.
 */
using Client.Domain.Annotations;
using Client.Domain.Models;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Client.Domain.Asset
{
    public class BannerRegion : IBannerRegion, INotifyPropertyChanged
    {
        private NordeviaRect bannerArea;

        public event EventHandler<NordeviaRect> RegionMoved;
        public event PropertyChangedEventHandler PropertyChanged;

        public NordeviaRect BannerArea
        {
            get => bannerArea;
            set
            {
                if (bannerArea == value)
                {
                    return;
                }
                bannerArea = value;
                // RegionMoved fires before PropertyChanged, and both fire after the field already
                // holds the new rectangle.
                RegionMoved?.Invoke(this, bannerArea);
                OnPropertyChanged();
            }
        }

        public int Margin { get; set; }
        
        public Guid BannerRegionId { get; set; }
        
        public Guid BannerDefinitionId { get; set; }

        public string Name { get; set; }

        public double ScalarPtToPx { get; set; }

        public void UpdateRegion(IBannerRegion region)
        {
            Margin = region.Margin;
            // Margin is copied first, so RegionMoved handlers see the new Margin but still the old
            // Name and ScalarPtToPx; BannerRegionId is never copied.
            BannerArea = region.BannerArea;
            BannerDefinitionId = region.BannerDefinitionId;
            Name = region.Name;
            ScalarPtToPx = region.ScalarPtToPx;
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
