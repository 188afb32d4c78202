using System;
using System.Xml.Serialization;

namespace WallControlMessaging.Messages
{
    /// <summary>
    /// WebSocket message - Desktop connected to Wall Control.
    /// </summary>
    [Serializable]
	[XmlRoot(ElementName = "msgwcdesktopconnected")]
    public class MsgWcDesktopConnected : WallControlMessage
    {
		public const string MessageType = "msgwcdesktopconnected";

		public MsgWcDesktopConnected()
		{
			this.Upn = string.Empty;
		}

		public MsgWcDesktopConnected(int desktopId, string upn)
		{
			this.DesktopId = desktopId;
			this.Upn = upn;
		}

		[XmlElement("desktopid")]
		public int DesktopId
        {
            get;
            set;
        }

        [XmlElement("upn")]
        public string Upn
        {
            get;
            set;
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
			this.Upn = this.Upn ?? String.Empty;
		}
	}
}
