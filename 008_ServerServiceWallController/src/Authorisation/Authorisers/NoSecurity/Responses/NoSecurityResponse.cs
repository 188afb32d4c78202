/*
 * Defines an authorisation response subtype that adds no fields or behaviour to
 * AuthorisationResponse.
 */
namespace Server.Service.WallController.Authorisation.Authorisers.NoSecurity.Responses
{
    using Server.Service.WallController.Interface.Authorisation;

    public class NoSecurityResponse : AuthorisationResponse
    {
        #region Constructors and Destructors

        /// <summary>
        /// Implicitly runs the parameterless base constructor and sets nothing else.
        /// </summary>
        public NoSecurityResponse()
        {
        }

        #endregion
    }
}
