/*
 * Declares creating a named Layout, with overwriting allowed by default.
 */
using Server.Domain.Models.Layouts;

namespace Server.Service.WallController.Operations.Layouts.Interfaces
{
  public interface ILayoutCreationService
  {
    Layout CreateLayout(string name, bool allowOverwrite = true);
  }
}
