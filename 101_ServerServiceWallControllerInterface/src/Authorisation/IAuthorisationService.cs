namespace Server.Service.WallController.Interface.Authorisation
{
    public interface IAuthorisationService
    {
        /// <summary>
        /// Authorises the activity, throwing an UnauthorisedActivityException when the user may not perform it.
        /// </summary>
        AuthorisationResponse AuthoriseActivity(AuthorisationRequest authorisationRequest);
    }
}
