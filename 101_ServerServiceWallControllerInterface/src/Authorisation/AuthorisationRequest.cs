namespace Server.Service.WallController.Interface.Authorisation
{
    /// <summary>
    /// An activity that a user asks to perform, handed to the authorisers.
    /// </summary>
    public abstract class AuthorisationRequest
    {
        protected AuthorisationRequest(string activityName, string userPrincipalName)
        {
            this.ActivityName = activityName;
            this.UserPrincipalName = userPrincipalName;
        }

        public string ActivityName { get; }

        public string UserPrincipalName { get; }
    }
}
