using System;
using System.Xml.Serialization;

namespace WallControlMessaging.Messages
{
    /// <summary>
    /// WebSocket message - Release Wall Control Source URL.
    /// </summary>
    [Serializable]
	[XmlRoot(ElementName = "msgwcreleasewcsourceurl")]
    public class MsgWcReleaseWcSourceUrl : WallControlMessage
    {
		public const string MessageType = "msgwcreleasewcsourceurl";
		
		[XmlElement("wcsourceid")]
		public string WcSourceId { get; set; }

        [XmlElement("scdid")]
        public int ScDId { get; set; }

        [XmlElement("scid")]
        public int ScId { get; set; }

        [XmlElement("swidstr")]
        public string SwIdStr { get; set; }

        [XmlElement("upn")]
        public string Upn { get; set; }

        public MsgWcReleaseWcSourceUrl()
        {
            WcSourceId = String.Empty;
            SwIdStr = String.Empty;
            Upn = String.Empty;
        }

        public MsgWcReleaseWcSourceUrl(string wcSourceId, int scDId, int scId, string swIdStr, string upn)
        {
            WcSourceId = wcSourceId;
            ScDId = scDId;
            ScId = scId;
            SwIdStr = swIdStr;
            Upn = upn;
        }

        public override string GetAsXml()
        {
            return ToXml(this);
        }

		/// <summary>
		/// Validate all properties of this message instance.
		/// This validation should reject any NULL property (comparable to how SQL constraints would work with DB).
		/// </summary>
		public override void Validate()
		{
			this.WcSourceId = WcSourceId ?? String.Empty;
            this.SwIdStr = SwIdStr ?? String.Empty;
            this.Upn = Upn ?? String.Empty;
        }
    }
}
