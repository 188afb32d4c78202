using System;
using System.Xml.Serialization;

namespace WallControlMessaging.Messages
{
    /// <summary>
    /// WebSocket message - Request position window.
    /// </summary>
    [Serializable]
	[XmlRoot(ElementName = "msgwcrequestpositionwindow")]
    public class MsgWcRequestPositionWindow : WallControlMessage
    {
		public const string MessageType = "msgwcrequestpositionwindow";

		[XmlElement("whandleid")]
        public int WhandleId
        {
            get;
            set;
        }

        [XmlElement("followhwnd")]
        public int FollowHwnd
        {
            get;
            set;
        }

        public MsgWcRequestPositionWindow()
        {
        }

        public MsgWcRequestPositionWindow(int whandleId, IntPtr followHwnd)
        {
            this.WhandleId = whandleId;
            this.FollowHwnd = (int)followHwnd;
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
			return;
		}
	}
}
