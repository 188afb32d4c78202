using System;
using System.Xml.Serialization;

namespace WallControlMessaging.Messages
{
    /// <summary>
    /// WebSocket message - Close window.
    /// </summary>
    [Serializable]
	[XmlRoot(ElementName = "msgwcclosewindow")]
    public class MsgWcCloseWindow : WallControlMessage
    {
		public const string MessageType = "msgwcclosewindow";

		[XmlElement("whandleid")]
        public int WhandleId
        {
            get;
            set;
        }

        public MsgWcCloseWindow()
        {
		}

		public MsgWcCloseWindow(int whandleId)
		{
			this.WhandleId = whandleId;
		}


		/// <summary>
		/// Gets the message as XML.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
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
