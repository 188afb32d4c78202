using NativeAPIs.ManagedSqx.Streaming.Interfaces;

namespace NativeAPIs.ManagedSqx.Streaming.Factories
{
    public class SqxStreamFactory : ISqxStreamFactory
    {
        public SqxStreamFactory(
            ISqxStreamInfoFactory streamInfoFactory,
            ISqxInterfaceSpecFactory interfaceFactory,
            ISqxStreamDesktopSourceFactory streamDesktopSourceFactory,
            ISqxStreamVisionSourceFactory streamVisionSourceFactory,
            IStreamParamsFactory streamParamsFactory,
            ISqxUrlSpecFactory urlSpecFactory,
            ISqxStreamUserFactory streamUserFactory,
            ISqxStreamNetworkSourceFactory streamNetworkSourceFactory)
        {
            StreamInfoFactory = streamInfoFactory;
            InterfaceFactory = interfaceFactory;
            StreamDesktopSourceFactory = streamDesktopSourceFactory;
            StreamVisionSourceFactory = streamVisionSourceFactory;
            StreamParamsFactory = streamParamsFactory;
            UrlSpecFactory = urlSpecFactory;
            StreamUserFactory = streamUserFactory;
            StreamNetworkSourceFactory = streamNetworkSourceFactory;
        }

        public ISqxStreamInfoFactory StreamInfoFactory { get; }

        public ISqxInterfaceSpecFactory InterfaceFactory { get; }

        public ISqxStreamDesktopSourceFactory StreamDesktopSourceFactory { get; }

        public ISqxStreamVisionSourceFactory StreamVisionSourceFactory { get; }

        public IStreamParamsFactory StreamParamsFactory { get; }

        public ISqxUrlSpecFactory UrlSpecFactory { get; }

        public ISqxStreamUserFactory StreamUserFactory { get; }

        public ISqxStreamNetworkSourceFactory StreamNetworkSourceFactory { get; }
    }
}
