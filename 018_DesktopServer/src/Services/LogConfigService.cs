/*
 * Keeps the current log levels from the NLog configuration in memory and reports through
 * property-change notifications whether the file was valid. It rereads the file whenever logging
 * is initialised or NLog reports a configuration reload. It writes requested minimum levels back
 * through the reader/writer while keeping each rule's existing maximum. LogLevels changes only on
 * those events, not when levels are saved.
 */
namespace DesktopServer.Services
{
  using System;
  using System.Runtime.CompilerServices;

  using DesktopServer.Exceptions;
  using Diagnostics.Logging.Services;

  using DesktopServer.Domain.Annotations;
  using NLog;

  using System.ComponentModel;
  using DesktopServer.Models;

  public class LogConfigService : ILogConfigService, INotifyPropertyChanged
  {
    private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

    private readonly ILogConfigReaderWriter logConfigReaderWriter;

    public event PropertyChangedEventHandler PropertyChanged;

    private ILogLevels logLevels;

    public ILogLevels LogLevels
    {
      get => this.logLevels;
      private set
      {
        // Uses the instances' own equality, so an equal set of levels raises no notification.
        if (Equals(value, this.logLevels))
        {
          return;
        }

        this.logLevels = value;
        this.OnPropertyChanged();
      }
    }

    private bool validConfig;

    public bool ValidConfig
    {
      get => this.validConfig;
      private set
      {
        if (value == this.validConfig)
        {
          return;
        }

        this.validConfig = value;
        this.OnPropertyChanged();
      }
    }

    public LogConfigService(ILogConfigReaderWriter logConfigReaderWriter, ILoggingConfigurationService loggingConfigurationService)
    {
      this.logConfigReaderWriter = logConfigReaderWriter;

      // LogLevels stays null and ValidConfig false until one of these events is handled.
      loggingConfigurationService.LoggingInitialised += this.OnLoggingInitialised;
      loggingConfigurationService.LogConfigurationReloaded += this.OnLogConfigurationReloaded;
    }

    public void SaveLogLevels(SaveMinimumLogLevelsRequest request)
    {
      // Only the minimum levels come from the request; each maximum is copied from the last
      // successful read, so a save requires LogLevels to have been set first.
      var logLevels = new LogLevels
                      {
                        AdminService = new LogLevelPair(request.AdminService, this.LogLevels.AdminService.Max),
                        DesktopServer = new LogLevelPair(request.DesktopServer, this.LogLevels.DesktopServer.Max),
                        SecurityClient = new LogLevelPair(request.SecurityClient, this.LogLevels.SecurityClient.Max),
                        SecurityServer = new LogLevelPair(request.SecurityServer, this.LogLevels.SecurityServer.Max),
                        WallServer = new LogLevelPair(request.WallServer, this.LogLevels.WallServer.Max),
                        TelnetServer = new LogLevelPair(request.TelnetServer, this.LogLevels.TelnetServer.Max),
                        Web = new LogLevelPair(request.Web, this.LogLevels.Web.Max)
                      };

      logConfigReaderWriter.WriteLogLevels(logLevels);
    }

    private void OnLoggingInitialised(object sender, EventArgs e)
    {
      this.ReadLogConfig();
    }

    private void OnLogConfigurationReloaded(object sender, EventArgs e)
    {
      Logger.Debug("NLog configuration reloaded, re-reading log levels from config file");
      this.ReadLogConfig();
    }

    /// <summary>
    /// On a parse error the previous LogLevels is kept and only ValidConfig turns false; other
    /// exception types are not caught here.
    /// </summary>
    private void ReadLogConfig()
    {
      try
      {
        var logLevels = this.logConfigReaderWriter.GetLogLevels();

        // Levels that IsValid rejects are handled exactly like a file that failed to parse.
        if (!logLevels.IsValid())
        {
          throw new LogConfigParseException("Config file invalid (missing loggers/log levels?)");
        }

        this.LogLevels = logLevels;
        this.ValidConfig = true;
      }
      catch (LogConfigParseException e)
      {
        Logger.Error(e);

        this.ValidConfig = false;
      }
    }

    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
