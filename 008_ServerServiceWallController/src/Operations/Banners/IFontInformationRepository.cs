/*
 * Declares a font repository that exposes a FontInformation list, an Initialise call and a lookup
 * of one FontInformation by font name.
 */
using Server.Domain.Models.Asset;
using System.Collections.Generic;

namespace Server.Service.WallController.Operations.Banners
{
  public interface IFontInformationRepository
  {
    List<FontInformation> FontInformations { get; }

    void Initialise();

    FontInformation GetFontInformation(string fontName);
  }
}
