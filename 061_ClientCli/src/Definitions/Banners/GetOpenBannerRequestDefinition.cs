/*
 * Implements the open-banners listing. It fetches every open banner region from the server and
 * formats each one as a block of aligned label-value lines followed by a blank line.
 */
using Client.Cli.Attributes;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using Core.Utility;
using System.Text;
using System.Threading.Tasks;

namespace Client.Cli.Definitions.Banners
{
    public class GetOpenBannerRequestDefinition : RequestDefinition
    {
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;

        public GetOpenBannerRequestDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService) : base(requestFactory, sourceDefinitionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;
        }

        [CliOption("-bno", "-openbanners", "Displays a list of all open Banners", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -openbanners")]
        public string OpenBanners { get; set; }

        /// <summary>
        /// There are no options to check, so the listing always passes validation.
        /// </summary>
        public override void ValidateContent()
        {
            AllCriteriaSatisfied = true;
        }

        /// <summary>
        /// With no open regions the loop is skipped and an empty string is returned.
        /// </summary>
        public override async Task<string> ExecuteAsync()
        {
            var builder = new StringBuilder();
            var regions = await serviceExecutionWrapper.GetOpenBannerRegionsAsync();
            foreach (var region in regions)
            {
                builder.AppendLine("Banner                  :" + region.Name);
                // The printed Unique Id is the CliReferenceId that -bannerid expects in the close
                // and move commands. For a region at 0,0 sized 1920x1080, the area lines read 0,
                // 0, 1920 and 1080.
                builder.AppendLine($"Banner Unique Id        :{region.CliReferenceId}");
                builder.AppendLine($"Banner Area Left        :{region.BannerArea.X}");
                builder.AppendLine($"Banner Area Top         :{region.BannerArea.Y}");
                builder.AppendLine($"Banner Area Width       :{region.BannerArea.Width}");
                builder.AppendLine($"Banner Area Height      :{region.BannerArea.Height}");
                builder.AppendLine(string.Empty);
            }

            return builder.ToString();
        }
    }
}
