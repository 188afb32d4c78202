namespace NativeAPIs.SQXEasy
{
  public interface ISqxJitter
  {
    int Value { get; set; }
  }
}
