/*
 * Checks at startup that a licensing dongle is present and that it licenses the product. On
 * failure it shows an error box and aborts startup. Otherwise it starts a background thread that
 * repeats the check every 30 seconds and shuts the server down once the dongle is removed or stops
 * licensing the product. The branding tag supplies the product name in the messages; the dongle
 * type and serial number only feed the unsupported-type message.
 */
namespace DesktopServer.Services
{
  using System;
  using System.Threading;
  using System.Threading.Tasks;

  using global::Core.Utility.Exceptions;
  using global::Core.Utility.Interfaces;

  using Shared.Branding.Infrastructure;

  using DesktopServer.Services.Interfaces;

  using Shared.Licensing.Interface;
  using NLog;

  public class LicenseService : ILicenseService
  {
    private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

    private readonly IBrandingBootstrapper brandingBootstrapper;
    private readonly ILicensing licensing;
    private readonly IMessageBoxWrapper messageBoxWrapper;
    private readonly IShutdownService shutdownService;
    private readonly ITranslatedDongleDescription translatedDongleDescription;

    /// <summary>
    /// Set only after VerifyProductLicense passes; marked as background so it does not keep the
    /// process alive on exit.
    /// </summary>
    private Thread licensingCheckThread;

    public LicenseService(IBrandingBootstrapper brandingBootstrapper,
                          ILicensing licensing,
                          IMessageBoxWrapper messageBoxWrapper,
                          IShutdownService shutdownService,
                          ITranslatedDongleDescription translatedDongleDescription)
    {
      this.brandingBootstrapper = brandingBootstrapper;
      this.licensing = licensing;
      this.messageBoxWrapper = messageBoxWrapper;
      this.shutdownService = shutdownService;
      this.translatedDongleDescription = translatedDongleDescription;
    }

    public void VerifyProductLicense()
    {
      var productBrand = brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];

      Logger.Info("Verifying product license information...");

      // First of all, check if there is a dongle present - if there isn't, then there is no point calling the other methods
      // that will actually cause the dongle to be used.
      if (!licensing.IsDonglePresent())
      {
        messageBoxWrapper.Show($"Please insert a valid {productBrand} dongle", "Invalid License",
                               System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);

        throw new AbortApplicationStartupException("Licensing dongle is not present");
      }

      var type = licensing.GetDongleType();
      // Translated display text for the dongle type, shown only in the unsupported-type message.
      var dongle = translatedDongleDescription.GetDongleType(type, false);

      // Note: Calling GetSerialNumber() with an HE dongle causes a deadlock - as we know who the licensee is when we've got an HE dongle,
      // there's no need to query for the serial number in this case.
      var dongleSerial = IsSerialNumberSupported(type) ? licensing.GetSerialNumber() : string.Empty;

      // For the two HE types the serial stays empty, so this message then shows a blank serial
      // number.
      if (!licensing.IsProductLicensed())
      {
        messageBoxWrapper.Show($"The inserted dongle is of an unsupported type ({dongle}) please contact support.\r\nDongle Serial Number: {dongleSerial}",
                               productBrand + " Server", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);

        throw new AbortApplicationStartupException("Unsupported dongle type");
      }

      // The async lambda runs synchronously on this thread until its first await, and the loop
      // only awaits when shutting down, so the thread itself runs every sleep and check.
      this.licensingCheckThread = new Thread(async() => await LicensingCheckLoopAsync()) { IsBackground = true, Name = "Licensing Check Thread" };
      this.licensingCheckThread.Start();
    }

    /// <summary>
    /// False only for HaspEntHe and HaspEntHeMax, the two types whose serial number is not read.
    /// </summary>
    private static bool IsSerialNumberSupported(DongleType dongleType)
    {
      return !((dongleType == DongleType.HaspEntHe) || (dongleType == DongleType.HaspEntHeMax));
    }

    /// <summary>
    /// Sleeps before each check, so the first periodic check comes 30 seconds after startup. A
    /// missing dongle logs and shuts down on its own path and returns. A dongle that is present but
    /// no longer licenses the product ends the loop and reaches the second shutdown. Either way,
    /// exactly one shutdown runs when the loop ends.
    /// </summary>
    private async Task LicensingCheckLoopAsync()
    {
      do
      {
        Thread.Sleep(TimeSpan.FromSeconds(30));

        if (!this.licensing.IsDonglePresent())
        {
          Logger.Fatal("Periodic license check failed - licensing dongle no longer present");

          await this.shutdownService.ShutdownAsync();

          return;
        }
      }
      while (this.licensing.IsProductLicensed());

      Logger.Fatal("Periodic license check failed - licensing dongle is of an unsupported type (replaced while server running?)");

      await this.shutdownService.ShutdownAsync();
    }
  }
}
