namespace NativeAPIs.SQXEasy
{
    /// <summary>
    /// Base of the renderers: the managed SDK they load and the factory that opens their streams
    /// </summary>
    /// <typeparam name="TFactory">The factory opening the streams</typeparam>
    /// <typeparam name="TApi">The managed SDK</typeparam>
    /// <typeparam name="TStream">The stream type opened</typeparam>
    /// <typeparam name="TSource">What a stream is opened from</typeparam>
    public abstract class RenderBase<TFactory, TApi, TStream, TSource>
    {
        protected TApi Api { get; set; }

        protected TFactory Factory { get; set; }

        public abstract TStream Open(TSource source);
    }
}
