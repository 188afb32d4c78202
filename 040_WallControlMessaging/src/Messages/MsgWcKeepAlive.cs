using System;
using System.Xml.Serialization;

namespace WallControlMessaging.Messages
{
    /// <summary>
    /// WebSocket message – Keep Alive message.
    /// </summary>
    [Serializable]
	[XmlRoot(ElementName = "msgwckeepalive")]
    public class MsgWcKeepAlive : WallControlMessage
    {
		public const string MessageType = "msgwckeepalive";
		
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
