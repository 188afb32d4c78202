/*
 * Empty event data: an instance carries no values, so only its arrival matters.
 */
namespace Client.WallController.Models
{
    public class RefreshSelectedWindowEventArgs
    {
        public RefreshSelectedWindowEventArgs()
        { }
    }
}
