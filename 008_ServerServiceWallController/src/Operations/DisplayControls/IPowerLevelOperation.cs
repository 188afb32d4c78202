/*
 * Declares asynchronous reading of the display power level as a DTO, and setting a PowerLevel,
 * which yields a DisplayError.
 */
using Server.Service.WallController.Interface.Models;
using Shared.Data.Enums;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.DisplayControls
{
  public interface IPowerLevelOperation
  {
    Task<DisplayControlPowerLevelDto> GetPowerLevelAsync();

    Task<DisplayError> SetPowerLevelAsync(PowerLevel newState);
  }
}
