using System;
using System.Xml.Serialization;

namespace WallControlMessaging.Messages
{
    /// <summary>
    /// WebSocket message – Connect.
    /// </summary>
    [Serializable]
	[XmlRoot(ElementName = "msgwcconnect")]
    public class MsgWcConnect : WallControlMessage
    {
		public const string MessageType = "msgwcconnect";
		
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
