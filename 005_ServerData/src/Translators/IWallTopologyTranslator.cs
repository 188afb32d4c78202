namespace Server.Data.Translators
{
    using Server.Domain.Models;
    using Server.WebAPI.Interface.Models;

    /// <summary>
    /// Data Translator for turning IWallTopology objects into WallTopologyDto objects.
    /// </summary>
    public interface IWallTopologyTranslator
    {
        /// <summary>
        /// Translate IWallTopology to a WallTopologyDto.
        /// </summary>
        /// <param name="wallTopology">The wallTopology.</param>
        /// <returns>A WallTopologyDto.</returns>
        WallTopologyDto Translate(IWallTopology wallTopology);
    }
}
