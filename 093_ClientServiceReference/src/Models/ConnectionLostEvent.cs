/*
 * An empty marker type. It carries no data, so only its type has meaning.
 */
namespace Client.ServiceReference.Models
{
    public class ConnectionLostEvent
    {
    }
}
