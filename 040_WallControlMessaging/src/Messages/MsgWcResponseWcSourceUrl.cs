/*
 * Answers with a URL for a wall control source, as XML under msgwcresponsewcsourceurl, together
 * with an error message field and the same scdid, scid and swidstr identifiers that the source
 * window messages use.
 */
using System;
using System.Xml.Serialization;

namespace WallControlMessaging.Messages
{
    [Serializable]
    [XmlRoot("msgwcresponsewcsourceurl")]
    public class MsgWcResponseWcSourceUrl : WallControlMessage
    {
        public const string MessageType = "msgwcresponsewcsourceurl";
        [XmlElement("wcsourceid")]
        public string WcSourceId { get; set; }
        [XmlElement("url")]
        public string Url { get; set; }
        [XmlElement("errormsg")]
        public string ErrorMsg { get; set; }

        [XmlElement("scdid")]
        public int ScDId { get; set; }
        [XmlElement("scid")]
        public int ScId { get; set; }
        [XmlElement("swidstr")]
        public string SwIdStr { get; set; }

        /// <summary>
        /// All four strings start empty so that each one appears as an element when serialized;
        /// ScDId and ScId default to zero.
        /// </summary>
        public MsgWcResponseWcSourceUrl()
        {
            WcSourceId = string.Empty;
            Url = string.Empty;
            ErrorMsg = string.Empty;
            SwIdStr = string.Empty;
        }

        /// <summary>
        /// Arguments are stored unchanged, so null strings stay null until Validate replaces them
        /// with empty strings.
        /// </summary>
        public MsgWcResponseWcSourceUrl(string wcSourceId, string url, string errorMsg, int scDId, int scId, string swIdStr)
        {
            WcSourceId = wcSourceId;
            Url = url;
            ErrorMsg = errorMsg;
            ScDId = scDId;
            ScId = scId;
            SwIdStr = swIdStr;
        }

        public override string GetAsXml()
        {
            return ToXml(this);
        }

        public override void Validate()
        {
            WcSourceId = WcSourceId ?? string.Empty;
            Url = Url ?? string.Empty;
            ErrorMsg = ErrorMsg ?? string.Empty;
            SwIdStr = SwIdStr ?? string.Empty;
        }
    }
}
