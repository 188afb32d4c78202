/*
 * Contract to start a stream from an RGB input and stop it again by its URI.
 */
using System;

namespace NativeAPIs.SQXEasy.Interfaces
{
  public interface ISqxStreamEncoder
  {
    IOnDemandSqxStream StartStream(string rgbInput, ulong visionStreamingPort, bool useFriendlyName = false);

    void StopStream(Uri inputUrl);

    void Dispose();
  }
}
