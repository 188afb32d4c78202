using System;
using System.Linq;
using Castle.MicroKernel;
using Core.Utility;
using Server.Service.WallController.Interface.Authorisation;

namespace Server.Service.WallController.Authorisation
{
    /// <summary>
    /// Hands each request to the first registered authoriser that can authorise it. The authorisers are
    /// registered at start-up, with or without URM, so they are looked up on each request.
    /// </summary>
    public class AuthorisationService : IAuthorisationService
    {
        private readonly IKernel kernel;

        public AuthorisationService(IKernel kernel)
        {
            this.kernel = kernel;
        }

        public AuthorisationResponse AuthoriseActivity(AuthorisationRequest authorisationRequest)
        {
            ValueGuard.ThrowIfNull(authorisationRequest, nameof(authorisationRequest));

            var authorisers = this.kernel.ResolveAll<IAuthoriser>();
            try
            {
                var authoriser = authorisers.FirstOrDefault(a => a.CanAuthorise(authorisationRequest));
                if (authoriser == null)
                {
                    throw new InvalidOperationException($"No authoriser can authorise {authorisationRequest.GetType().Name}");
                }

                return authoriser.AuthoriseActivity(authorisationRequest);
            }
            finally
            {
                foreach (var authoriser in authorisers)
                {
                    this.kernel.ReleaseComponent(authoriser);
                }
            }
        }
    }
}
