namespace NativeAPIs.Shared
{
    public interface ISdkProperty<T>
    {
        T Value { get; set; }
        T Default { get; }
        T Maximum { get; }
        T Minimum { get; }
    }
}
