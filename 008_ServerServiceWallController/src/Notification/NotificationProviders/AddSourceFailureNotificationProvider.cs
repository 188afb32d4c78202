/*
 * Turns a SourceFailedToAddException into a user notification. It matches the error code against a
 * fixed set of add-failure codes and lets the injected IProviderNotification build the message
 * from the exception's SourceAddFailureInfo. The first matching code wins. Any other exception
 * type, or a code that is not listed, gives null, which means this provider produced no
 * notification.
 */
using Core.Utility;
using Core.Utility.Exceptions;
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Notification.NotificationProviders
{
    public class AddSourceFailureNotificationProvider : INotificationProvider
    {
        /// <summary>
        /// Factory for every notification this provider returns; this class builds no DTOs itself.
        /// </summary>
        private readonly IProviderNotification providerNotification;

        public AddSourceFailureNotificationProvider(IProviderNotification providerNotification)
        {
            ValueGuard.ThrowIfNull(providerNotification, "providerNotification");
            this.providerNotification = providerNotification;
        }

        public string Key
        {
            get
            {
                // The namespace-qualified name of the one exception type this provider accepts, as
                // returned by Type.ToString().
                return typeof(SourceFailedToAddException).ToString();
            }
        }

        public SystemNotificationInfoDto HandleException(System.Exception exception, string errorcode, bool stripErrorCodeFromMessage)
        {
            // The as-cast yields null for a null exception and for any type other than
            // SourceFailedToAddException, so both end in the null return.
            var ex = exception as SourceFailedToAddException;
            if (ex == null)
            {
                return null;
            }

            // errorcode must not be null, because Equals is called on it. The comparison is exact
            // and ordinal, so "100016" selects the duplicate web source notification but " 100016"
            // matches nothing.
            if (errorcode.Equals("100012"))
            {
                return providerNotification.CannotAddDuplicateApplicationSource(ex.SourceAddFailureInfo);
            }

            if (errorcode.Equals("100016"))
            {
                return providerNotification.CannotAddDuplicateWebSource(ex.SourceAddFailureInfo);
            }

            if (errorcode.Equals("100017"))
            {
                return providerNotification.CannotAddDuplicateSQXSource(ex.SourceAddFailureInfo);
            }

            if (errorcode.Equals("100018"))
            {
                return providerNotification.CannotAddDuplicateVNCSource(ex.SourceAddFailureInfo);
            }

            if (errorcode.Equals("100024"))
            {
                return providerNotification.CannotAddMediaSourceIoError(ex.SourceAddFailureInfo);
            }

            if (errorcode.Equals("100032"))
            {
                return providerNotification.CannotAddCropSourceCouldNotFindParent(ex.SourceAddFailureInfo);
            }

            if (errorcode.Equals("100033"))
            {
                return providerNotification.CannotAddCropSource(ex.SourceAddFailureInfo);
            }

            // A SourceFailedToAddException whose code matches none of the seven listed codes still
            // gives no notification.
            return null;
        }
    }
}
