/*
 * Holds the HTTP context as an untyped object and exposes the user principal name, connection id
 * and an exception-notification switch.
 */
namespace Core.Utility.Interfaces
{
    public interface IHttpContextAccessorWrapper
    {
        object HttpContext { get; set; }
        string UserPrincipalName { get; }
        string ConnectionId { get; }
        bool UseExceptionNotifications { get; }
    }
}
