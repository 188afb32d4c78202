namespace Server.Service.WallController.Interface.Authorisation.Exceptions
{
    public class UnlicensedUrmOperationException : UnauthorisedActivityException
    {
        public UnlicensedUrmOperationException(string message, string notificationHeaderId, string notificationBodyId)
            : base(message, notificationHeaderId, notificationBodyId)
        {
        }
    }
}
