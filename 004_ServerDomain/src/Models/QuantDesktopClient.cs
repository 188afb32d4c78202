/*
 * Immutable client identity whose equality and hash code use only QuantDesktopId, so two clients
 * with the same id but different UserPrincipalName values are equal.
 */
namespace Server.Domain.Models
{
    public class QuantDesktopClient : ITrackableStreamUser
    {
        public QuantDesktopClient(int quantDesktopId, string userPrincipalName)
        {
            QuantDesktopId = quantDesktopId;
            UserPrincipalName = userPrincipalName;
        }

        public int QuantDesktopId { get; }

        public string UserPrincipalName { get; }

        public override bool Equals(object other)
        {
            return QuantDesktopId == (other as QuantDesktopClient)?.QuantDesktopId;
        }

        public override int GetHashCode()
        {
            return QuantDesktopId;
        }
    }
}
