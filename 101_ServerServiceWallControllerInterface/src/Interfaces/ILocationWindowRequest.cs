using System.Drawing;

namespace Server.Service.WallController.Interface.Interfaces
{
    public interface ILocationWindowRequest
    {
        Rectangle Location { get; set; }
    }
}
