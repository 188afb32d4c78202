using DesktopServer.Core.Interface.Services;
using NativeAPIs.SQXEasy;
using Shared.Licensing.Interface;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// Sets the SQX codec's decode limit to the number of decodes that the licence allows
    /// </summary>
    public class SqxDecodeLimitsService : ISqxDecodeLimitsService
    {
        private readonly ILicensing licensing;
        private readonly ISqxCodecLimits sqxCodecLimits;

        public SqxDecodeLimitsService(ILicensing licensing, ISqxCodecLimits sqxCodecLimits)
        {
            this.licensing = licensing;
            this.sqxCodecLimits = sqxCodecLimits;
        }

        public void SetLicenseLimits()
        {
            var maximumNumberOfDecodes = licensing.GetMaximumNumberOfDecodes();

            sqxCodecLimits.Initialise();
            sqxCodecLimits.MaximumDecodeLimit = maximumNumberOfDecodes;
        }

        public void Dispose()
        {
            sqxCodecLimits.Dispose();
        }
    }
}
