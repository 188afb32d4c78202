/*
 * Declares the -schedule option under the Wall category. Executing it only writes a debug log
 * entry with the schedule text and returns an empty result, without calling any service.
 */
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;

namespace Client.Cli.Definitions.Wall
{
    public class ScheduleDefinition : RequestDefinition
    {
      
        public ScheduleDefinition(IDtoRequestFactory requestFactory, ISourceDefinitionService sourceDefinitionService) : base( requestFactory, sourceDefinitionService)
        {
            Category = Category.Wall;
        }

        [CliOption("-s", "-schedule",  "Creates a scheduled task to execute a specific command, this creates a 'run once' task", "wcmd –machine=demo-machine:8081 –layout=\"my layout\" –schedule=\"15/05/2017 09:00:00\"")]
        public string Schedule { get; set; }
        

        public override Task<string> ExecuteAsync()
        {
            Logger.Debug($"Executing: {GetType()}, Schedule:{Schedule}");

            return Task.FromResult(string.Empty);
        }

        public override void ValidateContent()
        {
            // The schedule text must be non-empty. Its content is not parsed or checked here, so
            // any non-empty text passes.
            AllCriteriaSatisfied = string.IsNullOrEmpty(this.Schedule) == false;
        }
    }
}
