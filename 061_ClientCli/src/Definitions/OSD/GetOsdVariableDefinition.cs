/*
 * Lists the OSD variable placeholder keys reported by the server, sorted with the default string
 * comparer and written one per line as the command's output. No other option is needed, so
 * ValidateContent always succeeds. An empty key list is reported as an UnknownError
 * CommandException rather than as empty output.
 */
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Enums;
using Client.Cli.Services;

namespace Client.Cli.Definitions.OSD
{
    public class GetOsdVariableDefinition : RequestDefinition
    {
        #region Private Properties       
        readonly IServiceExecutionWrapper serviceExecutionWrapper;
        #endregion

        public GetOsdVariableDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService) : base(requestFactory, sourceDefinitionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;
        }

        #region Public Properties
        [CliOption("-osdv", "-osdvariables", "Get a list of the OSD variable placeholders.", "\r\nTarget:\r\nWcmd -machine=demo-machine -osdvariables")]
        public string RemoveOsd { get; set; }
        #endregion

        public override void ValidateContent()
        {
            AllCriteriaSatisfied = true;
        }

        public override async Task<string> ExecuteAsync()
        {
            var returnString = new StringBuilder();

            var osdAvailableSettings = await serviceExecutionWrapper.GetOsdAvailableSettingsLists();
            if (!osdAvailableSettings.VariableKeys.Any())
            {
                throw new CommandException(ExitCodes.UnknownError, "Unknown error - unable to get list of variables");
            }

            // ToList copies the keys, so sorting leaves the service's collection unchanged; every
            // key, including the last, ends with a line terminator.
            var sortedVariables = osdAvailableSettings.VariableKeys.ToList();
            sortedVariables.Sort();
            foreach (var variable in sortedVariables)
            {
                returnString.AppendLine(variable);
            }
            return returnString.ToString();
        }
    }
}
