/*
 * Reads and edits an XML configuration held as an XDocument: it loads and saves the file and reads
 * or sets the wall id, wall name, main port and CLI port. The update methods change the document
 * passed in, and SaveXmlConfig writes it back.
 */
using System;
using System.Xml.Linq;

namespace Administration.Service.Migrations.Helpers.Interfaces
{
    public interface IWallXmlConfigHandler
    {
        XDocument LoadXmlConfig(string configPath);

        bool SaveXmlConfig(XDocument configXml, string configPath);

        void UpdateCliPortNumber(XDocument configXml, string portNumber, bool offsetPort = true);

        void UpdatePortNumber(XDocument configXml, string portNumber);

        void UpdateWallId(XDocument configXml, Guid wallId);

        void UpdateWallName(XDocument configXml, string wallName);

        string GetWallId(XDocument configXml);

        string GetPortNumber(XDocument configXml);

        string GetCliPortNumber(XDocument configXml);

        string GetWallName(XDocument configXml);
    }
}
