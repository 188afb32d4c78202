/*
 * Contract for codec limit settings: network, decode and encode maxima plus a default scale
 * factor, with set-up and teardown calls.
 */
namespace NativeAPIs.SQXEasy
{
  public interface ISqxCodecLimits
  {
    int MaximumNetworkLimit { get; set; }

    int MaximumDecodeLimit { get; set; }

    int MaximumEncodeLimit { get; set; }

    int DefaultScaleFactor { get; set; }

    void Initialise();

    void Dispose();
  }
}
