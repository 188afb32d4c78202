/*
 * Reads and rewrites settings in an XML configuration where each setting is an add element with
 * key and value attributes under /configuration/appSettings. Load and save go through the injected
 * document abstraction; they log failures and return null or false, but argument guards throw
 * first. Every getter and setter goes through GetAppSetting. Setters overwrite the found value or
 * append a new add element. Port setters replace only the text after the last colon of an address.
 */
using Core.Utility;
using Core.Utility.Abstractions;
using NLog;
using System;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using Administration.Service.Migrations.Helpers.Interfaces;

namespace Administration.Service.Migrations.Helpers
{
    public class WallXmlConfigHandler : IWallXmlConfigHandler
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly IXDocumentAbstraction xDocument;

        public WallXmlConfigHandler(IXDocumentAbstraction xDocument)
        {
            this.xDocument = xDocument;
        }

        /// <summary>
        /// Any exception from the load is logged and turned into null, so callers must check the
        /// result. A null or blank path still throws, because the guard runs outside the try.
        /// </summary>
        public XDocument LoadXmlConfig(string configPath)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(configPath, nameof(configPath));

            try
            {
                Logger.Info("Attempting to load " + configPath);

                return xDocument.Load(configPath);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns true only when the save completes without an exception.
        /// </summary>
        public bool SaveXmlConfig(XDocument configXml, string configPath)
        {
            ValueGuard.ThrowIfNull(configXml, nameof(configXml));
            ValueGuard.ThrowIfNullEmptyOrWhitespace(configPath, nameof(configPath));

            try
            {
                Logger.Info("Attempting to save " + configPath);

                xDocument.Save(configXml, configPath);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

        public void UpdatePortNumber(XDocument configXml, string portNumber)
        {
            ValueGuard.ThrowIfNull(configXml, nameof(configXml));
            ValueGuard.ThrowIfNullEmptyOrWhitespace(portNumber, nameof(portNumber));

            UpdateBaseAddressPort(configXml, "baseAddress", portNumber);
            Logger.Info("Wall Port Allocated : " + portNumber);
        }

        /// <summary>
        /// int.Parse throws on a non-numeric string. Example: "8000" with the default offset writes
        /// 8050 into cliBaseAddress, and with offsetPortNumber false it writes 8000.
        /// </summary>
        public void UpdateCliPortNumber(XDocument configXml, string portNumber, bool offsetPortNumber = true)
        {
            ValueGuard.ThrowIfNull(configXml, nameof(configXml));
            ValueGuard.ThrowIfNullEmptyOrWhitespace(portNumber, nameof(portNumber));

            int port = int.Parse(portNumber);
            if (offsetPortNumber)
            {
                port += 50;
            }

            UpdateBaseAddressPort(configXml, "cliBaseAddress", port.ToString());
            Logger.Info($"Cli Port Allocated : {port}");
        }

        public void UpdateWallName(XDocument configXml, string wallName)
        {
            ValueGuard.ThrowIfNull(configXml, nameof(configXml));
            ValueGuard.ThrowIfNullEmptyOrWhitespace(wallName, nameof(wallName));

            UpdateAppSettings(configXml, "WallName", wallName);
        }

        public void UpdateWallId(XDocument configXml, Guid wallId)
        {
            ValueGuard.ThrowIfNull(configXml, nameof(configXml));

            UpdateAppSettings(configXml, "WallId", wallId.ToString());
        }

        /// <summary>
        /// Parsing normalizes any accepted Guid form to lowercase hyphenated text. A missing or
        /// non-Guid value gives an empty string, not null.
        /// </summary>
        public string GetWallId(XDocument configXml)
        {
            ValueGuard.ThrowIfNull(configXml, nameof(configXml));

            var setting = GetAppSetting(configXml, "WallId");

            if (setting != null && Guid.TryParse(setting.Value, out var wallId))
            {
                return wallId.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Unlike GetWallId, this returns null when the setting is absent and otherwise the raw
        /// value, unparsed.
        /// </summary>
        public string GetWallName(XDocument configXml)
        {
            ValueGuard.ThrowIfNull(configXml, nameof(configXml));

            return GetAppSetting(configXml, "WallName")?.Value;
        }

        public string GetPortNumber(XDocument configXml)
        {
            ValueGuard.ThrowIfNull(configXml, nameof(configXml));

            var portSetting = GetAppSetting(configXml, "baseAddress");

            if (portSetting == null)
            {
                return null;
            }

            string[] parts = portSetting.Value.Split(':');
            return parts.LastOrDefault();
        }

        /// <summary>
        /// The 50 offset added on update is not subtracted, so the stored port comes back as is.
        /// </summary>
        public string GetCliPortNumber(XDocument configXml)
        {
            ValueGuard.ThrowIfNull(configXml, nameof(configXml));

            var portSetting = GetAppSetting(configXml, "cliBaseAddress");

            if (portSetting == null)
            {
                return null;
            }

            string[] parts = portSetting.Value.Split(':');
            return parts.LastOrDefault();
        }

        private void UpdateBaseAddressPort(XDocument configXml, string key, string portNumber)
        {
            var element = configXml.XPathSelectElement(
                "/configuration/appSettings/add[@key='" + key + "']");

            var attribute = element?.Attribute("value");

            if (attribute == null)
            {
                UpdateAppSettings(configXml, key, "net.tcp://*:" + portNumber);
                return;
            }

            var parts = attribute.Value.Split(':');
            parts[parts.Length - 1] = portNumber;
            attribute.Value = string.Join(":", parts);
        }

        /// <summary>
        /// If configuration/appSettings is missing, nothing is added and no error is raised.
        /// </summary>
        private void UpdateAppSettings(XDocument configXml, string key, string value)
        {
            ValueGuard.ThrowIfNullOrEmpty(key, nameof(key));
            ValueGuard.ThrowIfNullOrEmpty(value, nameof(value));
            ValueGuard.ThrowIfNull(configXml, nameof(configXml));

            var attribute = GetAppSetting(configXml, key);

            if (attribute == null)
            {
                var newElement = new XElement("add");
                newElement.Add(new XAttribute("key", key));
                newElement.Add(new XAttribute("value", value));

                var setting = configXml.Element("configuration")?.Element("appSettings");
                setting?.Add(newElement);
                return;
            }

            attribute.Value = value;
        }

        /// <summary>
        /// Takes the first add element whose key matches and returns its value attribute. It
        /// returns null when the element or the attribute is missing.
        /// </summary>
        private XAttribute GetAppSetting(XDocument configXml, string key)
        {
            ValueGuard.ThrowIfNullOrEmpty(key, nameof(key));
            ValueGuard.ThrowIfNull(configXml, nameof(configXml));

            var element = configXml.XPathSelectElement(
                $"/configuration/appSettings/add[@key='{key}']");

            return element?.Attribute("value");
        }
    }
}
