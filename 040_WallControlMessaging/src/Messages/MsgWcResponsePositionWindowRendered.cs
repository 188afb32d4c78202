using System;
using System.Xml.Serialization;

namespace WallControlMessaging.Messages
{
    /// <summary>
    /// WebSocket message - Position window rendered response.
    /// </summary>
    [Serializable]
	[XmlRoot(ElementName = "msgwcresponsepositionwindowrendered")]
    public class MsgWcResponsePositionWindowRendered : WallControlMessage
    {
		public const string MessageType = "msgwcresponsepositionwindowrendered";
		
		[XmlElement("whandleid")]
		public int WhandleId
        {
            get;
            set;
        }

        [XmlElement("swidstr")]
        public string SwIdStr
        {
            get;
            set;
        }

        [XmlElement("pwidstr")]
        public string PwIdStr
        {
            get;
            set;
        }

        [XmlElement("renderhwnd")]
        public int RenderHwnd
        {
            get;
            set;
        }

        public MsgWcResponsePositionWindowRendered()
        {
            SwIdStr = String.Empty;
            PwIdStr = String.Empty;
        }

        public MsgWcResponsePositionWindowRendered(int whandleId, string swIdStr, string pwIdStr, IntPtr renderHwnd)
        {
            WhandleId = whandleId;
            SwIdStr = swIdStr;
            PwIdStr = pwIdStr;
            RenderHwnd = (int)renderHwnd;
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
			this.SwIdStr = SwIdStr ?? String.Empty;
            this.PwIdStr = PwIdStr ?? String.Empty;
        }
	}
}
