/*
 * Assigns a list of wall control sources to one desktop id, as XML under msgwcsetappsindesktop.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using WallControlMessaging.Models;

namespace WallControlMessaging.Messages
{
    [Serializable]
    [XmlRoot("msgwcsetappsindesktop")]
    public class MsgWcSetAppsInDesktop : WallControlMessage
    {
        public const string MessageType = "msgwcsetappsindesktop";
        [XmlElement("desktopid")]
        public int DesktopId { get; set; }

        /// <summary>
        /// With XmlElement on a list, XmlSerializer writes each source as its own wcsourcelist
        /// element, with no wrapping element around them.
        /// </summary>
        [XmlElement("wcsourcelist")]
        public List<WallControlSource> WcSourceList { get; set; }

        public MsgWcSetAppsInDesktop()
        {
            WcSourceList = new List<WallControlSource>();
        }

        public MsgWcSetAppsInDesktop(int desktopId, List<WallControlSource> wcSourceList)
        {
            DesktopId = desktopId;
            // The caller's list is kept by reference, so later changes to that list show up in
            // this message.
            WcSourceList = wcSourceList;
        }

        public override string GetAsXml()
        {
            return ToXml(this);
        }

        public override void Validate()
        {
            if (WcSourceList == null)
            {
                WcSourceList = new List<WallControlSource>();
            }
        }
    }
}
