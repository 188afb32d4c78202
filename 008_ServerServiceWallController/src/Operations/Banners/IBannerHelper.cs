/*
 * Declares helpers that map a banner definition, a BannerBlinkSpeed or a BannerScrollSpeed to an
 * int; the scroll speed mapping also takes a reverse-direction flag.
 */
using Server.Domain.Enums;
using Server.Domain.Models.Asset;

namespace Server.Service.WallController.Operations.Banners
{
  public interface IBannerHelper
  {
    int GetIterationValue(IBannerDefinition definition);

    int GetBannerBlinkSpeed(BannerBlinkSpeed blinkSpeed);

    int GetBannerScrollSpeed(BannerScrollSpeed scrollSpeed, bool reverseDirection);
  }
}
