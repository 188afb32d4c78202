/*
 * Read-only description of a started stream: its address, the RGB input number and that input's
 * signal type.
 */
using NativeAPIs.Shared.Rgb.Enums;
using System;

namespace NativeAPIs.SQXEasy.Interfaces
{
  public interface IOnDemandSqxStream
  {
    Uri Uri { get; }

    int InputNumber { get; }

    SignalType InputSignalType { get; }
  }
}
