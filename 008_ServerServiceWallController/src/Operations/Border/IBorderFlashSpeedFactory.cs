/*
 * Declares conversion in both directions between BorderFlashSpeed and an int.
 */
using Server.Domain.Enums;

namespace Server.Service.WallController.Operations.Border
{
  public interface IBorderFlashSpeedFactory
  {
    int IntFromBorderFlashSpeed(BorderFlashSpeed borderFlashSpeed);

    BorderFlashSpeed BorderFlashSpeedFromInt(int flashSpeed);
  }
}
