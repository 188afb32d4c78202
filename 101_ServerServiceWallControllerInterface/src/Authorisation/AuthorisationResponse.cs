namespace Server.Service.WallController.Interface.Authorisation
{
    /// <summary>
    /// The answer to an authorised request; authorisers that return data derive from it.
    /// </summary>
    public class AuthorisationResponse
    {
    }
}
