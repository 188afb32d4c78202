/*
 * Adds a remote query that lists layout names. When -l / -layouts has a non-empty value,
 * ExecuteAsync fetches all layouts from the layout resolution service and returns their names, one
 * per line.
 */
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Factory;
using Client.Cli.Services;
using Client.Cli.WebAPI.WallServer;
using System.Text;
using System.Threading.Tasks;

namespace Client.Cli.Definitions.Get
{
    public class GetLayoutsDefinition : RequestDefinition
    {
        private readonly ILayoutResolutionService layoutResolutionService;

        public GetLayoutsDefinition(IDtoRequestFactory requestFactory, ILayoutResolutionService layoutResolutionService, ISourceDefinitionService sourceDefinitionService) : base(requestFactory, sourceDefinitionService)
        {
            this.layoutResolutionService = layoutResolutionService;
            // A processing order of 1 places this query just above help, which uses 0.
            this.ProcessingOrder = 1;
            this.Target = UsageTarget.RemoteQuery;
            Category = Category.Get;
        }

        [CliOption("-l", "-layouts", "Gets a list of all layouts available on the server", "Wcmd.exe -machine=demo-machine:8081 -layouts")]
        public string GetLayouts { get; set; }

        public async override Task<string> ExecuteAsync()
        {
            var builder = new StringBuilder();
            var layoutInformation = await this.layoutResolutionService.AllLayoutsAsync();

            // Each name is followed by a line break; an empty layout list yields an empty string.
            foreach (LayoutInformationDto layout in layoutInformation)
            {
                builder.AppendLine(layout.LayoutName);
            }

            Logger.Debug($"Executing: {GetType()}");
            return builder.ToString();
        }

        public override void ValidateContent()
        {
            // Any non-empty value for the option enables the query; the value itself is not
            // otherwise used.
            this.AllCriteriaSatisfied = !string.IsNullOrEmpty(this.GetLayouts);
        }
    }
}
