/*
 * Carries the description of a new source window as XML under msgwcnewsourcewindow: two identifier
 * strings, three integer ids, executable and file paths, a title, an unscaled area, a desktop name
 * and an icon string. A caller builds it through either constructor, and GetAsXml passes the
 * instance to the base class ToXml, which serializes it as this concrete type. Validate only swaps
 * null strings for empty ones, so it can run before sending or after receiving without touching
 * the ids or the area.
 */
using System;
using System.Windows;
using System.Xml.Serialization;

namespace WallControlMessaging.Messages
{
    [Serializable]
    [XmlRoot("msgwcnewsourcewindow")]
    public class MsgWcNewSourceWindow : WallControlMessage
    {
        public const string MessageType = "msgwcnewsourcewindow";
        [XmlElement("swidstr")]
        public string SwIdStr { get; set; }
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

        [XmlElement("desktopname")]
        public string DesktopName { get; set; }

        [XmlElement("icon_b64")]
        public string EncodedIcon { get; set; }

        /// <summary>
        /// Strings start empty rather than null, because XmlSerializer writes no element for a null
        /// string; the ids and the area keep their zero defaults.
        /// </summary>
        public MsgWcNewSourceWindow()
        {
            SwIdStr = string.Empty;
            PwIdStr = string.Empty;
            FullExePath = string.Empty;
            FullFilePath = string.Empty;
            Title = string.Empty;
            DesktopName = string.Empty;
            EncodedIcon = string.Empty;
        }

        /// <summary>
        /// Strings are stored as passed, null included; only encodedIcon has a default, the empty
        /// string.
        /// </summary>
        public MsgWcNewSourceWindow(string swIdStr, string pwIdStr, int scDId, int scId, int preloadId, string fullExePath, string fullFilePath, string title, Rect areaUnscaled_rDuVmm, 
            string desktopName, string encodedIcon = "")
        {
            SwIdStr = swIdStr;
            PwIdStr = pwIdStr;
            ScDId = scDId;
            ScId = scId;
            PreloadId = preloadId;
            FullExePath = fullExePath;
            FullFilePath = fullFilePath;
            Title = title;
            AreaUnscaled_rDuVmm = areaUnscaled_rDuVmm;
            DesktopName = desktopName;
            EncodedIcon = encodedIcon;
        }

        public override string GetAsXml()
        {
            return ToXml(this);
        }

        public override void Validate()
        {
            SwIdStr = SwIdStr ?? string.Empty;
            PwIdStr = PwIdStr ?? string.Empty;
            FullExePath = FullExePath ?? string.Empty;
            FullFilePath = FullFilePath ?? string.Empty;
            Title = Title ?? string.Empty;
            DesktopName = DesktopName ?? string.Empty;
            EncodedIcon = EncodedIcon ?? string.Empty;
        }
    }
}
