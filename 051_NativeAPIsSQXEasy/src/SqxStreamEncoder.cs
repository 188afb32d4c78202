/*
 * Starts and stops live RTSP network streams from numbered RGB capture inputs through the native
 * SQX API. StartStream loads and initialises the API on first use, validates the input and its
 * signal, builds a stream description from factory-made parts, starts the stream and records its
 * native handle under the returned address. StopStream looks that handle up by URI and stops it,
 * and Dispose frees the API once. The address-to-handle map and the initialised flag tie these
 * calls together, so StopStream only finds streams started by this same instance.
 */
using Core.Utility;
using NativeAPIs.ManagedSqx;
using NativeAPIs.ManagedSqx.Streaming;
using NativeAPIs.ManagedSqx.Streaming.FriendlySocketStructs;
using NativeAPIs.ManagedSqx.Streaming.Interfaces;
using NativeAPIs.Shared;
using NativeAPIs.Shared.Encode.Enums;
using NativeAPIs.Shared.Rgb.Enums;
using NativeAPIs.Shared.Rgb.Interfaces;
using NativeAPIs.SQXEasy.Exceptions;
using NativeAPIs.SQXEasy.Interfaces;
using NativeAPIs.SQXEasy.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;

namespace NativeAPIs.SQXEasy
{
  public class SqxStreamEncoder : ISqxStreamEncoder, IDisposable
  {
    private readonly ISqxStreamFactory sqxStreamFactory;
    private readonly IRgbInputSignalQuery rgbInputSignalQuery;
    /// <summary>
    /// Encoding settings fixed for every stream: key-frame interval and bitrate go into
    /// StreamParams, the frame rate into the vision source.
    /// </summary>
    private readonly uint keyFrameInterval = 30;
    private readonly uint streamBitRate = 10240000;
    private readonly uint visionFrameRate = 30000;
    /// <summary>
    /// Maps each address string returned by the native start call to its handle; StopStream uses it
    /// to find what to stop, and keys compare as case-sensitive ordinal strings.
    /// </summary>
    private readonly Dictionary<string, IntPtr> streamHandles = new Dictionary<string, IntPtr>();
    /// <summary>
    /// Set only after every step of Initialise succeeds, so a failed start-up is retried on the
    /// next StartStream.
    /// </summary>
    private bool initialised;
    /// <summary>
    /// Local-host IPv4 interface found at initialisation, or the default value when none matched;
    /// applied as the stream affinity of each stream.
    /// </summary>
    private SqxStreamAffinityParam localHostInterface;
    private SqxManaged managedSqxApi;
    private bool isDisposed;

