/*
 * Declares the same get and set shape for the power state: a DTO comes back on read and a
 * DisplayError on set.
 */
using Server.WebAPI.Interface.Models;
using Server.WebAPI.Interface.Models.Enums;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.DisplayControls
{
  public interface IPowerStateOperation
  {
    Task<DisplayControlPowerStateDto> GetPowerStateAsync();

    Task<DisplayError> SetPowerStateAsync(PowerState newState);
  }
}
