/*
 * Immutable record of a started stream, built by the encoder once a stream address is known.
 */
using NativeAPIs.Shared.Rgb.Enums;
using NativeAPIs.SQXEasy.Interfaces;
using System;

namespace NativeAPIs.SQXEasy.Models
{
  public class OnDemandSqxStream : IOnDemandSqxStream
  {
    /// <summary>
    /// Values are stored as given; no argument is checked for null.
    /// </summary>
    public OnDemandSqxStream(Uri uri, int inputNumber, SignalType inputSignalType)
    {
      this.Uri = uri;
      this.InputNumber = inputNumber;
      this.InputSignalType = inputSignalType;
    }

    public Uri Uri { get; }

    public int InputNumber { get; }

    public SignalType InputSignalType { get; }
  }
}