    [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
    private static extern void OutputDebugString(string message);

    public SqxStreamEncoder(IRgbInputSignalQuery rgbInputSignalQuery, ISqxStreamFactory sqxStreamFactory)
    {
      this.rgbInputSignalQuery = rgbInputSignalQuery;
      this.sqxStreamFactory = sqxStreamFactory;
    }

    public bool IsLoggingEnabled { get; set; }

    public IOnDemandSqxStream StartStream(
      string rgbInput,
      ulong visionStreamingPort,
      bool useFriendlyName = false)
    {
      // The logging flag is refreshed from the SDK settings on every call.
      this.IsLoggingEnabled = SdkLogging.IsLoggingEnabled("SQX");
      if (!this.initialised)
      {
        this.Log("SqxStreamEncoder::StartStream > Attempting to initalize stream");
        try
        {
          // Failures inside LoadManagedApi already arrive as SqxStreamGenerationException and pass
          // through; only component exceptions from the later steps of Initialise are wrapped
          // here.
          this.Initialise();
        }
        catch (SqxComponentException ex)
        {
          throw new SqxStreamGenerationException("SqxStreamEncoder::StartStream > Unable to initialise streaming - SqxComponentException - " + ex.Message, ex);
        }
      }
      int inputNumber;
      // The input must be a decimal integer string, e.g. "2"; anything else fails before any
      // native call.
      if (!int.TryParse(rgbInput, out inputNumber))
        throw new SqxStreamGenerationException("Unable to start stream - Invalid RGB input number");
      SignalType inputSignalType = this.rgbInputSignalQuery.GetSignalTypeForRgbInput(inputNumber);
      // The message shows the input one-based: input 2 is reported as Input 3.
      if (inputSignalType == SignalType.NoSignal)
        throw new SqxStreamGenerationException(string.Format("Unable to start stream - Input {0} has no signal", inputNumber + 1));
      SqxStreamInfo sqxStreamInfo = this.SetupSqxStreamInfo(inputNumber, visionStreamingPort, useFriendlyName);
      IntPtr streamHandle = new IntPtr();
      string address = null;
      try
      {
        // The native call fills in both the handle and the address; an empty address stops the
        // just-started stream before failing.
        this.managedSqxApi.StartStream(out streamHandle, ref sqxStreamInfo, out address);
        if (string.IsNullOrEmpty(address))
        {
          this.Log("SqxStreamEncoder::StartStream > stream address is null or empty");
          this.managedSqxApi.StopStream(streamHandle);
          throw new SqxStreamGenerationException("SqxStreamEncoder::StartStream > Unable to start stream - stream address is null or empty");
        }
        else
          this.streamHandles.Add(address, streamHandle);
      }
      catch (SqxComponentException ex)
      {
        throw new SqxStreamGenerationException("SqxStreamEncoder::StartStream > Unable to start stream - SqxComponentException - " + ex.Message, ex);
      }
      catch (Exception ex)
      {
        // Also catches the generation exception thrown above for an empty address and the
        // ArgumentException that Dictionary.Add raises for a duplicate address, wrapping each
        // again.
        throw new SqxStreamGenerationException("SqxStreamEncoder::StartStream > Unable to start stream - SqxComponentException - " + ex.Message, ex);
      }
      this.Log(string.Format("{0}::{1} > Resolved Stream Address: {2} for input: {3}", nameof (SqxStreamEncoder), nameof (StartStream), address, inputNumber));
      // The returned Uri is built from the raw address, while StopStream looks up its AbsoluteUri,
      // so the two strings must match for the stream to be found.
      return new OnDemandSqxStream(new Uri(address), inputNumber, inputSignalType);
    }

    public void StopStream(Uri inputUrl)
    {
      // A null URI throws here, before the initialised check.
      string absoluteUri = inputUrl.AbsoluteUri;
      if (!this.initialised)
      {
        this.Log("SqxStreamEncoder::StopStream > Stream Not initialised");
        throw new SqxStreamStopException("Unable to stop stream - SqxStreamEncoder not initialised");
      }
      IntPtr streamHandle;
      if (!this.streamHandles.TryGetValue(absoluteUri, out streamHandle))
      {
        this.Log("SqxStreamEncoder::StopStream > stream not found");
        throw new SqxStreamStopException(string.Format("Unable to stop stream - no running stream found for input {0}", inputUrl));
      }
      // The handle is removed before the native stop, so after a failed stop the stream is no
      // longer tracked and a retry reports it as not found.
      this.streamHandles.Remove(absoluteUri);
      try
      {
        this.managedSqxApi.StopStream(streamHandle);
      }
      catch (SqxComponentException ex)
      {
        this.Log("SqxStreamEncoder::StopStream > Unable to stop stream - SqxComponentException - " + ex.Message);
        throw new SqxStreamStopException("Unable to stop stream - SqxComponentException - " + ex.Message, ex);
      }
    }

    public void Dispose()
    {
      this.Dispose(true);
    }

    /// <summary>
    /// Runs once: isDisposed is set even when the API was never initialised, and later calls do
    /// nothing.
    /// </summary>
    private void Dispose(bool disposing)
    {
      if (disposing && !this.isDisposed)
      {
        if (this.initialised)
        {
          this.Log("SqxStreamEncoder::Dispose - Disposing.");
          // Clearing initialised after freeing means a later StartStream would load a fresh API
          // instance.
          this.FreeManagedApi();
          this.initialised = false;
        }
        this.isDisposed = true;
      }
    }

    private void Initialise()
    {
      this.Log("SqxStreamEncoder::Initialise - Starting...");
      // Loads the API before StreamInitialise and only then enumerates interfaces, since both
      // later calls go through the loaded managedSqxApi.
      this.LoadManagedApi();
      this.managedSqxApi.StreamInitialise();
      this.localHostInterface = this.FindLocalHostInterface();
      // A default value means no local-host interface matched; start-up still continues and that
      // default is used as the stream affinity.
      if (!ValueGuard.IsDefault<SqxStreamAffinityParam>(this.localHostInterface))
        this.Log(string.Format("Found local host interface with affinity: {0}.", this.localHostInterface.Affinity));
      else
        this.Log("Local host interface was not found whilst initializing.");
      this.initialised = true;
      this.Log("SqxStreamEncoder::Initialise > Stream initalized");
    }

    private SqxStreamInfo SetupSqxStreamInfo(
      int rgbInput,
      ulong visionStreamingPort,
      bool useFriendlyName = false)
    {
      this.Log("kSqxStreamEncoder::SetupSqxStreamInfo > Started");
      // Every part of the stream description comes from the injected factories and is then filled
      // in here.
      SqxInterfaceSpec sqxInterfaceSpec = this.sqxStreamFactory.InterfaceFactory.CreateSqxInterfaceSpec();
      sqxInterfaceSpec.StreamAffinity = this.localHostInterface;
      // A port of 0 leaves whatever port the factory-made interface spec already holds.
      if (visionStreamingPort > 0UL)
        sqxInterfaceSpec.Port = visionStreamingPort;
      SqxStreamInfo sqxStreamInfo = this.sqxStreamFactory.StreamInfoFactory.CreateSqxStreamInfo();
      sqxStreamInfo.InterfaceType = SqxInterfaceType.NETWORK_STREAMING;
      sqxStreamInfo.InterfaceSpec = sqxInterfaceSpec;
      sqxStreamInfo.Type = SqxStreamTypes.LIVE;
      sqxStreamInfo.Protocol = SqxStreamProtocol.SqxStreamRtsp;
      sqxStreamInfo.Params = this.SetupStreamParams();
      sqxStreamInfo.VisionSource = this.SetupVisionSource(rgbInput);
      sqxStreamInfo.UrlSpec = this.sqxStreamFactory.UrlSpecFactory.CreateSqxUrlSpec();
      // A friendly-name path is used only when requested; otherwise the URL path uses the IP
      // address form.
      sqxStreamInfo.UrlSpec.PathType = useFriendlyName ? SqxUrlPathType.SqxUrlPathFriendly : SqxUrlPathType.IP_ADDRESS;
      return sqxStreamInfo;
    }

    private StreamParams SetupStreamParams()
    {
      this.Log("SqxStreamEncoder::SetupStreamParams > Started");
      StreamParams streamParams = this.sqxStreamFactory.StreamParamsFactory.CreateStreamParams();
      streamParams.Bitrate = this.streamBitRate;
      streamParams.KeyFrameInterval = this.keyFrameInterval;
      streamParams.EncodeLevel = SolletroEncodeLevel.SolletroEncodeH264Level1;
      streamParams.Profile = ManagedSqx.Streaming.SolletroEncodeProfile.SolletroEncodeProfileBaseline;
      // All bits set in the encode affinity mask.
      streamParams.EncodeAffinity = uint.MaxValue;
      return streamParams;
    }

    private SqxStreamVisionSource SetupVisionSource(int rgbInput)
    {
      Size size;
      try
      {
        // Any failure reading the capture size, InvalidOperationException or not, becomes the same
        // generation exception; the two handlers differ only in log text.
        size = this.rgbInputSignalQuery.CaptureSize(rgbInput);
      }
      catch (InvalidOperationException ex)
      {
        this.Log(string.Format("{0}::{1} > Exception: - {2}", nameof (SqxStreamEncoder), nameof (SetupVisionSource), ex));
        throw new SqxStreamGenerationException("Unable to initialise StreamEncoder - error fetching CaptureSize", ex);
      }
      catch (Exception ex)
      {
        this.Log(string.Format("{0}::{1} > Exception: {2}", nameof (SqxStreamEncoder), nameof (SetupVisionSource), ex));
        throw new SqxStreamGenerationException("Unable to initialise StreamEncoder - error fetching CaptureSize", ex);
      }
      SqxStreamVisionSource streamVisionSource = this.sqxStreamFactory.StreamVisionSourceFactory.CreateSqxStreamVisionSource();
      this.Log(string.Format("{0}::{1} > Request for Vision Source: - {2}", nameof (SqxStreamEncoder), nameof (SetupVisionSource), rgbInput));
      streamVisionSource.VisionInput = (uint) rgbInput;
      // The source rectangle spans the whole capture: for a 1920x1080 input, Left 0, Top 0, Right
      // 1920, Bottom 1080.
      streamVisionSource.Top = 0U;
      streamVisionSource.Bottom = (uint) size.Height;
      streamVisionSource.Left = 0U;
      streamVisionSource.Right = (uint) size.Width;
      streamVisionSource.FrameRate = this.visionFrameRate;
      return streamVisionSource;
    }

    /// <summary>
    /// Family value 2 is AF_INET, the IPv4 socket address family.
    /// </summary>
    private bool IsIp4Network(int sinFamily) => sinFamily == 2;

    /// <summary>
    /// Compares the raw S_addr integer with the SDK's local-host constant.
    /// </summary>
    private bool IsLocalHost(int address) => address == SocketConstants.LocalHostIdentifier;

    private SqxStreamAffinityParam FindLocalHostInterface()
    {
      // Picks the first enumerated interface that is IPv4 and bound to the local-host address;
      // FirstOrDefault yields the default value when none match.
      return this.managedSqxApi.EnumerateNetworkInterfaces().Where(s => this.IsIp4Network(s.SocketAddressIn.sinFamily) && this.IsLocalHost(s.SocketAddressIn.sin_addr.S_addr)).ToList().FirstOrDefault();
    }

    private void LoadManagedApi()
    {
      // Each call creates a new SqxManaged instance and replaces the previous reference.
      this.managedSqxApi = new SqxManaged();
      try
      {
        // Load errors and a missing SqxEasy.dll are both rethrown as generation exceptions, with
        // the original as the inner exception.
        this.managedSqxApi.Load();
        this.Log("SqxStreamEncoder::LoadManagedApi > Stream Api Loaded");
      }
      catch (SqxComponentException ex)
      {
        this.Log(string.Format("SqxRenderer::Initialize - SqxLoad returned error: {0}", ex.ErrorCode));
        throw new SqxStreamGenerationException(string.Format("Failed to initialise SQX API - Load returned error: {0}", ex.ErrorCode), ex);
      }
      catch (DllNotFoundException ex)
      {
        this.Log("SqxRenderer::Initialize - SqxEasy.dll not found");
        throw new SqxStreamGenerationException("Failed to initialise SQX API - SqxEasy.dll not found", ex);
      }
    }

    private void FreeManagedApi()
    {
      // Throws if the API was never created; Dispose only calls this while initialised.
      ValueGuard.ThrowIfNull<SqxManaged>(this.managedSqxApi, nameof (managedSqxApi));
      try
      {
        // Dispose failures are also reported as generation exceptions, so callers of Dispose see
        // that type.
        this.managedSqxApi.Dispose();
        this.Log("SqxStreamEncoder::FreeManagedApi > Stream Api Disposed");
      }
      catch (SqxComponentException ex)
      {
        this.Log(string.Format("SqxStreamEncoder::FreeManagedApi - Dispose returned error: {0}", ex.ErrorCode));
        throw new SqxStreamGenerationException(string.Format("Failed to dispose SQX API - Dispose returned error: {0}", ex.ErrorCode), ex);
      }
      catch (DllNotFoundException ex)
      {
        this.Log("SqxStreamEncoder::FreeManagedApi - Dispose not found");
        throw new SqxStreamGenerationException("Failed to dispose SQX API - SqxEasy.dll not found", ex);
      }
    }

    private void Log(string message)
    {
    }
  }
}
