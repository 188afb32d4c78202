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
    }
}
