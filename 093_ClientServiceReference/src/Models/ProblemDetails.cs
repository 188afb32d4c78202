/*
 * Holds the standard problem-details fields (type, title, status, detail and instance). It also
 * has a flag recording whether a system notification was already sent.
 */
namespace Client.ServiceReference.Models
{
    public class ProblemDetails
    {
        public string Type { get; set; }

        public string Title { get; set; }

        public int? Status { get; set; }

        public string Detail { get; set; }

        public string Instance { get; set; }

        public bool SystemNotificationSent { get; set; }
    }
}
