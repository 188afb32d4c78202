using System;

namespace Server.Service.WallController.Interface.Authorisation.Exceptions
{
    public class UnauthorisedActivityException : Exception
    {
        public UnauthorisedActivityException(string message, string notificationHeaderId, string notificationBodyId)
            : base(message)
        {
            this.NotificationHeaderId = notificationHeaderId;
            this.NotificationBodyId = notificationBodyId;
        }

        public string NotificationHeaderId { get; }

        public string NotificationBodyId { get; }
    }
}
