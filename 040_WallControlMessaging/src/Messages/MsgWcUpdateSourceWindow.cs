/*
 * Sends changed details of an existing source window as XML under msgwcupdatesourcewindow. It has
 * the same fields as the new source window message except the swidstr and desktop name fields, and
 * it builds its XML through the base class ToXml.
 */
using System;
using System.Windows;
using System.Xml.Serialization;

namespace WallControlMessaging.Messages
{
    [Serializable]
    [XmlRoot("msgwcupdatesourcewindow")]
    public class MsgWcUpdateSourceWindow : WallControlMessage
    {
        public const string MessageType = "msgwcupdatesourcewindow";
        [XmlElement("pwidstr")]
        public string PwIdStr { get; set; }

        [XmlElement("scdid")]
        public int ScDId { get; set; }
        [XmlElement("scid")]
        public int ScId { get; set; }

        [XmlElement("preloadid")]
        public int PreloadId { get; set; }

        [XmlElement("fullexepath")]
        public string FullExePath { get; set; }
        [XmlElement("fullfilepath")]
        public string FullFilePath { get; set; }

        [XmlElement("title")]
        public string Title { get; set; }

        [XmlElement("areaunscaled_rduvmm")]
        public Rect AreaUnscaled_rDuVmm { get; set; }

        [XmlElement("icon_b64")]
        public string EncodedIcon { get; set; }

        /// <summary>
        /// PwIdStr, the two paths and Title start empty; EncodedIcon is not set here and starts
        /// null, and XmlSerializer leaves a null string out of the output.
        /// </summary>
        public MsgWcUpdateSourceWindow()
        {
            PwIdStr = string.Empty;
            FullExePath = string.Empty;
            FullFilePath = string.Empty;
            Title = string.Empty;
        }

        /// <summary>
        /// Values are stored as given; encodedIcon alone has a default, the empty string.
        /// </summary>
        public MsgWcUpdateSourceWindow(string pwIdStr, int scDId, int scId, int preloadId, string fullExePath, string fullFilePath, string title, Rect areaUnscaled_rDuVmm, string encodedIcon = "")
        {
            PwIdStr = pwIdStr;
            ScDId = scDId;
            ScId = scId;
            PreloadId = preloadId;
            FullExePath = fullExePath;
            FullFilePath = fullFilePath;
            Title = title;
            AreaUnscaled_rDuVmm = areaUnscaled_rDuVmm;
            EncodedIcon = encodedIcon;
        }

        public override string GetAsXml()
        {
            return ToXml(this);
        }

        /// <summary>
        /// Replaces null with empty for PwIdStr, both paths and Title; the ids, the area and
        /// EncodedIcon stay as they are.
        /// </summary>
        public override void Validate()
        {
            PwIdStr = PwIdStr ?? string.Empty;
            FullExePath = FullExePath ?? string.Empty;
            FullFilePath = FullFilePath ?? string.Empty;
            Title = Title ?? string.Empty;
        }
    }
}
