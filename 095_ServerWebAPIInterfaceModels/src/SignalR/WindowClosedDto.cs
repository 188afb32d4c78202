/*
 * Carries the handle string of a closed window.
 */
namespace Server.WebAPI.Interface.Models.SignalR
{
    public class WindowClosedDto
    {
        public string WindowHandle { get; set; }
    }
}
