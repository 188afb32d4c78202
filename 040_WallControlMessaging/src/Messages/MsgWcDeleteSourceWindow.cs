/*
 * Carries one identifier string as XML under the root msgwcdeletesourcewindow, built through the
 * base class ToXml; Validate turns a null identifier into an empty string.
 */
using System;
using System.Xml.Serialization;

namespace WallControlMessaging.Messages
{
    [Serializable]
    [XmlRoot("msgwcdeletesourcewindow")]
    public class MsgWcDeleteSourceWindow : WallControlMessage
    {
        public const string MessageType = "msgwcdeletesourcewindow";
        [XmlElement("pwidstr")]
        public string PwIdStr { get; set; }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it leaves PwIdStr null until
        /// Validate runs.
        /// </summary>
        public MsgWcDeleteSourceWindow()
        {
        }

        public MsgWcDeleteSourceWindow(string pwIdStr)
        {
            PwIdStr = pwIdStr;
        }

        public override string GetAsXml()
        {
            return ToXml(this);
        }

        public override void Validate()
        {
            PwIdStr = PwIdStr ?? string.Empty;
        }
    }
}
