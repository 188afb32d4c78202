/*
 * Contract for opening ISqxStream objects by URI, with overloads that pick a device type, start
 * playback or mark encryption, plus Initialize and Dispose.
 */
using NativeAPIs.ManagedSqx.Native;
using System;

namespace NativeAPIs.SQXEasy.Interfaces
{
  public interface ISqxRenderer
  {
    ISqxStream Open(Uri streamUri);

    ISqxStream Open(Uri streamUri, bool play);

    void Play(ISqxStream sqxStream);

    ISqxStream Open(
      Uri streamUri,
      SqxDeviceType deviceType,
      bool play = false,
      bool encrypted = false);

    void Initialize();

    void Dispose();
  }
}
