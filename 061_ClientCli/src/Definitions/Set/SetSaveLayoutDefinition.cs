/*
 * Saves the wall's current view as a named layout. The option value lands in LayoutName.
 * ValidateContent accepts it only when it is non-empty and differs from FieldBlank.GetKey.
 * ExecuteAsync then passes the name to the execution wrapper's SaveLayoutAsync.
 */
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;

namespace Client.Cli.Definitions.Set
{
    public class SetSaveLayoutDefinition : RequestDefinition
    {
        readonly IServiceExecutionWrapper serviceExecutionWrapper;

        public SetSaveLayoutDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper,
            ISourceDefinitionService sourceDefinitionService) : base(requestFactory, sourceDefinitionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;
            // Set to 1 here, while the window-property definition in this document sets 2.
            ProcessingOrder = 1;
            Target = UsageTarget.RemoteCommand;
            Category = Category.Set;
        }

        [CliOption("-sl", "-savelayout", "Allows you to save the current wall view as a layout", "\r\n"
                                                                                               + "Saves the current wall view as a layout which can be recalled at a later date\r\n\r\n"
                                                                                               + "Target:\r\n"
                                                                                               + "Wcmd.exe -machine=demo-machine:8081 -savelayout=\"MyNewLayout\"")]
        public string LayoutName { get; set; }

        public override async Task<string> ExecuteAsync()
        {
            Logger.Debug($"Executing: {GetType()}, LayoutName:{LayoutName}");

            await serviceExecutionWrapper.SaveLayoutAsync(LayoutName);

            // The command prints no text; its only effect is the save request.
            return string.Empty;
        }

        public override void ValidateContent()
        {
            // A null or empty name, or the FieldBlank.GetKey value, leaves AllCriteriaSatisfied
            // false.
            AllCriteriaSatisfied = !string.IsNullOrEmpty(LayoutName) && LayoutName != FieldBlank.GetKey;
        }
    }
}
