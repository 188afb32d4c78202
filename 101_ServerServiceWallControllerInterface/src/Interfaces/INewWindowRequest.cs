namespace Server.Service.WallController.Interface.Interfaces
{
    public interface INewWindowRequest
    {
        int CommandLineWindowNumber { get; set; }

        bool IsAnchored { get; set; }

        bool IsMaximised { get; set; }

        bool IsTransparent { get; set; }

        bool ShowBorders { get; set; }
    }
}
