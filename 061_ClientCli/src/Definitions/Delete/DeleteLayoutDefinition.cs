/*
 * Deletes a server layout chosen by name, as a remote command at processing order 1 in the Delete
 * category. The layout resolution service turns the name into a layout record, and that record's
 * LayoutId is passed to the delete call, with no confirmation step. Validation only needs a
 * non-empty name that differs from the blank marker.
 */
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;

namespace Client.Cli.Definitions.Delete
{
    public class DeleteLayoutDefinition : RequestDefinition
    {

        private readonly ILayoutResolutionService layoutResolutionService;
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;
       
        public DeleteLayoutDefinition(IDtoRequestFactory requestFactory,
                                                    ILayoutResolutionService layoutResolutionService,
                                                    IServiceExecutionWrapper serviceExecutionWrapper,
                                                    ISourceDefinitionService sourceDefinitionService) :
            base(requestFactory,sourceDefinitionService)
        {
            this.layoutResolutionService = layoutResolutionService;
            this.serviceExecutionWrapper = serviceExecutionWrapper;

            ProcessingOrder = 1;
            Target = UsageTarget.RemoteCommand;
            Category = Category.Delete;
        }

        [CliOption("-dl", "-deletelayout", "Allows you to delete a specified layout file", "\r\nDeletes unwanted layouts from the server, you are not prompted for confirmation for this operation\r\n\r\nTarget:\r\nWcmd.exe -machine=demo-machine:8081 -deletelayout=\"MyNewLayout\"")]
        public string LayoutName { get; set; }

        public override async Task<string> ExecuteAsync()
        {
            var layout = await layoutResolutionService.GetLayoutByNameAsync(LayoutName);

            await serviceExecutionWrapper.DeleteLayoutAsync(layout.LayoutId);

            // Logging comes after the delete call. The layout's local flag and wall instance id
            // are recorded only once that call has returned without throwing.
            Logger.Debug($"Executing: {GetType()}, LayoutName:{LayoutName}, LayoutId:{layout.LayoutId}, LocalLayout:{layout.IsLocalLayout}, ClientWallInstanceId:{layout.ClientWallInstanceId}");

            return string.Empty;
        }

        public override void ValidateContent()
        { AllCriteriaSatisfied = !string.IsNullOrEmpty(LayoutName) && LayoutName != FieldBlank.GetKey; }
    }
}
