/*
 * Groups one factory for each part of a stream description. A caller holding this single object
 * can build SqxStreamInfo and every struct embedded in its fields.
 */
namespace NativeAPIs.ManagedSqx.Streaming.Interfaces
{
    public interface ISqxStreamFactory
    {
        /// <summary>
        /// Creates the outer SqxStreamInfo. The other properties create the structs placed in its
        /// fields.
        /// </summary>
        ISqxStreamInfoFactory StreamInfoFactory
        {
            get;
        }
        ISqxInterfaceSpecFactory InterfaceFactory
        {
            get;
        }
        ISqxStreamDesktopSourceFactory StreamDesktopSourceFactory
        {
            get;
        }
        ISqxStreamVisionSourceFactory StreamVisionSourceFactory
        {
            get;
        }
        IStreamParamsFactory StreamParamsFactory
        {
            get;
        }
        ISqxUrlSpecFactory UrlSpecFactory
        {
            get;
        }
        ISqxStreamUserFactory StreamUserFactory
        {
            get;
        }
        ISqxStreamNetworkSourceFactory StreamNetworkSourceFactory
        {
            get;
        }

    }
}
