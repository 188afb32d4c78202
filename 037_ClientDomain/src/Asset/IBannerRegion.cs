/*
 * Banner region contract of area, ids, margin, name, scale and a RegionMoved event; BannerRegion
 * implements it.
 */
using Client.Domain.Models;
using System;
using System.ComponentModel;

namespace Client.Domain.Asset
{
    public interface IBannerRegion : INotifyPropertyChanged
    {
        event EventHandler<NordeviaRect> RegionMoved;
        NordeviaRect BannerArea { get; set; }
        Guid BannerRegionId { get; set; }
        Guid BannerDefinitionId { get; set; }
        int Margin { get; set; }
        string Name { get; set; }
        double ScalarPtToPx { get; set; }
        void UpdateRegion(IBannerRegion region);
    }
}
