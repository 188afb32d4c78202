/*
 * Exchanges connection timing and identity as XML under msgwcsync: a keep-alive interval, a
 * lost-connection timeout, a long id and a process id.
 */
using System;
using System.Xml.Serialization;

namespace WallControlMessaging.Messages
{
    [Serializable]
    [XmlRoot("msgwcsync")]
    public class MsgWcSync : WallControlMessage
    {
        public const string MessageType = "msgwcsync";
        [XmlElement("keepaliveinterval")]
        public double KeepAliveInterval_ms { get; set; }
        [XmlElement("lostconnectiontimeout")]
        public double LostConnectionTimeout_ms { get; set; }

        [XmlElement("wcid")]
        public long WcId { get; set; }
        /// <summary>
        /// This public property has no XmlElement attribute, so XmlSerializer still writes it,
        /// under the element name WcProcessId.
        /// </summary>
        public int WcProcessId { get; set; }

        public MsgWcSync()
        {
        }

        public MsgWcSync(double keepAliveInterval_ms, double lostConnectionTimeout_ms, long wcId, int wcProcessId)
        {
            KeepAliveInterval_ms = keepAliveInterval_ms;
            LostConnectionTimeout_ms = lostConnectionTimeout_ms;
            WcId = wcId;
            WcProcessId = wcProcessId;
        }

        public override string GetAsXml()
        {
            return ToXml(this);
        }

        /// <summary>
        /// Empty because every field is a value type and none of them can be null.
        /// </summary>
        public override void Validate()
        {
        }
    }
}
