/*
 * Lists the fonts the wall server reports, sorted with the default string comparer and written one
 * per line as the command's output. No other option is needed, so ValidateContent always succeeds.
 * An empty font list is reported as an UnknownError CommandException rather than as empty output.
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
    public class GetOsdFontsDefinition : RequestDefinition
    {
        #region Private Properties       
        readonly IServiceExecutionWrapper serviceExecutionWrapper;
        #endregion

        public GetOsdFontsDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService) : base(requestFactory, sourceDefinitionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;
        }

        #region Public Properties
        [CliOption("-osdfo", "-osdfonts", "Get a list of the fonts supported by the wall.", "\r\nTarget:\r\nWcmd -machine=demo-machine -osdfonts")]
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
            if (!osdAvailableSettings.Fonts.Any())
            {
                throw new CommandException(ExitCodes.UnknownError, "Unknown error - unable to get list of fonts");
            }

            // ToList copies the fonts, so sorting leaves the service's collection unchanged;
            // AppendLine adds a line terminator after every name, including the last.
            var sortedFonts = osdAvailableSettings.Fonts.ToList();
            sortedFonts.Sort(); // sorts it alphabetically
            foreach (var font in sortedFonts)
            {
                returnString.AppendLine(font);
            }
            return returnString.ToString();
        }
    }
}
