/*
 * Declares an authorisation check for updating desktop capture.
 */
namespace Server.WebAPI.Interface.Authorisation
{
    public interface IDesktopCaptureAuthorisationService
    {
        void AuthoriseDesktopCaptureUpdate();
    }
}
