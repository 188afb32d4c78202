namespace Shared.Data.Enums
{
    public enum WallConfigType
    {
        // Displays are not grouped and wall is not subdivided
        DesktopNoPartition,

        // Displays are not grouped and wall is subdivided
        DesktopPartition,

        // Displays are grouped into one or more display groups and wall is not subdivided
        DisplayGroupNoPartition,

        // Displays are grouped into one or more display groups and wall is subdivided
        DisplayGroupPartition,

        // Displays are not grouped and wall is not subdivided
        Design,

        // Displays are not grouped and wall is subdivided
        Collaboation,

        // Displays are grouped into one or more display groups and wall is not subdivided
        Wall,

        // Displays are grouped into one or more display groups and wall is subdivided
        VideoWall
    }
}
