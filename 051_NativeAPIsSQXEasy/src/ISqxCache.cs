namespace NativeAPIs.SQXEasy
{
  public interface ISqxCache
  {
    int Value { get; set; }
  }
}
