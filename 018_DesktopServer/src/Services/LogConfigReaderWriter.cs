/*
 * Reads and rewrites the minimum and maximum log levels of seven named rules in the NLog
 * configuration file whose path the logging configuration service supplies. Both directions parse
 * the whole file, find every logger element in the NLog schema namespace and match it by its
 * ruleName attribute. Reading fills a LogLevels object; writing updates the minlevel and maxlevel
 * attributes in place and saves the whole document back. Whitespace is preserved on parse so a
 * rewritten file keeps its layout. Structural problems surface as LogConfigParseException.
 */
namespace DesktopServer.Services
{
  using System;
  using System.Collections.Generic;
  using System.Xml.Linq;

  using global::Core.Infrastructure.File;
  using global::Core.Utility.Extensions;

  using DesktopServer.Exceptions;
  using Diagnostics.Logging.Services;

  using NLog;

  using DesktopServer.Models;

  public class LogConfigReaderWriter : ILogConfigReaderWriter
  {
    private readonly IFileUtility fileUtility;

    private readonly ILoggingConfigurationService loggingConfigurationService;

    public LogConfigReaderWriter(IFileUtility fileUtility, ILoggingConfigurationService loggingConfigurationService)
    {
      this.fileUtility = fileUtility;
      this.loggingConfigurationService = loggingConfigurationService;
    }

    public ILogLevels GetLogLevels()
    {
      return ExtractLogLevelsFromConfig(this.ReadLogConfig());
    }

    public void WriteLogLevels(ILogLevels logLevels)
    {
      // Maps each ruleName to the pair to write. Loggers with other rule names are left untouched,
      // and a rule listed here with no logger element in the file is simply not written.
      var rulesAndLevels = new Dictionary<string, LogLevelPair>
                           {
                             {"adminServiceRule", logLevels.AdminService },
                             {"desktopServerRule", logLevels.DesktopServer },
                             {"wallServerRule", logLevels.WallServer },
                             {"securityServerRule", logLevels.SecurityServer },
                             {"securityClientRule", logLevels.SecurityClient },
                             {"telnetServerRule", logLevels.TelnetServer },
                             {"webRule", logLevels.Web }
                           };

      var logConfig = this.ReadLogConfig();
      XNamespace ns = "http://www.nlog-project.org/schemas/NLog.xsd";

      foreach (var element in logConfig.Descendants(ns + "logger"))
      {
        // Every logger element must carry ruleName, even one that is not being changed; otherwise
        // the write throws before anything is saved.
        var ruleName = GetRuleName(element);

        if (rulesAndLevels.TryGetValue(ruleName, out var logLevelPair))
        {
          // Both attributes must already exist; this method only updates their values and never
          // adds them.
          var (minAttr, maxAttr) = GetMinMaxAttributes(element, ruleName);

          // Each level is written in its text form, for example Info as minlevel and Fatal as
          // maxlevel.
          minAttr.SetValue(logLevelPair.Min);
          maxAttr.SetValue(logLevelPair.Max);
        }
      }

      var outXml = logConfig.ToStringWithDecl();

      // The file is overwritten only after every matching element was updated, so an exception in
      // the loop leaves it unchanged.
      this.fileUtility.WriteAllText(this.loggingConfigurationService.NLogConfigFilepath, outXml);
    }

    private XDocument ReadLogConfig()
    {
      try
      {
        // Any read or parse failure, including a missing file, is rethrown as
        // LogConfigParseException carrying the path, so callers catch a single exception type.
        return XDocument.Parse(this.fileUtility.ReadAllText(this.loggingConfigurationService.NLogConfigFilepath), LoadOptions.PreserveWhitespace);
      }
      catch (Exception e)
      {
        throw new LogConfigParseException($"Failed to read NLog config {this.loggingConfigurationService.NLogConfigFilepath}", e);
      }
    }

    /// <summary>
    /// A rule absent from the file leaves its property at the LogLevels default. If the same
    /// ruleName appears twice, the later element wins. Unknown rule names are ignored, but they
    /// still need a ruleName attribute.
    /// </summary>
    private static ILogLevels ExtractLogLevelsFromConfig(XDocument logConfig)
    {
      var logLevels = new LogLevels();

      XNamespace ns = "http://www.nlog-project.org/schemas/NLog.xsd";

      foreach (var logger in logConfig.Descendants(ns + "logger"))
      {
        var ruleName = GetRuleName(logger);

        // A local function, so minlevel and maxlevel are read only for recognised rules and
        // unknown loggers need not carry them.
        LogLevelPair MakePairFunc() => GetLogLevelPair(logger, ruleName);

        switch (ruleName)
        {
          case "adminServiceRule":
            logLevels.AdminService = MakePairFunc();
            break;

          case "desktopServerRule":
            logLevels.DesktopServer = MakePairFunc();
            break;

          case "wallServerRule":
            logLevels.WallServer = MakePairFunc();
            break;

          case "securityServerRule":
            logLevels.SecurityServer = MakePairFunc();
            break;

          case "securityClientRule":
            logLevels.SecurityClient = MakePairFunc();
            break;

          case "telnetServerRule":
            logLevels.TelnetServer = MakePairFunc();
            break;

          case "webRule":
            logLevels.Web = MakePairFunc();
            break;
        }
      }

      return logLevels;
    }

    private static LogLevelPair GetLogLevelPair(XElement element, string ruleName)
    {
      var (minAttr, maxAttr) = GetMinMaxAttributes(element, ruleName);

      // NLog parses the level names, so the attribute text must be one of NLog's level names.
      var min = LogLevel.FromString(minAttr.Value);
      var max = LogLevel.FromString(maxAttr.Value);

      return new LogLevelPair(min, max);
    }

    private static string GetRuleName(XElement loggerElement)
    {
      var ruleNameAttr = loggerElement.Attribute("ruleName");

      if (ruleNameAttr == null)
      {
        throw new LogConfigParseException("ruleName attribute missing for logger");
      }

      return ruleNameAttr.Value;
    }

    private static (XAttribute min, XAttribute max) GetMinMaxAttributes(XElement element, string ruleName)
    {
      var minAttr = element.Attribute("minlevel");
      if (minAttr == null)
      {
        throw new LogConfigParseException($"minlevel attribute missing for {ruleName}");
      }

      var maxAttr = element.Attribute("maxlevel");
      if (maxAttr == null)
      {
        throw new LogConfigParseException($"maxlevel attribute missing for {ruleName}");
      }

      return (minAttr, maxAttr);
    }
  }
}
