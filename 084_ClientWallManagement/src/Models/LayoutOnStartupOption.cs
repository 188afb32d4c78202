using Shared.Data.Enums;

namespace Client.WallManagement.Models
{
    /// <summary>
    /// One choice of what a wall opens on startup, with its translated name.
    /// </summary>
    public class LayoutOnStartupOption
    {
        public LayoutOnStartupOption(LayoutOnStartup layoutOnStartup, string name)
        {
            LayoutOnStartup = layoutOnStartup;
            Name = name;
        }

        public LayoutOnStartup LayoutOnStartup { get; }

        public string Name { get; }
    }
}
