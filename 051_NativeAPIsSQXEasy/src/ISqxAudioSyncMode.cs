using NativeAPIs.ManagedSqx.Enums;

namespace NativeAPIs.SQXEasy
{
  public interface ISqxAudioSyncMode
  {
    SqxSyncMode Value { get; set; }
  }
}
