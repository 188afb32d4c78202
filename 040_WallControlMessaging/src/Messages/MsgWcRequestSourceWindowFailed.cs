/*
 * Reports that a source window request failed, as XML under msgwcrequestsourcewindowfailed, with
 * an integer handle id, an error code and a free-text message.
 */
using System;
using System.Xml.Serialization;

namespace WallControlMessaging.Messages
{
    /// <summary>
    /// XmlSerializer writes enum values by member name, so renaming a member changes the XML that
    /// peers must parse.
    /// </summary>
    public enum RequestSourceWindowErrorCode
    {
        /// <summary>
        /// Zero is the enum default, so a message built with the parameterless constructor reports
        /// this code.
        /// </summary>
        UnknownErrorCode = 0,
        ScOffline = 1,
        ScIsVideoWall = 2,
        InvalidWindowSize = 3,
        WindowNotStarted = 4,
        LostConnectionToSc = 5,
        UserRefused = 6,
        ApplicationNotFound = 7,
        ApplicationInvalid = 8,
        FailedToLaunch = 9
    }

    [Serializable]
    [XmlRoot("msgwcrequestsourcewindowfailed")]
    public class MsgWcRequestSourceWindowFailed : WallControlMessage
    {
        public const string MessageType = "msgwcrequestsourcewindowfailed";
        [XmlElement("whandleid")]
        public int WhandleId { get; set; }
        [XmlElement("errorstr")]
        public string ErrorStr { get; set; }
        [XmlElement("errorcode")]
        public RequestSourceWindowErrorCode ErrorCode { get; set; }

        public MsgWcRequestSourceWindowFailed()
        {
            ErrorStr = string.Empty;
        }

        public MsgWcRequestSourceWindowFailed(int whandleId, RequestSourceWindowErrorCode errorCode, string errorStr)
        {
            WhandleId = whandleId;
            ErrorStr = errorStr;
            ErrorCode = errorCode;
        }

        public override string GetAsXml()
        {
            return ToXml(this);
        }

        /// <summary>
        /// Only ErrorStr can be null; the handle id and the code are value types.
        /// </summary>
        public override void Validate()
        {
            ErrorStr = ErrorStr ?? string.Empty;
        }
    }
}
