/*
 * Decides whether user rights management is active: it must be switched on in the registry,
 * permitted by the licence, and the user principal name must pass the domain check. The registry
 * and licence answers are each computed once, on first use, through Lazy values; the domain check
 * runs on every call.
 */
using Shared.Licensing.Interface;
using Shared.Licensing.Interface.Services;
using Core.Utility;
using Core.Utility.Operations;
using System;
using System.Threading;

namespace Shared.Licensing.Services
{
    public class SecurityStatusService : ISecurityStatusService
    {
        private static readonly string LicenseCheckFailedText = "License failure";
        private static readonly string AbandonedMutexText = "Internal licensing error - reboot required";
        private readonly IUserPrincipleDomainCheck userPrincipleDomainCheck;
        private readonly Lazy<bool> isUrmEnabled;
        private readonly Lazy<bool> isUrmSupported;

        public SecurityStatusService(
            ILicensing licensing,
            IUrmRegistryStatusQuery urmRegistryStatusQuery,
            IUserPrincipleDomainCheck userPrincipleDomainCheck)
        {
            this.userPrincipleDomainCheck = userPrincipleDomainCheck;
                     
            isUrmEnabled = new Lazy<bool>(urmRegistryStatusQuery.IsUrmEnabled);

            // Licensing failures and abandoned-mutex errors become a LicensingException with
            // readable text. Lazy in its default mode caches such an exception and rethrows it on
            // every later access.
            isUrmSupported = new Lazy<bool>(() =>
            {
                try
                {
                    return licensing.IsUserRightsManagementSupported();
                }
                catch (LicensingException)
                {
                    throw new LicensingException(licensing, nameof(IsUrmEnabled), LicenseCheckFailedText);
                }
                catch (AbandonedMutexException)
                {
                    throw new LicensingException(licensing, nameof(IsUrmEnabled), AbandonedMutexText);
                }
            });
        }

        /// <summary>
        /// Evaluation stops at the first false, so the licence is only queried when the registry
        /// enables URM.
        /// </summary>
        public bool IsUrmActive => IsUrmEnabled() && IsUrmSupported() && IsOnDomain();

        public bool IsUrmEnabled()
        {
            return isUrmEnabled.Value;
        }

        public bool IsUrmSupported()
        {
            return isUrmSupported.Value;
        }

        private bool IsOnDomain()
        {
            return userPrincipleDomainCheck.IsUserPrincipleNameValid();
        }
    }
}
