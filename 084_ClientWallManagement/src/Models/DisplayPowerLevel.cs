namespace Client.WallManagement.Models
{
    using Client.Domain.Enums;

    public class DisplayPowerLevel
    {
        public DisplayPowerLevel(ClientPowerLevel level, string levelLabel, bool isFullSupported)
        {
            Level = level;
            LevelLabel = levelLabel;
            IsFullSupported = isFullSupported;
        }

        public ClientPowerLevel Level { get; }
        public string LevelLabel { get; }
        public bool IsFullSupported { get; }

        /// <summary>The level shown when the displays report no one level (they differ, or none is known).</summary>
        public const ClientPowerLevel UnknownDisplayPowerLevel = ClientPowerLevel.Mixed;
    }
}
