/*
 * Contract for converting shared wall configuration data into the domain WallConfig model.
 */
using Server.Domain.Models;

namespace Server.Data.Translators
{
    public interface IWallConfigDataToDomainTranslator
    {
        WallConfig Translate(Shared.Data.Models.WallConfig dataWallConfig);
    }
}
