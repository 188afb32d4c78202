/*
 * Carries a request for a source window: a window handle id, two integer ids, a preload id,
 * executable and file paths, a title and a Rect area, each written as a lowercase XML element
 * under the root named by MessageType. GetAsXml passes the instance to the base ToXml.
 * MessageSerialization.Deserialize calls Validate right after reading, so a deserialized message
 * has empty strings rather than nulls in its three string fields.
 */
using System;
using System.Windows;
using System.Xml.Serialization;

namespace WallControlMessaging.Messages
{
    /// <summary>
    /// WebSocket message - Request source window.
    /// </summary>
    [Serializable]
	[XmlRoot(ElementName = "msgwcrequestsourcewindow")]
    public class MsgWcRequestSourceWindow : WallControlMessage
    {
		/// <summary>
		/// Same text as the XmlRoot element name, so changing one means changing the other.
		/// </summary>
		public const string MessageType = "msgwcrequestsourcewindow";
		
		[XmlElement("whandleid")]
		public int WhandleId
        {
            get;
            set;
        }

        [XmlElement("scdid")]
        public int ScDId
        {
            get;
            set;
        }

        [XmlElement("scid")]
        public int ScId
        {
            get;
            set;
        }

        [XmlElement("preloadid")]
        public int PreloadId
        {
            get;
            set;
        }

        [XmlElement("fullexepath")]
        public string FullExePath
        {
            get;
            set;
        }

        [XmlElement("fullfilepath")]
        public string FullFilePath
        {
            get;
            set;
        }

        [XmlElement("title")]
        public string Title
        {
            get;
            set;
        }

        [XmlElement("areaunscaled_rduvmm")]
        public Rect AreaUnscaled_rDuVmm
        {
            get;
            set;
        }

        public MsgWcRequestSourceWindow()
        {
            FullExePath = string.Empty;
            FullFilePath = string.Empty;
            Title = string.Empty;
        }

        /// <summary>
        /// Arguments are stored as given, so a null string stays null here until Validate runs.
        /// </summary>
        public MsgWcRequestSourceWindow(int whandleId, int scDId, int scId, int preloadId, string fullExePath, string fullFilePath, string title, Rect areaUnscaled_rDuVmm)
        {
            WhandleId = whandleId;
            ScDId = scDId;
            ScId = scId;
            PreloadId = preloadId;
            FullExePath = fullExePath;
            FullFilePath = fullFilePath;
            Title = title;
            AreaUnscaled_rDuVmm = areaUnscaled_rDuVmm;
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
			// Only the strings need coalescing, because the int ids and the Rect are value types
			// and cannot be null.
			this.FullExePath = FullExePath ?? String.Empty;
            this.FullFilePath = FullFilePath ?? String.Empty;
            this.Title = Title ?? String.Empty;
        }
    }
}
