/*
 * Declares reading a Layout synchronously from a LocalLayoutDto.
 */
using Server.Domain.Models.Layouts;
using Server.WebAPI.Interface.Models;

namespace Server.Service.WallController.Operations.Layouts
{
  public interface IReadLayoutService
  {
    Layout ReadLayout(LocalLayoutDto layoutDto);
  }
}
