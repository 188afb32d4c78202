namespace Server.Service.WallController.Authorisation.Authorisers.NoSecurity
{
    using Server.Service.WallController.Authorisation.Authorisers.NoSecurity.Responses;
    using Server.Service.WallController.Interface.Authorisation;

    /// <summary>
    /// AuthorisationResponse is valid for all windows, even if window has no identity.
    /// </summary>
    public class NoSecurityAuthoriser : IAuthoriser
    {
        #region Constants

        private static readonly string NoSecurityName = "NoSecurity";

        #endregion

        #region Public Properties

        public string Name
        {
            get
            {
                return NoSecurityName;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// No type or null check is made here, so even a null request gets true.
        /// </summary>
        public bool CanAuthorise(AuthorisationRequest authorisationRequest)
        {
            return true;
        }

        public AuthorisationResponse AuthoriseActivity(AuthorisationRequest authorisationRequest)
        {
            return new NoSecurityResponse();
        }

        #endregion
    }
}
