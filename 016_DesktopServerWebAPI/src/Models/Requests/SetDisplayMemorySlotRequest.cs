/*
 * Body for SetWallDisplayMemorySlot; its MemorySlot string reaches the service unchanged.
 */
namespace DesktopServer.WebAPI.Models.Requests
{
    public class SetDisplayMemorySlotRequest
    {
        public string MemorySlot { get; set; }
    }
}
